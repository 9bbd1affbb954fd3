namespace PELSANIA.RALSAVEL.ANALIZY
{
    partial class OlapRozrachFakir
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta składników

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.zakresCzasu1 = new PELSANIA.RALSAVEL.ANALIZY.ZakresCzasu();
            this.radioGroupData = new DevExpress.XtraEditors.RadioGroup();
            this.gridFirma = new DevExpress.XtraGrid.GridControl();
            this.gridViewFirma = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.radioGroupFirmaMag = new DevExpress.XtraEditors.RadioGroup();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.OlapRozrachFakirlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupFirmaMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.bZamknijitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bZapiszitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl1item = new DevExpress.XtraLayout.LayoutControlGroup();
            this.radioGroupDataitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupFirmaitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.radioGroupFirmaMagitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridFirmaitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapRozrachFakirlayoutControl1ConvertedLayout)).BeginInit();
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMagitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // zakresCzasu1
            // 
            this.zakresCzasu1.Enabled = false;
            this.zakresCzasu1.Location = new System.Drawing.Point(188, 438);
            this.zakresCzasu1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.zakresCzasu1.Name = "zakresCzasu1";
            this.zakresCzasu1.Size = new System.Drawing.Size(555, 150);
            this.zakresCzasu1.TabIndex = 3;
            // 
            // radioGroupData
            // 
            this.radioGroupData.EditValue = ((short)(0));
            this.radioGroupData.Location = new System.Drawing.Point(12, 466);
            this.radioGroupData.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioGroupData.Name = "radioGroupData";
            this.radioGroupData.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupData.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)0, "Pełny zakres"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "Data rozrachunku"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)2, "Data płatności")});
            this.radioGroupData.Size = new System.Drawing.Size(166, 120);
            this.radioGroupData.StyleController = this.OlapRozrachFakirlayoutControl1ConvertedLayout;
            this.radioGroupData.TabIndex = 1;
            this.radioGroupData.EditValueChanged += new System.EventHandler(this.radioGroupData_EditValueChanged);
            // 
            // gridFirma
            // 
            // 
            // gridFirma.EmbeddedNavigator
            // 
            this.gridFirma.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridFirma.Location = new System.Drawing.Point(12, 140);
            this.gridFirma.MainView = this.gridViewFirma;
            this.gridFirma.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.gridFirma.Name = "gridFirma";
            this.gridFirma.Size = new System.Drawing.Size(729, 240);
            this.gridFirma.TabIndex = 0;
            this.gridFirma.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewFirma});
            // 
            // gridViewFirma
            // 
            this.gridViewFirma.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewFirma.DetailHeight = 431;
            this.gridViewFirma.GridControl = this.gridFirma;
            this.gridViewFirma.Name = "gridViewFirma";
            // 
            // radioGroupFirmaMag
            // 
            this.radioGroupFirmaMag.EditValue = ((short)(0));
            this.radioGroupFirmaMag.Location = new System.Drawing.Point(11, 37);
            this.radioGroupFirmaMag.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.radioGroupFirmaMag.Name = "radioGroupFirmaMag";
            this.radioGroupFirmaMag.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupFirmaMag.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)0, "Wszystkie firmy "),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "Wybrane firmy")});
            this.radioGroupFirmaMag.Size = new System.Drawing.Size(731, 76);
            this.radioGroupFirmaMag.StyleController = this.OlapRozrachFakirlayoutControl1ConvertedLayout;
            this.radioGroupFirmaMag.TabIndex = 0;
            this.radioGroupFirmaMag.EditValueChanged += new System.EventHandler(this.radioGroupFirmaMag_EditValueChanged);
            // 
            // bZamknij
            // 
            this.bZamknij.Location = new System.Drawing.Point(690, 617);
            this.bZamknij.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZamknij.Size = new System.Drawing.Size(63, 27);
            this.bZamknij.StyleController = this.OlapRozrachFakirlayoutControl1ConvertedLayout;
            this.bZamknij.TabIndex = 1;
            this.bZamknij.Text = "Anuluj";
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // bZapisz
            // 
            this.bZapisz.Location = new System.Drawing.Point(617, 617);
            this.bZapisz.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZapisz.Size = new System.Drawing.Size(63, 27);
            this.bZapisz.StyleController = this.OlapRozrachFakirlayoutControl1ConvertedLayout;
            this.bZapisz.TabIndex = 0;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // OlapRozrachFakirlayoutControl1ConvertedLayout
            // 
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Controls.Add(this.bZamknij);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Controls.Add(this.zakresCzasu1);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Controls.Add(this.bZapisz);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupData);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Controls.Add(this.gridFirma);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupFirmaMag);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Name = "OlapRozrachFakirlayoutControl1ConvertedLayout";
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(813, 313, 812, 500);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(753, 644);
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.TabIndex = 5;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupZakresCzasuitem,
            this.groupFirmaMagazynitem,
            this.emptySpaceItem1,
            this.bZamknijitem,
            this.bZapiszitem,
            this.emptySpaceItem2,
            this.emptySpaceItem3});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(753, 644);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupZakresCzasuitem
            // 
            this.groupZakresCzasuitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ZakresCzasuitem,
            this.groupControl1item,
            this.emptySpaceItem4});
            this.groupZakresCzasuitem.Location = new System.Drawing.Point(0, 402);
            this.groupZakresCzasuitem.Name = "groupZakresCzasuitem";
            this.groupZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupZakresCzasuitem.Size = new System.Drawing.Size(753, 196);
            this.groupZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupZakresCzasuitem.Text = "Filtr czasu";
            // 
            // groupFirmaMagazynitem
            // 
            this.groupFirmaMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupFirmaitem,
            this.radioGroupFirmaMagitem});
            this.groupFirmaMagazynitem.Location = new System.Drawing.Point(0, 0);
            this.groupFirmaMagazynitem.Name = "groupFirmaMagazynitem";
            this.groupFirmaMagazynitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupFirmaMagazynitem.Size = new System.Drawing.Size(753, 392);
            this.groupFirmaMagazynitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaMagazynitem.Text = "Filtr firmy"; 
            // 
            // bZamknijitem
            // 
            this.bZamknijitem.Control = this.bZamknij;
            this.bZamknijitem.Location = new System.Drawing.Point(690, 598);
            this.bZamknijitem.Name = "bZamknijitem";
            this.bZamknijitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.bZamknijitem.Size = new System.Drawing.Size(63, 46);
            this.bZamknijitem.Text = "Esc";
            this.bZamknijitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.bZamknijitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // ZakresCzasuitem
            // 
            this.ZakresCzasuitem.Control = this.zakresCzasu1;
            this.ZakresCzasuitem.Location = new System.Drawing.Point(178, 0);
            this.ZakresCzasuitem.Name = "ZakresCzasuitem";
            this.ZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ZakresCzasuitem.Size = new System.Drawing.Size(553, 148);
            this.ZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(-1, -1, -1, -1);
            this.ZakresCzasuitem.TextSize = new System.Drawing.Size(0, 0);
            this.ZakresCzasuitem.TextVisible = false;
            // 
            // bZapiszitem
            // 
            this.bZapiszitem.Control = this.bZapisz;
            this.bZapiszitem.Location = new System.Drawing.Point(617, 598);
            this.bZapiszitem.Name = "bZapiszitem";
            this.bZapiszitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.bZapiszitem.Size = new System.Drawing.Size(63, 46);
            this.bZapiszitem.Text = "F10";
            this.bZapiszitem.TextLocation = DevExpress.Utils.Locations.Right;
            this.bZapiszitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // groupControl1item
            // 
            this.groupControl1item.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.radioGroupDataitem});
            this.groupControl1item.Location = new System.Drawing.Point(0, 0);
            this.groupControl1item.Name = "groupControl1item";
            this.groupControl1item.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupControl1item.Size = new System.Drawing.Size(168, 148);
            this.groupControl1item.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupControl1item.Text = "Rodzaj daty"; 
            // 
            // radioGroupDataitem
            // 
            this.radioGroupDataitem.Control = this.radioGroupData;
            this.radioGroupDataitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupDataitem.Name = "radioGroupDataitem";
            this.radioGroupDataitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.radioGroupDataitem.Size = new System.Drawing.Size(166, 120);
            this.radioGroupDataitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupDataitem.TextVisible = false;
            // 
            // groupFirmaitem
            // 
            this.groupFirmaitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridFirmaitem});
            this.groupFirmaitem.Location = new System.Drawing.Point(0, 76);
            this.groupFirmaitem.Name = "groupFirmaitem";
            this.groupFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Size = new System.Drawing.Size(731, 268);
            this.groupFirmaitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Text = "Lista firm"; 
            // 
            // radioGroupFirmaMagitem
            // 
            this.radioGroupFirmaMagitem.Control = this.radioGroupFirmaMag;
            this.radioGroupFirmaMagitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupFirmaMagitem.Name = "radioGroupFirmaMagitem";
            this.radioGroupFirmaMagitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.radioGroupFirmaMagitem.Size = new System.Drawing.Size(731, 76);
            this.radioGroupFirmaMagitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupFirmaMagitem.TextVisible = false;
            // 
            // gridFirmaitem
            // 
            this.gridFirmaitem.Control = this.gridFirma;
            this.gridFirmaitem.Location = new System.Drawing.Point(0, 0);
            this.gridFirmaitem.Name = "gridFirmaitem";
            this.gridFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridFirmaitem.Size = new System.Drawing.Size(729, 240);
            this.gridFirmaitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridFirmaitem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 392);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(753, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(680, 598);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 46);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 598);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem3.Size = new System.Drawing.Size(617, 46);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(168, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(10, 148);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // OlapRozrachFakir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OlapRozrachFakirlayoutControl1ConvertedLayout);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "OlapRozrachFakir";
            this.Size = new System.Drawing.Size(753, 644);
            this.Load += new System.EventHandler(this.OlapRozrachFakir_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OlapRozrach_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapRozrachFakirlayoutControl1ConvertedLayout)).EndInit();
            this.OlapRozrachFakirlayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMagitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private DevExpress.XtraEditors.RadioGroup radioGroupFirmaMag;
        private DevExpress.XtraGrid.GridControl gridFirma;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFirma;
        private DevExpress.XtraEditors.RadioGroup radioGroupData;
        private DevExpress.XtraEditors.SimpleButton bZamknij;
        private DevExpress.XtraEditors.SimpleButton bZapisz;
        private ZakresCzasu zakresCzasu1;
        private DevExpress.XtraLayout.LayoutControl OlapRozrachFakirlayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupZakresCzasuitem;
        private DevExpress.XtraLayout.LayoutControlItem ZakresCzasuitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupControl1item;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupDataitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaMagazynitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaitem;
        private DevExpress.XtraLayout.LayoutControlItem gridFirmaitem;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupFirmaMagitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem bZamknijitem;
        private DevExpress.XtraLayout.LayoutControlItem bZapiszitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    }
}
