using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    partial class ZakresCzasu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lookUpZakres = new DevExpress.XtraEditors.LookUpEdit();
            this.dateDO = new DevExpress.XtraEditors.DateEdit();
            this.dateOD = new DevExpress.XtraEditors.DateEdit();
            this.ZakresCzasulayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupControl2item = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lookUpZakresitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dateDOitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dateODitem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpZakres.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDO.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOD.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOD.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasulayoutControl1ConvertedLayout)).BeginInit();
            this.ZakresCzasulayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpZakresitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDOitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateODitem)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpZakres
            // 
            this.lookUpZakres.Location = new System.Drawing.Point(62, 40);
            this.lookUpZakres.Margin = new System.Windows.Forms.Padding(4);
            this.lookUpZakres.Name = "lookUpZakres";
            this.lookUpZakres.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpZakres.Size = new System.Drawing.Size(131, 22);
            this.lookUpZakres.StyleController = this.ZakresCzasulayoutControl1ConvertedLayout;
            this.lookUpZakres.TabIndex = 8;
            this.lookUpZakres.EditValueChanged += new System.EventHandler(this.lookUpZakres_EditValueChanged);
            // 
            // dateDO
            // 
            this.dateDO.EditValue = null;
            this.dateDO.Location = new System.Drawing.Point(437, 40);
            this.dateDO.Margin = new System.Windows.Forms.Padding(4);
            this.dateDO.Name = "dateDO";
            this.dateDO.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateDO.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateDO.Size = new System.Drawing.Size(142, 22);
            this.dateDO.StyleController = this.ZakresCzasulayoutControl1ConvertedLayout;
            this.dateDO.TabIndex = 7;
            // 
            // dateOD
            // 
            this.dateOD.EditValue = null;
            this.dateOD.Location = new System.Drawing.Point(245, 40);
            this.dateOD.Margin = new System.Windows.Forms.Padding(4);
            this.dateOD.Name = "dateOD";
            this.dateOD.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateOD.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.dateOD.Size = new System.Drawing.Size(140, 22);
            this.dateOD.StyleController = this.ZakresCzasulayoutControl1ConvertedLayout;
            this.dateOD.TabIndex = 5;
            // 
            // ZakresCzasulayoutControl1ConvertedLayout
            // 
            this.ZakresCzasulayoutControl1ConvertedLayout.Controls.Add(this.lookUpZakres);
            this.ZakresCzasulayoutControl1ConvertedLayout.Controls.Add(this.dateDO);
            this.ZakresCzasulayoutControl1ConvertedLayout.Controls.Add(this.dateOD);
            this.ZakresCzasulayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZakresCzasulayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.ZakresCzasulayoutControl1ConvertedLayout.Name = "ZakresCzasulayoutControl1ConvertedLayout";
            this.ZakresCzasulayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(653, 0, 812, 500);
            this.ZakresCzasulayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.ZakresCzasulayoutControl1ConvertedLayout.Size = new System.Drawing.Size(593, 138);
            this.ZakresCzasulayoutControl1ConvertedLayout.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlGroup1.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupControl2item});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 10;
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(593, 138);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupControl2item
            // 
            this.groupControl2item.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lookUpZakresitem,
            this.dateDOitem,
            this.dateODitem});
            this.groupControl2item.Location = new System.Drawing.Point(0, 0);
            this.groupControl2item.Name = "groupControl2item";
            this.groupControl2item.Size = new System.Drawing.Size(593, 138);
            this.groupControl2item.Text = "Zakres czasu";
            // 
            // lookUpZakresitem
            // 
            this.lookUpZakresitem.Control = this.lookUpZakres;
            this.lookUpZakresitem.Location = new System.Drawing.Point(0, 0);
            this.lookUpZakresitem.Name = "lookUpZakresitem";
            this.lookUpZakresitem.Size = new System.Drawing.Size(183, 88);
            this.lookUpZakresitem.Text = "Zakres";
            this.lookUpZakresitem.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.lookUpZakresitem.TextSize = new System.Drawing.Size(38, 16);
            // 
            // dateDOitem
            // 
            this.dateDOitem.Control = this.dateDO;
            this.dateDOitem.Location = new System.Drawing.Point(375, 0);
            this.dateDOitem.Name = "dateDOitem";
            this.dateDOitem.Size = new System.Drawing.Size(194, 88);
            this.dateDOitem.Text = "do";
            this.dateDOitem.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.dateDOitem.TextSize = new System.Drawing.Size(38, 16);
            // 
            // dateODitem
            // 
            this.dateODitem.Control = this.dateOD;
            this.dateODitem.Location = new System.Drawing.Point(183, 0);
            this.dateODitem.Name = "dateODitem";
            this.dateODitem.Size = new System.Drawing.Size(192, 88);
            this.dateODitem.Text = "od";
            this.dateODitem.TextLocation = DevExpress.Utils.Locations.Bottom;
            this.dateODitem.TextSize = new System.Drawing.Size(38, 16);
            // 
            // ZakresCzasu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ZakresCzasulayoutControl1ConvertedLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ZakresCzasu";
            this.Size = new System.Drawing.Size(593, 138);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpZakres.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDO.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOD.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateOD.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasulayoutControl1ConvertedLayout)).EndInit();
            this.ZakresCzasulayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpZakresitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateDOitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateODitem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LookUpEdit lookUpZakres;
        private DateEdit dateDO;
        private DateEdit dateOD;
        private DevExpress.XtraLayout.LayoutControl ZakresCzasulayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupControl2item;
        private DevExpress.XtraLayout.LayoutControlItem lookUpZakresitem;
        private DevExpress.XtraLayout.LayoutControlItem dateDOitem;
        private DevExpress.XtraLayout.LayoutControlItem dateODitem;
    }
}
