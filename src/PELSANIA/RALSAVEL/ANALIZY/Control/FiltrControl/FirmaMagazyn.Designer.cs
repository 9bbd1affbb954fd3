namespace PELSANIA.RALSAVEL.ANALIZY.Control.FiltrControl
{
    partial class FirmaMagazyn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gridControlFirma = new DevExpress.XtraGrid.GridControl();
            this.gridViewFirma = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridControlMagazyn = new DevExpress.XtraGrid.GridControl();
            this.gridViewMagazyny = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.radioGroupFirmaMag = new DevExpress.XtraEditors.RadioGroup();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemRadioGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupFirma = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFirma = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupMagazyn = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMagazyn = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMagazyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMagazyny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRadioGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMagazyn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMagazyn)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControlFirma
            // 
            this.gridControlFirma.Location = new System.Drawing.Point(14, 120);
            this.gridControlFirma.MainView = this.gridViewFirma;
            this.gridControlFirma.Name = "gridControlFirma";
            this.gridControlFirma.Size = new System.Drawing.Size(308, 348);
            this.gridControlFirma.TabIndex = 0;
            this.gridControlFirma.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFirma});
            // 
            // gridViewFirma
            // 
            this.gridViewFirma.GridControl = this.gridControlFirma;
            this.gridViewFirma.Name = "gridViewFirma";
            this.gridViewFirma.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewFirma_CellValueChanging);
            // 
            // gridControlMagazyn
            // 
            this.gridControlMagazyn.Location = new System.Drawing.Point(361, 40);
            this.gridControlMagazyn.MainView = this.gridViewMagazyny;
            this.gridControlMagazyn.Name = "gridControlMagazyn";
            this.gridControlMagazyn.Size = new System.Drawing.Size(314, 428);
            this.gridControlMagazyn.TabIndex = 2;
            this.gridControlMagazyn.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMagazyny});
            // 
            // gridViewMagazyny
            // 
            this.gridViewMagazyny.GridControl = this.gridControlMagazyn;
            this.gridViewMagazyny.Name = "gridViewMagazyny";
            this.gridViewMagazyny.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewMagazyny_CellValueChanging);
            // 
            // layoutControl
            // 
            this.layoutControl.Controls.Add(this.radioGroupFirmaMag);
            this.layoutControl.Controls.Add(this.gridControlMagazyn);
            this.layoutControl.Controls.Add(this.gridControlFirma);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(390, 488, 812, 551);
            this.layoutControl.Root = this.Root;
            this.layoutControl.Size = new System.Drawing.Size(689, 482);
            this.layoutControl.TabIndex = 2;
            this.layoutControl.Text = "layoutControl1";
            // 
            // radioGroupFirmaMag
            // 
            this.radioGroupFirmaMag.EditValue = ((short)(0));
            this.radioGroupFirmaMag.Location = new System.Drawing.Point(2, 2);
            this.radioGroupFirmaMag.Name = "radioGroupFirmaMag";
            this.radioGroupFirmaMag.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupFirmaMag.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "Wszystkie firmy / magazyny"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Wybrane firmy / magazyny")});
            this.radioGroupFirmaMag.Size = new System.Drawing.Size(343, 76);
            this.radioGroupFirmaMag.StyleController = this.layoutControl;
            this.radioGroupFirmaMag.TabIndex = 3;
            this.radioGroupFirmaMag.EditValueChanged += new System.EventHandler(this.radioGroupFirmaMag_EditValueChanged);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemRadioGroup,
            this.emptySpaceItem1,
            this.layoutControlGroupFirma,
            this.layoutControlGroupMagazyn});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(689, 482);
            this.Root.TextVisible = false;
            // 
            // layoutControlItemRadioGroup
            // 
            this.layoutControlItemRadioGroup.Control = this.radioGroupFirmaMag;
            this.layoutControlItemRadioGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemRadioGroup.MaxSize = new System.Drawing.Size(347, 80);
            this.layoutControlItemRadioGroup.MinSize = new System.Drawing.Size(347, 80);
            this.layoutControlItemRadioGroup.Name = "layoutControlItemRadioGroup";
            this.layoutControlItemRadioGroup.Size = new System.Drawing.Size(347, 80);
            this.layoutControlItemRadioGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemRadioGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRadioGroup.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(336, 80);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(11, 402);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupFirma
            // 
            this.layoutControlGroupFirma.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFirma});
            this.layoutControlGroupFirma.Location = new System.Drawing.Point(0, 80);
            this.layoutControlGroupFirma.Name = "layoutControlGroupFirma";
            this.layoutControlGroupFirma.Size = new System.Drawing.Size(336, 402);
            this.layoutControlGroupFirma.Text = "Lista firm";
            // 
            // layoutControlItemFirma
            // 
            this.layoutControlItemFirma.Control = this.gridControlFirma;
            this.layoutControlItemFirma.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFirma.Name = "layoutControlItemFirma";
            this.layoutControlItemFirma.Size = new System.Drawing.Size(312, 352);
            this.layoutControlItemFirma.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemFirma.TextVisible = false;
            // 
            // layoutControlGroupMagazyn
            // 
            this.layoutControlGroupMagazyn.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMagazyn});
            this.layoutControlGroupMagazyn.Location = new System.Drawing.Point(347, 0);
            this.layoutControlGroupMagazyn.Name = "layoutControlGroupMagazyn";
            this.layoutControlGroupMagazyn.Size = new System.Drawing.Size(342, 482);
            this.layoutControlGroupMagazyn.Text = "Lista magazynów";
            // 
            // layoutControlItemMagazyn
            // 
            this.layoutControlItemMagazyn.Control = this.gridControlMagazyn;
            this.layoutControlItemMagazyn.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMagazyn.Name = "layoutControlItemMagazyn";
            this.layoutControlItemMagazyn.Size = new System.Drawing.Size(318, 432);
            this.layoutControlItemMagazyn.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMagazyn.TextVisible = false;
            // 
            // FirmaMagazyn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "FirmaMagazyn";
            this.Size = new System.Drawing.Size(689, 482);
            this.Load += new System.EventHandler(this.FirmaMagazyn_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlMagazyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMagazyny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRadioGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMagazyn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMagazyn)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gridControlFirma;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFirma;
        private DevExpress.XtraGrid.GridControl gridControlMagazyn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMagazyny;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMagazyn;
        private DevExpress.XtraEditors.RadioGroup radioGroupFirmaMag;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRadioGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupFirma;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFirma;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMagazyn;
    }
}
