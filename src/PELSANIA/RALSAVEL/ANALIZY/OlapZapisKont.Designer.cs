namespace PELSANIA.RALSAVEL.ANALIZY
{
    partial class OlapZapisKont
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

        private void InitializeComponent()
        {
            this.zakresCzasu1 = new ZakresCzasu();
            this.radioGroupData = new DevExpress.XtraEditors.RadioGroup();
            this.OlapZapisKontlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.checkMPK = new DevExpress.XtraEditors.CheckEdit();
            this.checkWalutowe = new DevExpress.XtraEditors.CheckEdit();
            this.checkDwusaldowe = new DevExpress.XtraEditors.CheckEdit();
            this.checkRozrachunkowe = new DevExpress.XtraEditors.CheckEdit();
            this.checkPozabilansowe = new DevExpress.XtraEditors.CheckEdit();
            this.checkWynikowe = new DevExpress.XtraEditors.CheckEdit();
            this.checkBilansowe = new DevExpress.XtraEditors.CheckEdit();
            this.check0 = new DevExpress.XtraEditors.CheckEdit();
            this.check9 = new DevExpress.XtraEditors.CheckEdit();
            this.check2 = new DevExpress.XtraEditors.CheckEdit();
            this.check8 = new DevExpress.XtraEditors.CheckEdit();
            this.check1 = new DevExpress.XtraEditors.CheckEdit();
            this.check7 = new DevExpress.XtraEditors.CheckEdit();
            this.check3 = new DevExpress.XtraEditors.CheckEdit();
            this.check6 = new DevExpress.XtraEditors.CheckEdit();
            this.check4 = new DevExpress.XtraEditors.CheckEdit();
            this.check5 = new DevExpress.XtraEditors.CheckEdit();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.gridFirma = new DevExpress.XtraGrid.GridControl();
            this.gridViewFirma = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.radioGroupFirmaLataObrot = new DevExpress.XtraEditors.RadioGroup();
            this.gridLataObrot = new DevExpress.XtraGrid.GridControl();
            this.gridViewLataObrot = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupFiltrKontitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupTypKontitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.checkMPKitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkWalutoweitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkDwusaldoweitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkRozrachunkoweitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkPozabilansoweitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkWynikoweitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.checkBilansoweitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupZespolyKontitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.check0item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check9item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check2item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check8item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check1item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check7item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check3item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check6item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check4item = new DevExpress.XtraLayout.LayoutControlItem();
            this.check5item = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupRodzajDatyitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.radioGroupDataitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupFirmaMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupFirmaitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridFirmaitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.radioGroupFirmaLataObrotitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupLataObrotitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridLataObrotitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bZamknijitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bZapiszitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapZapisKontlayoutControl1ConvertedLayout)).BeginInit();
            this.OlapZapisKontlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkMPK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWalutowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDwusaldowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRozrachunkowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPozabilansowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWynikowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBilansowe.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check0.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrot.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLataObrot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFiltrKontitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTypKontitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMPKitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWalutoweitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDwusaldoweitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRozrachunkoweitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPozabilansoweitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWynikoweitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBilansoweitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZespolyKontitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check0item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check9item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check8item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check7item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRodzajDatyitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrotitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLataObrotitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrotitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).BeginInit();
            this.SuspendLayout();
            // 
            // zakresCzasu1
            // 
            this.zakresCzasu1.Enabled = false;
            this.zakresCzasu1.Location = new System.Drawing.Point(274, 592);
            this.zakresCzasu1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.zakresCzasu1.Name = "zakresCzasu1";
            this.zakresCzasu1.Size = new System.Drawing.Size(501, 155);
            this.zakresCzasu1.TabIndex = 3;
            // 
            // radioGroupData
            // 
            this.radioGroupData.EditValue = ((short)(0));
            this.radioGroupData.Location = new System.Drawing.Point(12, 620);
            this.radioGroupData.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroupData.Name = "radioGroupData";
            this.radioGroupData.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.radioGroupData.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(0)), "Pełny zakres"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(1)), "Data księgowania"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(((short)(2)), "Data okresu")});
            this.radioGroupData.Size = new System.Drawing.Size(252, 125);
            this.radioGroupData.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.radioGroupData.TabIndex = 1;
            this.radioGroupData.EditValueChanged += new System.EventHandler(this.radioGroupData_EditValueChanged);
            // 
            // OlapZapisKontlayoutControl1ConvertedLayout
            // 
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkMPK);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkWalutowe);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkDwusaldowe);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkRozrachunkowe);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkPozabilansowe);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkWynikowe);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.checkBilansowe);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check0);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check9);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check2);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check8);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check1);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check7);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check3);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check6);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check4);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.check5);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.bZamknij);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.zakresCzasu1);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.bZapisz);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupData);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.gridFirma);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupFirmaLataObrot);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Controls.Add(this.gridLataObrot);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OlapZapisKontlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Name = "OlapZapisKontlayoutControl1ConvertedLayout";
            this.OlapZapisKontlayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(861, 241, 812, 500);
            this.OlapZapisKontlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.OlapZapisKontlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(785, 813);
            this.OlapZapisKontlayoutControl1ConvertedLayout.TabIndex = 7;
            // 
            // checkMPK
            // 
            this.checkMPK.Location = new System.Drawing.Point(394, 496);
            this.checkMPK.Margin = new System.Windows.Forms.Padding(4);
            this.checkMPK.Name = "checkMPK";
            this.checkMPK.Properties.Caption = "MPK";
            this.checkMPK.Size = new System.Drawing.Size(365, 24);
            this.checkMPK.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkMPK.TabIndex = 6;
            // 
            // checkWalutowe
            // 
            this.checkWalutowe.Location = new System.Drawing.Point(209, 496);
            this.checkWalutowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkWalutowe.Name = "checkWalutowe";
            this.checkWalutowe.Properties.Caption = "Walutowe";
            this.checkWalutowe.Size = new System.Drawing.Size(181, 24);
            this.checkWalutowe.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkWalutowe.TabIndex = 5;
            // 
            // checkDwusaldowe
            // 
            this.checkDwusaldowe.Location = new System.Drawing.Point(576, 468);
            this.checkDwusaldowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkDwusaldowe.Name = "checkDwusaldowe";
            this.checkDwusaldowe.Properties.Caption = "Dwusaldowe";
            this.checkDwusaldowe.Size = new System.Drawing.Size(183, 24);
            this.checkDwusaldowe.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkDwusaldowe.TabIndex = 4;
            // 
            // checkRozrachunkowe
            // 
            this.checkRozrachunkowe.Location = new System.Drawing.Point(394, 468);
            this.checkRozrachunkowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkRozrachunkowe.Name = "checkRozrachunkowe";
            this.checkRozrachunkowe.Properties.Caption = "Rozrachunkowe";
            this.checkRozrachunkowe.Size = new System.Drawing.Size(178, 24);
            this.checkRozrachunkowe.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkRozrachunkowe.TabIndex = 3;
            // 
            // checkPozabilansowe
            // 
            this.checkPozabilansowe.Location = new System.Drawing.Point(209, 468);
            this.checkPozabilansowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkPozabilansowe.Name = "checkPozabilansowe";
            this.checkPozabilansowe.Properties.Caption = "Pozabilansowe";
            this.checkPozabilansowe.Size = new System.Drawing.Size(181, 24);
            this.checkPozabilansowe.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkPozabilansowe.TabIndex = 2;
            // 
            // checkWynikowe
            // 
            this.checkWynikowe.Location = new System.Drawing.Point(26, 496);
            this.checkWynikowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkWynikowe.Name = "checkWynikowe";
            this.checkWynikowe.Properties.Caption = "Wynikowe";
            this.checkWynikowe.Size = new System.Drawing.Size(179, 24);
            this.checkWynikowe.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkWynikowe.TabIndex = 1;
            // 
            // checkBilansowe
            // 
            this.checkBilansowe.Location = new System.Drawing.Point(26, 468);
            this.checkBilansowe.Margin = new System.Windows.Forms.Padding(4);
            this.checkBilansowe.Name = "checkBilansowe";
            this.checkBilansowe.Properties.Caption = "Bilansowe";
            this.checkBilansowe.Size = new System.Drawing.Size(179, 24);
            this.checkBilansowe.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.checkBilansowe.TabIndex = 0;
            // 
            // check0
            // 
            this.check0.Location = new System.Drawing.Point(28, 380);
            this.check0.Margin = new System.Windows.Forms.Padding(4);
            this.check0.Name = "check0";
            this.check0.Properties.Caption = "0";
            this.check0.Size = new System.Drawing.Size(70, 24);
            this.check0.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check0.TabIndex = 9;
            // 
            // check9
            // 
            this.check9.Location = new System.Drawing.Point(685, 380);
            this.check9.Margin = new System.Windows.Forms.Padding(4);
            this.check9.Name = "check9";
            this.check9.Properties.Caption = "9";
            this.check9.Size = new System.Drawing.Size(72, 24);
            this.check9.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check9.TabIndex = 3;
            // 
            // check2
            // 
            this.check2.Location = new System.Drawing.Point(176, 380);
            this.check2.Margin = new System.Windows.Forms.Padding(4);
            this.check2.Name = "check2";
            this.check2.Properties.Caption = "2";
            this.check2.Size = new System.Drawing.Size(68, 24);
            this.check2.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check2.TabIndex = 1;
            // 
            // check8
            // 
            this.check8.Location = new System.Drawing.Point(613, 380);
            this.check8.Margin = new System.Windows.Forms.Padding(4);
            this.check8.Name = "check8";
            this.check8.Properties.Caption = "8";
            this.check8.Size = new System.Drawing.Size(68, 24);
            this.check8.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check8.TabIndex = 2;
            // 
            // check1
            // 
            this.check1.Location = new System.Drawing.Point(102, 380);
            this.check1.Margin = new System.Windows.Forms.Padding(4);
            this.check1.Name = "check1";
            this.check1.Properties.Caption = "1";
            this.check1.Size = new System.Drawing.Size(70, 24);
            this.check1.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check1.TabIndex = 0;
            // 
            // check7
            // 
            this.check7.Location = new System.Drawing.Point(539, 380);
            this.check7.Margin = new System.Windows.Forms.Padding(4);
            this.check7.Name = "check7";
            this.check7.Properties.Caption = "7";
            this.check7.Size = new System.Drawing.Size(70, 24);
            this.check7.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check7.TabIndex = 8;
            // 
            // check3
            // 
            this.check3.Location = new System.Drawing.Point(248, 380);
            this.check3.Margin = new System.Windows.Forms.Padding(4);
            this.check3.Name = "check3";
            this.check3.Properties.Caption = "3";
            this.check3.Size = new System.Drawing.Size(70, 24);
            this.check3.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check3.TabIndex = 4;
            // 
            // check6
            // 
            this.check6.Location = new System.Drawing.Point(468, 380);
            this.check6.Margin = new System.Windows.Forms.Padding(4);
            this.check6.Name = "check6";
            this.check6.Properties.Caption = "6";
            this.check6.Size = new System.Drawing.Size(67, 24);
            this.check6.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check6.TabIndex = 7;
            // 
            // check4
            // 
            this.check4.Location = new System.Drawing.Point(322, 380);
            this.check4.Margin = new System.Windows.Forms.Padding(4);
            this.check4.Name = "check4";
            this.check4.Properties.Caption = "4";
            this.check4.Size = new System.Drawing.Size(68, 24);
            this.check4.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check4.TabIndex = 5;
            // 
            // check5
            // 
            this.check5.Location = new System.Drawing.Point(394, 380);
            this.check5.Margin = new System.Windows.Forms.Padding(4);
            this.check5.Name = "check5";
            this.check5.Properties.Caption = "5";
            this.check5.Size = new System.Drawing.Size(70, 24);
            this.check5.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.check5.TabIndex = 6;
            // 
            // bZamknij
            // 
            this.bZamknij.Location = new System.Drawing.Point(722, 786);
            this.bZamknij.Margin = new System.Windows.Forms.Padding(4);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZamknij.Size = new System.Drawing.Size(63, 27);
            this.bZamknij.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.bZamknij.TabIndex = 1;
            this.bZamknij.Text = "Anuluj";
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // bZapisz
            // 
            this.bZapisz.Location = new System.Drawing.Point(649, 786);
            this.bZapisz.Margin = new System.Windows.Forms.Padding(4);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZapisz.Size = new System.Drawing.Size(63, 27);
            this.bZapisz.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.bZapisz.TabIndex = 0;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // gridFirma
            // 
            this.gridFirma.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridFirma.Location = new System.Drawing.Point(12, 145);
            this.gridFirma.MainView = this.gridViewFirma;
            this.gridFirma.Margin = new System.Windows.Forms.Padding(4);
            this.gridFirma.Name = "gridFirma";
            this.gridFirma.Size = new System.Drawing.Size(369, 133);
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
            this.radioGroupFirmaLataObrot.Size = new System.Drawing.Size(381, 81);
            this.radioGroupFirmaLataObrot.StyleController = this.OlapZapisKontlayoutControl1ConvertedLayout;
            this.radioGroupFirmaLataObrot.TabIndex = 0;
            this.radioGroupFirmaLataObrot.EditValueChanged += new System.EventHandler(this.radioGroupFirmaMag_EditValueChanged);
            // 
            // gridLataObrot
            // 
            this.gridLataObrot.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridLataObrot.Location = new System.Drawing.Point(393, 64);
            this.gridLataObrot.MainView = this.gridViewLataObrot;
            this.gridLataObrot.Margin = new System.Windows.Forms.Padding(4);
            this.gridLataObrot.Name = "gridLataObrot";
            this.gridLataObrot.Size = new System.Drawing.Size(380, 214);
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
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupFiltrKontitem,
            this.groupZakresCzasuitem,
            this.groupFirmaMagazynitem,
            this.bZamknijitem,
            this.bZapiszitem,
            this.emptySpaceItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem6,
            this.emptySpaceItem7});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(785, 813);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupFiltrKontitem
            // 
            this.groupFiltrKontitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupTypKontitem,
            this.groupZespolyKontitem,
            this.emptySpaceItem1});
            this.groupFiltrKontitem.Location = new System.Drawing.Point(0, 300);
            this.groupFiltrKontitem.Name = "groupFiltrKontitem";
            this.groupFiltrKontitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupFiltrKontitem.Size = new System.Drawing.Size(785, 246);
            this.groupFiltrKontitem.Text = "Filtr kont";
            // 
            // groupTypKontitem
            // 
            this.groupTypKontitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.checkMPKitem,
            this.checkWalutoweitem,
            this.checkDwusaldoweitem,
            this.checkRozrachunkoweitem,
            this.checkPozabilansoweitem,
            this.checkWynikoweitem,
            this.checkBilansoweitem});
            this.groupTypKontitem.Location = new System.Drawing.Point(0, 90);
            this.groupTypKontitem.Name = "groupTypKontitem";
            this.groupTypKontitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupTypKontitem.Size = new System.Drawing.Size(759, 104);
            this.groupTypKontitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupTypKontitem.Text = "Typy kont";
            // 
            // checkMPKitem
            // 
            this.checkMPKitem.Control = this.checkMPK;
            this.checkMPKitem.Location = new System.Drawing.Point(368, 28);
            this.checkMPKitem.Name = "checkMPKitem";
            this.checkMPKitem.Size = new System.Drawing.Size(369, 28);
            this.checkMPKitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkMPKitem.TextVisible = false;
            // 
            // checkWalutoweitem
            // 
            this.checkWalutoweitem.Control = this.checkWalutowe;
            this.checkWalutoweitem.Location = new System.Drawing.Point(183, 28);
            this.checkWalutoweitem.Name = "checkWalutoweitem";
            this.checkWalutoweitem.Size = new System.Drawing.Size(185, 28);
            this.checkWalutoweitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkWalutoweitem.TextVisible = false;
            // 
            // checkDwusaldoweitem
            // 
            this.checkDwusaldoweitem.Control = this.checkDwusaldowe;
            this.checkDwusaldoweitem.Location = new System.Drawing.Point(550, 0);
            this.checkDwusaldoweitem.Name = "checkDwusaldoweitem";
            this.checkDwusaldoweitem.Size = new System.Drawing.Size(187, 28);
            this.checkDwusaldoweitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkDwusaldoweitem.TextVisible = false;
            // 
            // checkRozrachunkoweitem
            // 
            this.checkRozrachunkoweitem.Control = this.checkRozrachunkowe;
            this.checkRozrachunkoweitem.Location = new System.Drawing.Point(368, 0);
            this.checkRozrachunkoweitem.Name = "checkRozrachunkoweitem";
            this.checkRozrachunkoweitem.Size = new System.Drawing.Size(182, 28);
            this.checkRozrachunkoweitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkRozrachunkoweitem.TextVisible = false;
            // 
            // checkPozabilansoweitem
            // 
            this.checkPozabilansoweitem.Control = this.checkPozabilansowe;
            this.checkPozabilansoweitem.Location = new System.Drawing.Point(183, 0);
            this.checkPozabilansoweitem.Name = "checkPozabilansoweitem";
            this.checkPozabilansoweitem.Size = new System.Drawing.Size(185, 28);
            this.checkPozabilansoweitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkPozabilansoweitem.TextVisible = false;
            // 
            // checkWynikoweitem
            // 
            this.checkWynikoweitem.Control = this.checkWynikowe;
            this.checkWynikoweitem.Location = new System.Drawing.Point(0, 28);
            this.checkWynikoweitem.Name = "checkWynikoweitem";
            this.checkWynikoweitem.Size = new System.Drawing.Size(183, 28);
            this.checkWynikoweitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkWynikoweitem.TextVisible = false;
            // 
            // checkBilansoweitem
            // 
            this.checkBilansoweitem.Control = this.checkBilansowe;
            this.checkBilansoweitem.Location = new System.Drawing.Point(0, 0);
            this.checkBilansoweitem.Name = "checkBilansoweitem";
            this.checkBilansoweitem.Size = new System.Drawing.Size(183, 28);
            this.checkBilansoweitem.TextSize = new System.Drawing.Size(0, 0);
            this.checkBilansoweitem.TextVisible = false;
            // 
            // groupZespolyKontitem
            // 
            this.groupZespolyKontitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.check0item,
            this.check9item,
            this.check2item,
            this.check8item,
            this.check1item,
            this.check7item,
            this.check3item,
            this.check6item,
            this.check4item,
            this.check5item});
            this.groupZespolyKontitem.Location = new System.Drawing.Point(0, 0);
            this.groupZespolyKontitem.Name = "groupZespolyKontitem";
            this.groupZespolyKontitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupZespolyKontitem.Size = new System.Drawing.Size(759, 80);
            this.groupZespolyKontitem.Text = "Zespoły kont";
            // 
            // check0item
            // 
            this.check0item.Control = this.check0;
            this.check0item.Location = new System.Drawing.Point(0, 0);
            this.check0item.Name = "check0item";
            this.check0item.Size = new System.Drawing.Size(74, 28);
            this.check0item.TextSize = new System.Drawing.Size(0, 0);
            this.check0item.TextVisible = false;
            // 
            // check9item
            // 
            this.check9item.Control = this.check9;
            this.check9item.Location = new System.Drawing.Point(657, 0);
            this.check9item.Name = "check9item";
            this.check9item.Size = new System.Drawing.Size(76, 28);
            this.check9item.TextSize = new System.Drawing.Size(0, 0);
            this.check9item.TextVisible = false;
            // 
            // check2item
            // 
            this.check2item.Control = this.check2;
            this.check2item.Location = new System.Drawing.Point(148, 0);
            this.check2item.Name = "check2item";
            this.check2item.Size = new System.Drawing.Size(72, 28);
            this.check2item.TextSize = new System.Drawing.Size(0, 0);
            this.check2item.TextVisible = false;
            // 
            // check8item
            // 
            this.check8item.Control = this.check8;
            this.check8item.Location = new System.Drawing.Point(585, 0);
            this.check8item.Name = "check8item";
            this.check8item.Size = new System.Drawing.Size(72, 28);
            this.check8item.TextSize = new System.Drawing.Size(0, 0);
            this.check8item.TextVisible = false;
            // 
            // check1item
            // 
            this.check1item.Control = this.check1;
            this.check1item.Location = new System.Drawing.Point(74, 0);
            this.check1item.Name = "check1item";
            this.check1item.Size = new System.Drawing.Size(74, 28);
            this.check1item.TextSize = new System.Drawing.Size(0, 0);
            this.check1item.TextVisible = false;
            // 
            // check7item
            // 
            this.check7item.Control = this.check7;
            this.check7item.Location = new System.Drawing.Point(511, 0);
            this.check7item.Name = "check7item";
            this.check7item.Size = new System.Drawing.Size(74, 28);
            this.check7item.TextSize = new System.Drawing.Size(0, 0);
            this.check7item.TextVisible = false;
            // 
            // check3item
            // 
            this.check3item.Control = this.check3;
            this.check3item.Location = new System.Drawing.Point(220, 0);
            this.check3item.Name = "check3item";
            this.check3item.Size = new System.Drawing.Size(74, 28);
            this.check3item.TextSize = new System.Drawing.Size(0, 0);
            this.check3item.TextVisible = false;
            // 
            // check6item
            // 
            this.check6item.Control = this.check6;
            this.check6item.Location = new System.Drawing.Point(440, 0);
            this.check6item.Name = "check6item";
            this.check6item.Size = new System.Drawing.Size(71, 28);
            this.check6item.TextSize = new System.Drawing.Size(0, 0);
            this.check6item.TextVisible = false;
            // 
            // check4item
            // 
            this.check4item.Control = this.check4;
            this.check4item.Location = new System.Drawing.Point(294, 0);
            this.check4item.Name = "check4item";
            this.check4item.Size = new System.Drawing.Size(72, 28);
            this.check4item.TextSize = new System.Drawing.Size(0, 0);
            this.check4item.TextVisible = false;
            // 
            // check5item
            // 
            this.check5item.Control = this.check5;
            this.check5item.Location = new System.Drawing.Point(366, 0);
            this.check5item.Name = "check5item";
            this.check5item.Size = new System.Drawing.Size(74, 28);
            this.check5item.TextSize = new System.Drawing.Size(0, 0);
            this.check5item.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 80);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(759, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // groupZakresCzasuitem
            // 
            this.groupZakresCzasuitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ZakresCzasuitem,
            this.groupRodzajDatyitem,
            this.emptySpaceItem5});
            this.groupZakresCzasuitem.Location = new System.Drawing.Point(0, 556);
            this.groupZakresCzasuitem.Name = "groupZakresCzasuitem";
            this.groupZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupZakresCzasuitem.Size = new System.Drawing.Size(785, 201);
            this.groupZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupZakresCzasuitem.Text = "Filtr czasu";
            // 
            // ZakresCzasuitem
            // 
            this.ZakresCzasuitem.Control = this.zakresCzasu1;
            this.ZakresCzasuitem.Location = new System.Drawing.Point(264, 0);
            this.ZakresCzasuitem.Name = "ZakresCzasuitem";
            this.ZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ZakresCzasuitem.Size = new System.Drawing.Size(499, 153);
            this.ZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(-1, -1, -1, -1);
            this.ZakresCzasuitem.TextSize = new System.Drawing.Size(0, 0);
            this.ZakresCzasuitem.TextVisible = false;
            // 
            // groupRodzajDatyitem
            // 
            this.groupRodzajDatyitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.radioGroupDataitem});
            this.groupRodzajDatyitem.Location = new System.Drawing.Point(0, 0);
            this.groupRodzajDatyitem.Name = "groupRodzajDatyitem";
            this.groupRodzajDatyitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupRodzajDatyitem.Size = new System.Drawing.Size(254, 153);
            this.groupRodzajDatyitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupRodzajDatyitem.Text = "Rodzaj daty";
            // 
            // radioGroupDataitem
            // 
            this.radioGroupDataitem.Control = this.radioGroupData;
            this.radioGroupDataitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupDataitem.Name = "radioGroupDataitem";
            this.radioGroupDataitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.radioGroupDataitem.Size = new System.Drawing.Size(252, 125);
            this.radioGroupDataitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupDataitem.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(254, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(10, 153);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // groupFirmaMagazynitem
            // 
            this.groupFirmaMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupFirmaitem,
            this.radioGroupFirmaLataObrotitem,
            this.groupLataObrotitem,
            this.emptySpaceItem2});
            this.groupFirmaMagazynitem.Location = new System.Drawing.Point(0, 0);
            this.groupFirmaMagazynitem.Name = "groupFirmaMagazynitem";
            this.groupFirmaMagazynitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupFirmaMagazynitem.Size = new System.Drawing.Size(785, 290);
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
            this.groupFirmaitem.Size = new System.Drawing.Size(371, 161);
            this.groupFirmaitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Text = "Lista firm";
            // 
            // gridFirmaitem
            // 
            this.gridFirmaitem.Control = this.gridFirma;
            this.gridFirmaitem.Location = new System.Drawing.Point(0, 0);
            this.gridFirmaitem.Name = "gridFirmaitem";
            this.gridFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridFirmaitem.Size = new System.Drawing.Size(369, 133);
            this.gridFirmaitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridFirmaitem.TextVisible = false;
            // 
            // radioGroupFirmaLataObrotitem
            // 
            this.radioGroupFirmaLataObrotitem.Control = this.radioGroupFirmaLataObrot;
            this.radioGroupFirmaLataObrotitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupFirmaLataObrotitem.Name = "radioGroupFirmaLataObrotitem";
            this.radioGroupFirmaLataObrotitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.radioGroupFirmaLataObrotitem.Size = new System.Drawing.Size(381, 81);
            this.radioGroupFirmaLataObrotitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupFirmaLataObrotitem.TextVisible = false;
            // 
            // groupLataObrotitem
            // 
            this.groupLataObrotitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridLataObrotitem});
            this.groupLataObrotitem.Location = new System.Drawing.Point(381, 0);
            this.groupLataObrotitem.Name = "groupLataObrotitem";
            this.groupLataObrotitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupLataObrotitem.Size = new System.Drawing.Size(382, 242);
            this.groupLataObrotitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupLataObrotitem.Text = "Lata obrotowe";
            // 
            // gridLataObrotitem
            // 
            this.gridLataObrotitem.Control = this.gridLataObrot;
            this.gridLataObrotitem.Location = new System.Drawing.Point(0, 0);
            this.gridLataObrotitem.Name = "gridLataObrotitem";
            this.gridLataObrotitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridLataObrotitem.Size = new System.Drawing.Size(380, 214);
            this.gridLataObrotitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridLataObrotitem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(371, 81);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 161);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bZamknijitem
            // 
            this.bZamknijitem.Control = this.bZamknij;
            this.bZamknijitem.Location = new System.Drawing.Point(722, 757);
            this.bZamknijitem.Name = "bZamknijitem";
            this.bZamknijitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZamknijitem.Size = new System.Drawing.Size(63, 56);
            this.bZamknijitem.Text = "Esc";
            this.bZamknijitem.TextLocation = DevExpress.Utils.Locations.Top;
            this.bZamknijitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // bZapiszitem
            // 
            this.bZapiszitem.Control = this.bZapisz;
            this.bZapiszitem.Location = new System.Drawing.Point(649, 757);
            this.bZapiszitem.Name = "bZapiszitem";
            this.bZapiszitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZapiszitem.Size = new System.Drawing.Size(63, 56);
            this.bZapiszitem.Text = "F10";
            this.bZapiszitem.TextLocation = DevExpress.Utils.Locations.Top;
            this.bZapiszitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 757);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(649, 56);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(712, 757);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem4.Size = new System.Drawing.Size(10, 56);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 290);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(785, 10);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem7
            // 
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new System.Drawing.Point(0, 546);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new System.Drawing.Size(785, 10);
            this.emptySpaceItem7.TextSize = new System.Drawing.Size(0, 0);
            // 
            // OlapZapisKont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OlapZapisKontlayoutControl1ConvertedLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OlapZapisKont";
            this.Size = new System.Drawing.Size(785, 813);
            this.Load += new System.EventHandler(this.OlapZapisKont_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OlapZapisKont_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapZapisKontlayoutControl1ConvertedLayout)).EndInit();
            this.OlapZapisKontlayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkMPK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWalutowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDwusaldowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRozrachunkowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPozabilansowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWynikowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBilansowe.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check0.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrot.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewLataObrot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFiltrKontitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupTypKontitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMPKitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWalutoweitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDwusaldoweitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkRozrachunkoweitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkPozabilansoweitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkWynikoweitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBilansoweitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZespolyKontitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check0item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check9item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check2item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check8item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check1item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check7item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check3item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check6item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check4item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.check5item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupRodzajDatyitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaLataObrotitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLataObrotitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLataObrotitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.RadioGroup radioGroupFirmaLataObrot;
        private DevExpress.XtraGrid.GridControl gridFirma;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFirma;
        private DevExpress.XtraGrid.GridControl gridLataObrot;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewLataObrot;
        private DevExpress.XtraEditors.RadioGroup radioGroupData;
        private DevExpress.XtraEditors.SimpleButton bZamknij;
        private DevExpress.XtraEditors.SimpleButton bZapisz;
        private ZakresCzasu zakresCzasu1;
        private DevExpress.XtraEditors.CheckEdit checkMPK;
        private DevExpress.XtraEditors.CheckEdit checkWalutowe;
        private DevExpress.XtraEditors.CheckEdit checkDwusaldowe;
        private DevExpress.XtraEditors.CheckEdit checkRozrachunkowe;
        private DevExpress.XtraEditors.CheckEdit checkPozabilansowe;
        private DevExpress.XtraEditors.CheckEdit checkWynikowe;
        private DevExpress.XtraEditors.CheckEdit checkBilansowe;
        private DevExpress.XtraEditors.CheckEdit check9;
        private DevExpress.XtraEditors.CheckEdit check2;
        private DevExpress.XtraEditors.CheckEdit check8;
        private DevExpress.XtraEditors.CheckEdit check1;
        private DevExpress.XtraEditors.CheckEdit check7;
        private DevExpress.XtraEditors.CheckEdit check3;
        private DevExpress.XtraEditors.CheckEdit check6;
        private DevExpress.XtraEditors.CheckEdit check4;
        private DevExpress.XtraEditors.CheckEdit check5;
        private DevExpress.XtraEditors.CheckEdit check0;
        private DevExpress.XtraLayout.LayoutControl OlapZapisKontlayoutControl1ConvertedLayout;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup groupFiltrKontitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupTypKontitem;
        private DevExpress.XtraLayout.LayoutControlItem checkMPKitem;
        private DevExpress.XtraLayout.LayoutControlItem checkWalutoweitem;
        private DevExpress.XtraLayout.LayoutControlItem checkDwusaldoweitem;
        private DevExpress.XtraLayout.LayoutControlItem checkRozrachunkoweitem;
        private DevExpress.XtraLayout.LayoutControlItem checkPozabilansoweitem;
        private DevExpress.XtraLayout.LayoutControlItem checkWynikoweitem;
        private DevExpress.XtraLayout.LayoutControlItem checkBilansoweitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupZespolyKontitem;
        private DevExpress.XtraLayout.LayoutControlItem check0item;
        private DevExpress.XtraLayout.LayoutControlItem check9item;
        private DevExpress.XtraLayout.LayoutControlItem check2item;
        private DevExpress.XtraLayout.LayoutControlItem check8item;
        private DevExpress.XtraLayout.LayoutControlItem check1item;
        private DevExpress.XtraLayout.LayoutControlItem check7item;
        private DevExpress.XtraLayout.LayoutControlItem check3item;
        private DevExpress.XtraLayout.LayoutControlItem check6item;
        private DevExpress.XtraLayout.LayoutControlItem check4item;
        private DevExpress.XtraLayout.LayoutControlItem check5item;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup groupZakresCzasuitem;
        private DevExpress.XtraLayout.LayoutControlItem ZakresCzasuitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupRodzajDatyitem;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupDataitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaMagazynitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaitem;
        private DevExpress.XtraLayout.LayoutControlItem gridFirmaitem;
        private DevExpress.XtraLayout.LayoutControlItem radioGroupFirmaLataObrotitem;
        private DevExpress.XtraLayout.LayoutControlGroup groupLataObrotitem;
        private DevExpress.XtraLayout.LayoutControlItem gridLataObrotitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem bZamknijitem;
        private DevExpress.XtraLayout.LayoutControlItem bZapiszitem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem7;
    }
}
