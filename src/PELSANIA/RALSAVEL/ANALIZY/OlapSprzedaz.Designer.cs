namespace PELSANIA.RALSAVEL.ANALIZY
{
  partial class OlapSprzedaz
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
    /// zawartość tej metody z edytorem kodu.
    /// </summary>
    private void InitializeComponent()
    {
      this.zakresCzasu1 = new PELSANIA.RALSAVEL.ANALIZY.ZakresCzasu();
      this.radioGroupData = new DevExpress.XtraEditors.RadioGroup();
      this.OlapSprzedazlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
      this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
      this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
      this.gridFirma = new DevExpress.XtraGrid.GridControl();
      this.gridViewFirma = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.radioGroupFirmaMag = new DevExpress.XtraEditors.RadioGroup();
      this.gridMagazyny = new DevExpress.XtraGrid.GridControl();
      this.gridViewMagazyny = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
      this.groupZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlGroup();
      this.ZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.groupControl1item = new DevExpress.XtraLayout.LayoutControlGroup();
      this.radioGroupDataitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.groupFirmaMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
      this.groupFirmaitem = new DevExpress.XtraLayout.LayoutControlGroup();
      this.gridFirmaitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.radioGroupFirmaMagitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.groupMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
      this.gridMagazynyitem = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.layoutControlItemZapisz = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItemAnuluj = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
      this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.OlapSprzedazlayoutControl1ConvertedLayout)).BeginInit();
      this.OlapSprzedazlayoutControl1ConvertedLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMagazyny)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewMagazyny)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1item)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMagitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupMagazynitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMagazynyitem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZapisz)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAnuluj)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
      this.SuspendLayout();
      // 
      // zakresCzasu1
      // 
      this.zakresCzasu1.Enabled = false;
      this.zakresCzasu1.Location = new System.Drawing.Point(190, 480);
      this.zakresCzasu1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
      this.zakresCzasu1.Name = "zakresCzasu1";
      this.zakresCzasu1.Size = new System.Drawing.Size(588, 142);
      this.zakresCzasu1.TabIndex = 3;
      // 
      // radioGroupData
      // 
      this.radioGroupData.EditValue = ((short)(0));
      this.radioGroupData.Location = new System.Drawing.Point(13, 510);
      this.radioGroupData.Margin = new System.Windows.Forms.Padding(4);
      this.radioGroupData.Name = "radioGroupData";
      this.radioGroupData.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.radioGroupData.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(0), "Pełny zakres"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), "Data wystawienia"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(2), "Data wydania")});
      this.radioGroupData.Size = new System.Drawing.Size(165, 108);
      this.radioGroupData.StyleController = this.OlapSprzedazlayoutControl1ConvertedLayout;
      this.radioGroupData.TabIndex = 1;
      this.radioGroupData.EditValueChanged += new System.EventHandler(this.radioGroupData_EditValueChanged);
      // 
      // OlapSprzedazlayoutControl1ConvertedLayout
      // 
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.bZamknij);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.bZapisz);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.zakresCzasu1);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupData);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.gridFirma);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupFirmaMag);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Controls.Add(this.gridMagazyny);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.OlapSprzedazlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Name = "OlapSprzedazlayoutControl1ConvertedLayout";
      this.OlapSprzedazlayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(920, 613, 812, 734);
      this.OlapSprzedazlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
      this.OlapSprzedazlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(787, 687);
      this.OlapSprzedazlayoutControl1ConvertedLayout.TabIndex = 6;
      // 
      // bZamknij
      // 
      this.bZamknij.Location = new System.Drawing.Point(724, 660);
      this.bZamknij.Margin = new System.Windows.Forms.Padding(4);
      this.bZamknij.Name = "bZamknij";
      this.bZamknij.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      this.bZamknij.Size = new System.Drawing.Size(63, 27);
      this.bZamknij.StyleController = this.OlapSprzedazlayoutControl1ConvertedLayout;
      this.bZamknij.TabIndex = 1;
      this.bZamknij.Text = "Anuluj";
      this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
      // 
      // bZapisz
      // 
      this.bZapisz.Location = new System.Drawing.Point(651, 660);
      this.bZapisz.Margin = new System.Windows.Forms.Padding(4);
      this.bZapisz.Name = "bZapisz";
      this.bZapisz.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
      this.bZapisz.Size = new System.Drawing.Size(63, 27);
      this.bZapisz.StyleController = this.OlapSprzedazlayoutControl1ConvertedLayout;
      this.bZapisz.TabIndex = 0;
      this.bZapisz.Text = "Zapisz";
      this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
      // 
      // gridFirma
      // 
      this.gridFirma.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
      this.gridFirma.Location = new System.Drawing.Point(15, 144);
      this.gridFirma.MainView = this.gridViewFirma;
      this.gridFirma.Margin = new System.Windows.Forms.Padding(4);
      this.gridFirma.Name = "gridFirma";
      this.gridFirma.Size = new System.Drawing.Size(364, 276);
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
      // radioGroupFirmaMag
      // 
      this.radioGroupFirmaMag.EditValue = ((short)(0));
      this.radioGroupFirmaMag.Location = new System.Drawing.Point(14, 40);
      this.radioGroupFirmaMag.Margin = new System.Windows.Forms.Padding(4);
      this.radioGroupFirmaMag.Name = "radioGroupFirmaMag";
      this.radioGroupFirmaMag.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.radioGroupFirmaMag.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(0), "Wszystkie firmy / magazyny"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((short)(1), "Wybrane firmy / magazyny")});
      this.radioGroupFirmaMag.Size = new System.Drawing.Size(376, 73);
      this.radioGroupFirmaMag.StyleController = this.OlapSprzedazlayoutControl1ConvertedLayout;
      this.radioGroupFirmaMag.TabIndex = 0;
      this.radioGroupFirmaMag.EditValueChanged += new System.EventHandler(this.radioGroupFirmaMag_EditValueChanged);
      // 
      // gridMagazyny
      // 
      this.gridMagazyny.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
      this.gridMagazyny.Location = new System.Drawing.Point(395, 67);
      this.gridMagazyny.MainView = this.gridViewMagazyny;
      this.gridMagazyny.Margin = new System.Windows.Forms.Padding(4);
      this.gridMagazyny.Name = "gridMagazyny";
      this.gridMagazyny.Size = new System.Drawing.Size(377, 353);
      this.gridMagazyny.TabIndex = 0;
      this.gridMagazyny.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMagazyny});
      // 
      // gridViewMagazyny
      // 
      this.gridViewMagazyny.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.gridViewMagazyny.DetailHeight = 431;
      this.gridViewMagazyny.GridControl = this.gridMagazyny;
      this.gridViewMagazyny.Name = "gridViewMagazyny";
      this.gridViewMagazyny.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridViewMagazyny_CellValueChanging);
      // 
      // layoutControlGroup1
      // 
      this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.layoutControlGroup1.GroupBordersVisible = false;
      this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupZakresCzasuitem,
            this.groupFirmaMagazynitem,
            this.layoutControlItemZapisz,
            this.layoutControlItemAnuluj,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem5});
      this.layoutControlGroup1.Name = "Root";
      this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.layoutControlGroup1.Size = new System.Drawing.Size(787, 687);
      this.layoutControlGroup1.TextVisible = false;
      // 
      // groupZakresCzasuitem
      // 
      this.groupZakresCzasuitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ZakresCzasuitem,
            this.groupControl1item,
            this.emptySpaceItem1});
      this.groupZakresCzasuitem.Location = new System.Drawing.Point(0, 445);
      this.groupZakresCzasuitem.Name = "groupZakresCzasuitem";
      this.groupZakresCzasuitem.Size = new System.Drawing.Size(787, 186);
      this.groupZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupZakresCzasuitem.Text = "Filtr czasu";
      // 
      // ZakresCzasuitem
      // 
      this.ZakresCzasuitem.Control = this.zakresCzasu1;
      this.ZakresCzasuitem.Location = new System.Drawing.Point(181, 0);
      this.ZakresCzasuitem.Name = "ZakresCzasuitem";
      this.ZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.ZakresCzasuitem.Size = new System.Drawing.Size(586, 140);
      this.ZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(-1, -1, -1, -1);
      this.ZakresCzasuitem.TextSize = new System.Drawing.Size(0, 0);
      this.ZakresCzasuitem.TextVisible = false;
      // 
      // groupControl1item
      // 
      this.groupControl1item.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.radioGroupDataitem});
      this.groupControl1item.Location = new System.Drawing.Point(0, 0);
      this.groupControl1item.Name = "groupControl1item";
      this.groupControl1item.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupControl1item.Size = new System.Drawing.Size(171, 140);
      this.groupControl1item.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupControl1item.Text = "Rodzaj daty";
      // 
      // radioGroupDataitem
      // 
      this.radioGroupDataitem.Control = this.radioGroupData;
      this.radioGroupDataitem.Location = new System.Drawing.Point(0, 0);
      this.radioGroupDataitem.Name = "radioGroupDataitem";
      this.radioGroupDataitem.Size = new System.Drawing.Size(169, 112);
      this.radioGroupDataitem.TextSize = new System.Drawing.Size(0, 0);
      this.radioGroupDataitem.TextVisible = false;
      // 
      // emptySpaceItem1
      // 
      this.emptySpaceItem1.AllowHotTrack = false;
      this.emptySpaceItem1.Location = new System.Drawing.Point(171, 0);
      this.emptySpaceItem1.Name = "emptySpaceItem1";
      this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.emptySpaceItem1.Size = new System.Drawing.Size(10, 140);
      this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
      // 
      // groupFirmaMagazynitem
      // 
      this.groupFirmaMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupFirmaitem,
            this.radioGroupFirmaMagitem,
            this.groupMagazynitem,
            this.emptySpaceItem2});
      this.groupFirmaMagazynitem.Location = new System.Drawing.Point(0, 0);
      this.groupFirmaMagazynitem.Name = "groupFirmaMagazynitem";
      this.groupFirmaMagazynitem.Size = new System.Drawing.Size(787, 435);
      this.groupFirmaMagazynitem.Text = "Filtr firmy / magazynu";
      // 
      // groupFirmaitem
      // 
      this.groupFirmaitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridFirmaitem});
      this.groupFirmaitem.Location = new System.Drawing.Point(0, 77);
      this.groupFirmaitem.Name = "groupFirmaitem";
      this.groupFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupFirmaitem.Size = new System.Drawing.Size(370, 308);
      this.groupFirmaitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupFirmaitem.Text = "Lista firm";
      // 
      // gridFirmaitem
      // 
      this.gridFirmaitem.Control = this.gridFirma;
      this.gridFirmaitem.Location = new System.Drawing.Point(0, 0);
      this.gridFirmaitem.Name = "gridFirmaitem";
      this.gridFirmaitem.Size = new System.Drawing.Size(368, 280);
      this.gridFirmaitem.TextSize = new System.Drawing.Size(0, 0);
      this.gridFirmaitem.TextVisible = false;
      // 
      // radioGroupFirmaMagitem
      // 
      this.radioGroupFirmaMagitem.Control = this.radioGroupFirmaMag;
      this.radioGroupFirmaMagitem.Location = new System.Drawing.Point(0, 0);
      this.radioGroupFirmaMagitem.Name = "radioGroupFirmaMagitem";
      this.radioGroupFirmaMagitem.Size = new System.Drawing.Size(380, 77);
      this.radioGroupFirmaMagitem.TextSize = new System.Drawing.Size(0, 0);
      this.radioGroupFirmaMagitem.TextVisible = false;
      // 
      // groupMagazynitem
      // 
      this.groupMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridMagazynyitem});
      this.groupMagazynitem.Location = new System.Drawing.Point(380, 0);
      this.groupMagazynitem.Name = "groupMagazynitem";
      this.groupMagazynitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupMagazynitem.Size = new System.Drawing.Size(383, 385);
      this.groupMagazynitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.groupMagazynitem.Text = "Lista magazynów";
      // 
      // gridMagazynyitem
      // 
      this.gridMagazynyitem.Control = this.gridMagazyny;
      this.gridMagazynyitem.Location = new System.Drawing.Point(0, 0);
      this.gridMagazynyitem.Name = "gridMagazynyitem";
      this.gridMagazynyitem.Size = new System.Drawing.Size(381, 357);
      this.gridMagazynyitem.TextSize = new System.Drawing.Size(0, 0);
      this.gridMagazynyitem.TextVisible = false;
      // 
      // emptySpaceItem2
      // 
      this.emptySpaceItem2.AllowHotTrack = false;
      this.emptySpaceItem2.Location = new System.Drawing.Point(370, 77);
      this.emptySpaceItem2.Name = "emptySpaceItem2";
      this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.emptySpaceItem2.Size = new System.Drawing.Size(10, 308);
      this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
      // 
      // layoutControlItemZapisz
      // 
      this.layoutControlItemZapisz.Control = this.bZapisz;
      this.layoutControlItemZapisz.Location = new System.Drawing.Point(651, 631);
      this.layoutControlItemZapisz.Name = "layoutControlItemZapisz";
      this.layoutControlItemZapisz.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
      this.layoutControlItemZapisz.Size = new System.Drawing.Size(63, 56);
      this.layoutControlItemZapisz.Text = "F10";
      this.layoutControlItemZapisz.TextLocation = DevExpress.Utils.Locations.Top;
      this.layoutControlItemZapisz.TextSize = new System.Drawing.Size(21, 16);
      // 
      // layoutControlItemAnuluj
      // 
      this.layoutControlItemAnuluj.Control = this.bZamknij;
      this.layoutControlItemAnuluj.Location = new System.Drawing.Point(724, 631);
      this.layoutControlItemAnuluj.Name = "layoutControlItemAnuluj";
      this.layoutControlItemAnuluj.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
      this.layoutControlItemAnuluj.Size = new System.Drawing.Size(63, 56);
      this.layoutControlItemAnuluj.Text = "Esc";
      this.layoutControlItemAnuluj.TextLocation = DevExpress.Utils.Locations.Top;
      this.layoutControlItemAnuluj.TextSize = new System.Drawing.Size(21, 16);
      // 
      // emptySpaceItem3
      // 
      this.emptySpaceItem3.AllowHotTrack = false;
      this.emptySpaceItem3.Location = new System.Drawing.Point(0, 631);
      this.emptySpaceItem3.Name = "emptySpaceItem3";
      this.emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
      this.emptySpaceItem3.Size = new System.Drawing.Size(651, 56);
      this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
      // 
      // emptySpaceItem4
      // 
      this.emptySpaceItem4.AllowHotTrack = false;
      this.emptySpaceItem4.Location = new System.Drawing.Point(714, 631);
      this.emptySpaceItem4.Name = "emptySpaceItem4";
      this.emptySpaceItem4.Size = new System.Drawing.Size(10, 56);
      this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
      // 
      // emptySpaceItem5
      // 
      this.emptySpaceItem5.AllowHotTrack = false;
      this.emptySpaceItem5.Location = new System.Drawing.Point(0, 435);
      this.emptySpaceItem5.Name = "emptySpaceItem5";
      this.emptySpaceItem5.Size = new System.Drawing.Size(787, 10);
      this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
      // 
      // OlapSprzedaz
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.OlapSprzedazlayoutControl1ConvertedLayout);
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "OlapSprzedaz";
      this.Size = new System.Drawing.Size(787, 687);
      this.Load += new System.EventHandler(this.OlapSprzedaz_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OlapSprzedaz_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.OlapSprzedazlayoutControl1ConvertedLayout)).EndInit();
      this.OlapSprzedazlayoutControl1ConvertedLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMagazyny)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridViewMagazyny)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1item)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMagitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupMagazynitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMagazynyitem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemZapisz)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAnuluj)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Data.DataSet FirmaMagazyn;
    private System.Data.DataTable Firma;
    private System.Data.DataTable Magazyn;
    private System.Windows.Forms.BindingSource FirmaBindingSource = new System.Windows.Forms.BindingSource();
    private System.Windows.Forms.BindingSource MagazynBindingSource = new System.Windows.Forms.BindingSource();
    private DevExpress.XtraEditors.RadioGroup radioGroupFirmaMag;
    private DevExpress.XtraGrid.GridControl gridFirma;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewFirma;
    private DevExpress.XtraGrid.GridControl gridMagazyny;
    private DevExpress.XtraGrid.Views.Grid.GridView gridViewMagazyny;
    private DevExpress.XtraEditors.RadioGroup radioGroupData;
    private DevExpress.XtraEditors.SimpleButton bZamknij;
    private DevExpress.XtraEditors.SimpleButton bZapisz;
    private ZakresCzasu zakresCzasu1;
    private DevExpress.XtraLayout.LayoutControl OlapSprzedazlayoutControl1ConvertedLayout;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlGroup groupZakresCzasuitem;
    private DevExpress.XtraLayout.LayoutControlItem ZakresCzasuitem;
    private DevExpress.XtraLayout.LayoutControlGroup groupControl1item;
    private DevExpress.XtraLayout.LayoutControlItem radioGroupDataitem;
    private DevExpress.XtraLayout.LayoutControlGroup groupFirmaMagazynitem;
    private DevExpress.XtraLayout.LayoutControlGroup groupFirmaitem;
    private DevExpress.XtraLayout.LayoutControlItem gridFirmaitem;
    private DevExpress.XtraLayout.LayoutControlItem radioGroupFirmaMagitem;
    private DevExpress.XtraLayout.LayoutControlGroup groupMagazynitem;
    private DevExpress.XtraLayout.LayoutControlItem gridMagazynyitem;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemZapisz;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAnuluj;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
  }
}
