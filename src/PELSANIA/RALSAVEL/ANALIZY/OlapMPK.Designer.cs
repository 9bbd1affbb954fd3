namespace PELSANIA.RALSAVEL.ANALIZY {
    partial class OlapMPK {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.zakresCzasu1 = new ZakresCzasu();
            this.radioGroupData = new DevExpress.XtraEditors.RadioGroup();
            this.OlapMPKlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.gridFirma = new DevExpress.XtraGrid.GridControl();
            this.gridViewFirma = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.radioGroupFirmaLataObrot = new DevExpress.XtraEditors.RadioGroup();
            this.gridLataObrot = new DevExpress.XtraGrid.GridControl();
            this.gridViewLataObrot = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupFirmaMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupFirmaitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridFirmaitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.radioGroupFirmaLataObrotitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupLataObrotitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLataObrotitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupRodzajDatyitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.radioGroupDataitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bZamknijitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bZapiszitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapMPKlayoutControl1ConvertedLayout)).BeginInit();
            this.OlapMPKlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLataObrot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrotitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLataObrotitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrotitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRodzajDatyitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            this.SuspendLayout();
            // 
            // zakresCzasu1
            // 
            this.zakresCzasu1.Enabled = false;
            this.zakresCzasu1.Location = new System.Drawing.Point(219, 417);
            this.zakresCzasu1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.zakresCzasu1.Name = "zakresCzasu1";
            this.zakresCzasu1.Size = new System.Drawing.Size(546, 162);
            this.zakresCzasu1.TabIndex = 3;
            // 
            // radioGroupData
            // 
            this.radioGroupData.EditValue = ((short)(0));
            this.radioGroupData.Location = new System.Drawing.Point(25, 457);
            this.radioGroupData.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroupData.Name = "radioGroupData";
            this.radioGroupData.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupData.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "Pełny zakres"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Data księgowania"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Data okresu")});
            this.radioGroupData.Size = new System.Drawing.Size(170, 108);
            this.radioGroupData.StyleController = this.OlapMPKlayoutControl1ConvertedLayout;
            this.radioGroupData.TabIndex = 1;
            this.radioGroupData.EditValueChanged += new System.EventHandler(this.radioGroupData_EditValueChanged);
            // 
            // OlapMPKlayoutControl1ConvertedLayout
            // 
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.gridFirma);
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupFirmaLataObrot);
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.gridLataObrot);
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.bZamknij);
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.zakresCzasu1);
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.bZapisz);
            this.OlapMPKlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupData);
            this.OlapMPKlayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OlapMPKlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.OlapMPKlayoutControl1ConvertedLayout.Name = "OlapMPKlayoutControl1ConvertedLayout";
            this.OlapMPKlayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(869, 248, 812, 500);
            this.OlapMPKlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.OlapMPKlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(776, 646);
            this.OlapMPKlayoutControl1ConvertedLayout.TabIndex = 5;
            // 
            // gridFirma
            // 
            this.gridFirma.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridFirma.Location = new System.Drawing.Point(12, 145);
            this.gridFirma.MainView = this.gridViewFirma;
            this.gridFirma.Margin = new System.Windows.Forms.Padding(4);
            this.gridFirma.Name = "gridFirma";
            this.gridFirma.Size = new System.Drawing.Size(346, 213);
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
            this.gridViewFirma.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewFirma_CellValueChanging);
            // 
            // radioGroupFirmaLataObrot
            // 
            this.radioGroupFirmaLataObrot.EditValue = ((short)(0));
            this.radioGroupFirmaLataObrot.Location = new System.Drawing.Point(11, 37);
            this.radioGroupFirmaLataObrot.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroupFirmaLataObrot.Name = "radioGroupFirmaLataObrot";
            this.radioGroupFirmaLataObrot.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupFirmaLataObrot.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "Wszystkie firmy / lata obrotowe"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Wybrane firmy / lata obrotowe")});
            this.radioGroupFirmaLataObrot.Size = new System.Drawing.Size(358, 81);
            this.radioGroupFirmaLataObrot.StyleController = this.OlapMPKlayoutControl1ConvertedLayout;
            this.radioGroupFirmaLataObrot.TabIndex = 0;
            this.radioGroupFirmaLataObrot.EditValueChanged += new System.EventHandler(this.radioGroupFirmaMag_EditValueChanged);
            // 
            // gridLataObrot
            // 
            this.gridLataObrot.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridLataObrot.Location = new System.Drawing.Point(370, 64);
            this.gridLataObrot.MainView = this.gridViewLataObrot;
            this.gridLataObrot.Margin = new System.Windows.Forms.Padding(4);
            this.gridLataObrot.Name = "gridLataObrot";
            this.gridLataObrot.Size = new System.Drawing.Size(394, 294);
            this.gridLataObrot.TabIndex = 0;
            this.gridLataObrot.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewLataObrot});
            // 
            // gridViewLataObrot
            // 
            this.gridViewLataObrot.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridViewLataObrot.DetailHeight = 431;
            this.gridViewLataObrot.GridControl = this.gridLataObrot;
            this.gridViewLataObrot.Name = "gridViewLataObrot";
            this.gridViewLataObrot.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewMagazyny_CellValueChanging);
            // 
            // bZamknij
            // 
            this.bZamknij.Location = new System.Drawing.Point(711, 619);
            this.bZamknij.Margin = new System.Windows.Forms.Padding(4);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZamknij.Size = new System.Drawing.Size(65, 27);
            this.bZamknij.StyleController = this.OlapMPKlayoutControl1ConvertedLayout;
            this.bZamknij.TabIndex = 1;
            this.bZamknij.Text = "Anuluj";
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // bZapisz
            // 
            this.bZapisz.Location = new System.Drawing.Point(637, 619);
            this.bZapisz.Margin = new System.Windows.Forms.Padding(4);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZapisz.Size = new System.Drawing.Size(64, 27);
            this.bZapisz.StyleController = this.OlapMPKlayoutControl1ConvertedLayout;
            this.bZapisz.TabIndex = 0;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupFirmaMagazynitem,
            this.groupZakresCzasuitem,
            this.bZamknijitem,
            this.bZapiszitem,
            this.emptySpaceItem1,
            this.emptySpaceItem4,
            this.emptySpaceItem5});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(776, 646);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupFirmaMagazynitem
            // 
            this.groupFirmaMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupFirmaitem,
            this.radioGroupFirmaLataObrotitem,
            this.groupLataObrotitem,
            this.emptySpaceItem3});
            this.groupFirmaMagazynitem.Location = new System.Drawing.Point(0, 0);
            this.groupFirmaMagazynitem.Name = "groupFirmaMagazynitem";
            this.groupFirmaMagazynitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupFirmaMagazynitem.Size = new System.Drawing.Size(776, 370);
            this.groupFirmaMagazynitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaMagazynitem.Text = "Filtr firmy /  lata obrotowe";
            // 
            // groupFirmaitem
            // 
            this.groupFirmaitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridFirmaitem});
            this.groupFirmaitem.Location = new System.Drawing.Point(0, 81);
            this.groupFirmaitem.Name = "groupFirmaitem";
            this.groupFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Size = new System.Drawing.Size(348, 241);
            this.groupFirmaitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Text = "Lista firm";
            // 
            // gridFirmaitem
            // 
            this.gridFirmaitem.Control = this.gridFirma;
            this.gridFirmaitem.Location = new System.Drawing.Point(0, 0);
            this.gridFirmaitem.Name = "gridFirmaitem";
            this.gridFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridFirmaitem.Size = new System.Drawing.Size(346, 213);
            this.gridFirmaitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridFirmaitem.TextVisible = false;
            // 
            // radioGroupFirmaLataObrotitem
            // 
            this.radioGroupFirmaLataObrotitem.Control = this.radioGroupFirmaLataObrot;
            this.radioGroupFirmaLataObrotitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupFirmaLataObrotitem.Name = "radioGroupFirmaLataObrotitem";
            this.radioGroupFirmaLataObrotitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.radioGroupFirmaLataObrotitem.Size = new System.Drawing.Size(358, 81);
            this.radioGroupFirmaLataObrotitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupFirmaLataObrotitem.TextVisible = false;
            // 
            // groupLataObrotitem
            // 
            this.groupLataObrotitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLataObrotitem});
            this.groupLataObrotitem.Location = new System.Drawing.Point(358, 0);
            this.groupLataObrotitem.Name = "groupLataObrotitem";
            this.groupLataObrotitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupLataObrotitem.Size = new System.Drawing.Size(396, 322);
            this.groupLataObrotitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupLataObrotitem.Text = "Lata obrotowe";
            // 
            // gridLataObrotitem
            // 
            this.gridLataObrotitem.Control = this.gridLataObrot;
            this.gridLataObrotitem.Location = new System.Drawing.Point(0, 0);
            this.gridLataObrotitem.Name = "gridLataObrotitem";
            this.gridLataObrotitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridLataObrotitem.Size = new System.Drawing.Size(394, 294);
            this.gridLataObrotitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridLataObrotitem.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(348, 81);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(10, 241);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // groupZakresCzasuitem
            // 
            this.groupZakresCzasuitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ZakresCzasuitem,
            this.groupRodzajDatyitem,
            this.emptySpaceItem2});
            this.groupZakresCzasuitem.Location = new System.Drawing.Point(0, 380);
            this.groupZakresCzasuitem.Name = "groupZakresCzasuitem";
            this.groupZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupZakresCzasuitem.Size = new System.Drawing.Size(776, 210);
            this.groupZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupZakresCzasuitem.Text = "Filtr czasu";
            // 
            // ZakresCzasuitem
            // 
            this.ZakresCzasuitem.Control = this.zakresCzasu1;
            this.ZakresCzasuitem.Location = new System.Drawing.Point(208, 0);
            this.ZakresCzasuitem.Name = "ZakresCzasuitem";
            this.ZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ZakresCzasuitem.Size = new System.Drawing.Size(546, 162);
            this.ZakresCzasuitem.TextSize = new System.Drawing.Size(0, 0);
            this.ZakresCzasuitem.TextVisible = false;
            // 
            // groupRodzajDatyitem
            // 
            this.groupRodzajDatyitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.radioGroupDataitem});
            this.groupRodzajDatyitem.Location = new System.Drawing.Point(0, 0);
            this.groupRodzajDatyitem.Name = "groupRodzajDatyitem";
            this.groupRodzajDatyitem.Size = new System.Drawing.Size(198, 162);
            this.groupRodzajDatyitem.Text = "Rodzaj daty";
            // 
            // radioGroupDataitem
            // 
            this.radioGroupDataitem.Control = this.radioGroupData;
            this.radioGroupDataitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupDataitem.Name = "radioGroupDataitem";
            this.radioGroupDataitem.Size = new System.Drawing.Size(174, 112);
            this.radioGroupDataitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupDataitem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(198, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 162);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bZamknijitem
            // 
            this.bZamknijitem.Control = this.bZamknij;
            this.bZamknijitem.Location = new System.Drawing.Point(711, 590);
            this.bZamknijitem.Name = "bZamknijitem";
            this.bZamknijitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZamknijitem.Size = new System.Drawing.Size(65, 56);
            this.bZamknijitem.Text = "Esc";
            this.bZamknijitem.TextLocation = DevExpress.Utils.Locations.Top;
            this.bZamknijitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // bZapiszitem
            // 
            this.bZapiszitem.Control = this.bZapisz;
            this.bZapiszitem.Location = new System.Drawing.Point(637, 590);
            this.bZapiszitem.Name = "bZapiszitem";
            this.bZapiszitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZapiszitem.Size = new System.Drawing.Size(64, 56);
            this.bZapiszitem.Text = "F10";
            this.bZapiszitem.TextLocation = DevExpress.Utils.Locations.Top;
            this.bZapiszitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 590);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(637, 56);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 370);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(776, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(701, 590);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(10, 56);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // OlapMPK
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OlapMPKlayoutControl1ConvertedLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OlapMPK";
            this.Size = new System.Drawing.Size(776, 646);
            this.Load += new System.EventHandler(this.OlapMPK_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OlapMPK_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapMPKlayoutControl1ConvertedLayout)).EndInit();
            this.OlapMPKlayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLataObrot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrotitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLataObrotitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrotitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRodzajDatyitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraEditors.RadioGroup radioGroupFirmaLataObrot;
        private DevExpress.XtraGrid.GridControl gridFirma;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFirma;
        private DevExpress.XtraGrid.GridControl gridLataObrot;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLataObrot;
        private DevExpress.XtraEditors.RadioGroup radioGroupData;
        private DevExpress.XtraEditors.SimpleButton bZamknij;
        private DevExpress.XtraEditors.SimpleButton bZapisz;
        private ZakresCzasu zakresCzasu1;
        private DevExpress.XtraLayout.LayoutControl OlapMPKlayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaMagazynitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaitem;
        private DevExpress.XtraLayout.LayoutControlItem gridFirmaitem;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupFirmaLataObrotitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupLataObrotitem;
        private DevExpress.XtraLayout.LayoutControlItem gridLataObrotitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlGroup groupZakresCzasuitem;
        private DevExpress.XtraLayout.LayoutControlItem ZakresCzasuitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupRodzajDatyitem;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupDataitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem bZamknijitem;
        private DevExpress.XtraLayout.LayoutControlItem bZapiszitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
    }
}
