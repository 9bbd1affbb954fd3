namespace PELSANIA.RALSAVEL.ANALIZY.Control.CustomAnalysis
{
    partial class SaldoMagazynu
    {
        private System.ComponentModel.IContainer components;

        #region Kod generowany przez Projektanta - nie modyfikuj!

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.xpCollectionFirma = new DevExpress.Xpo.XPCollection(this.components);
            this.searchLookUpEditFirma = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEditFirmaView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.simpleButtonAktualizuj = new DevExpress.XtraEditors.SimpleButton();
            this.searchLookUpEditMagazyn = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEditMagazynView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.lookUpEditRok = new DevExpress.XtraEditors.LookUpEdit();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControlRok = new DevExpress.XtraEditors.LabelControl();
            this.labelControlMagazyn = new DevExpress.XtraEditors.LabelControl();
            this.labelControlFirma = new DevExpress.XtraEditors.LabelControl();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanelChart = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.dockPanelData = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditFirma.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditFirmaView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditMagazyn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditMagazynView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRok.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.panelContainer1.SuspendLayout();
            this.dockPanelChart.SuspendLayout();
            this.dockPanel2_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            this.dockPanelData.SuspendLayout();
            this.dockPanel1_Container.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.gridControl.Location = new System.Drawing.Point(0, 144);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(898, 419);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.DetailHeight = 512;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            // 
            // xpCollectionFirma
            // 
            this.xpCollectionFirma.CriteriaString = "[ID_FIRMY] <> 0 And [MAG] = 1b";
            this.xpCollectionFirma.ObjectType = typeof(PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.FIRMA);
            // 
            // searchLookUpEditFirma
            // 
            this.searchLookUpEditFirma.EditValue = "";
            this.searchLookUpEditFirma.Location = new System.Drawing.Point(93, 38);
            this.searchLookUpEditFirma.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.searchLookUpEditFirma.Name = "searchLookUpEditFirma";
            this.searchLookUpEditFirma.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLookUpEditFirma.Properties.DataSource = this.xpCollectionFirma;
            this.searchLookUpEditFirma.Properties.DisplayMember = "NAZWA_PELNA";
            this.searchLookUpEditFirma.Properties.PopupView = this.searchLookUpEditFirmaView;
            this.searchLookUpEditFirma.Properties.ValueMember = "This";
            this.searchLookUpEditFirma.Size = new System.Drawing.Size(454, 26);
            this.searchLookUpEditFirma.TabIndex = 1;
            this.searchLookUpEditFirma.EditValueChanged += new System.EventHandler(this.searchLookUpEditFirma_EditValueChanged);
            // 
            // searchLookUpEditFirmaView
            // 
            this.searchLookUpEditFirmaView.DetailHeight = 512;
            this.searchLookUpEditFirmaView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEditFirmaView.Name = "searchLookUpEditFirmaView";
            this.searchLookUpEditFirmaView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEditFirmaView.OptionsView.ShowGroupPanel = false;
            // 
            // simpleButtonAktualizuj
            // 
            this.simpleButtonAktualizuj.Location = new System.Drawing.Point(553, 100);
            this.simpleButtonAktualizuj.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.simpleButtonAktualizuj.Name = "simpleButtonAktualizuj";
            this.simpleButtonAktualizuj.Size = new System.Drawing.Size(93, 34);
            this.simpleButtonAktualizuj.TabIndex = 3;
            this.simpleButtonAktualizuj.Text = "Aktualizuj";
            this.simpleButtonAktualizuj.Click += new System.EventHandler(this.simpleButtonAktualizuj_Click);
            // 
            // searchLookUpEditMagazyn
            // 
            this.searchLookUpEditMagazyn.EditValue = "";
            this.searchLookUpEditMagazyn.Location = new System.Drawing.Point(93, 74);
            this.searchLookUpEditMagazyn.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.searchLookUpEditMagazyn.Name = "searchLookUpEditMagazyn";
            this.searchLookUpEditMagazyn.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.searchLookUpEditMagazyn.Properties.PopupView = this.searchLookUpEditMagazynView;
            this.searchLookUpEditMagazyn.Size = new System.Drawing.Size(454, 26);
            this.searchLookUpEditMagazyn.TabIndex = 4;
            // 
            // searchLookUpEditMagazynView
            // 
            this.searchLookUpEditMagazynView.DetailHeight = 512;
            this.searchLookUpEditMagazynView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.searchLookUpEditMagazynView.Name = "searchLookUpEditMagazynView";
            this.searchLookUpEditMagazynView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.searchLookUpEditMagazynView.OptionsView.ShowGroupPanel = false;
            // 
            // lookUpEditRok
            // 
            this.lookUpEditRok.Location = new System.Drawing.Point(93, 108);
            this.lookUpEditRok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lookUpEditRok.Name = "lookUpEditRok";
            this.lookUpEditRok.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpEditRok.Size = new System.Drawing.Size(167, 26);
            this.lookUpEditRok.TabIndex = 5;
            // 
            // groupControl
            // 
            this.groupControl.Controls.Add(this.labelControlRok);
            this.groupControl.Controls.Add(this.labelControlMagazyn);
            this.groupControl.Controls.Add(this.labelControlFirma);
            this.groupControl.Controls.Add(this.searchLookUpEditFirma);
            this.groupControl.Controls.Add(this.simpleButtonAktualizuj);
            this.groupControl.Controls.Add(this.lookUpEditRok);
            this.groupControl.Controls.Add(this.searchLookUpEditMagazyn);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size(898, 144);
            this.groupControl.TabIndex = 6;
            this.groupControl.Text = "Filtr";
            // 
            // labelControlRok
            // 
            this.labelControlRok.Location = new System.Drawing.Point(55, 112);
            this.labelControlRok.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlRok.Name = "labelControlRok";
            this.labelControlRok.Size = new System.Drawing.Size(23, 19);
            this.labelControlRok.TabIndex = 8;
            this.labelControlRok.Text = "Rok";
            // 
            // labelControlMagazyn
            // 
            this.labelControlMagazyn.Location = new System.Drawing.Point(23, 77);
            this.labelControlMagazyn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlMagazyn.Name = "labelControlMagazyn";
            this.labelControlMagazyn.Size = new System.Drawing.Size(56, 19);
            this.labelControlMagazyn.TabIndex = 7;
            this.labelControlMagazyn.Text = "Magazyn";
            // 
            // labelControlFirma
            // 
            this.labelControlFirma.Location = new System.Drawing.Point(42, 42);
            this.labelControlFirma.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControlFirma.Name = "labelControlFirma";
            this.labelControlFirma.Size = new System.Drawing.Size(34, 19);
            this.labelControlFirma.TabIndex = 6;
            this.labelControlFirma.Text = "Firma";
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.panelContainer1});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.MenuStrip",
            "System.Windows.Forms.StatusStrip",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl",
            "DevExpress.XtraBars.Navigation.OfficeNavigationBar",
            "DevExpress.XtraBars.Navigation.TileNavPane",
            "DevExpress.XtraBars.TabFormControl",
            "DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl",
            "DevExpress.XtraBars.ToolbarForm.ToolbarFormControl"});
            // 
            // panelContainer1
            // 
            this.panelContainer1.ActiveChild = this.dockPanelData;
            this.panelContainer1.Controls.Add(this.dockPanelData);
            this.panelContainer1.Controls.Add(this.dockPanelChart);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.panelContainer1.ID = new System.Guid("e4f1841f-c6d2-45a6-97eb-7c49e3ad6b6b");
            this.panelContainer1.Location = new System.Drawing.Point(0, 0);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(200, 200);
            this.panelContainer1.Size = new System.Drawing.Size(906, 633);
            this.panelContainer1.Tabbed = true;
            this.panelContainer1.Text = "panelContainer1";
            // 
            // dockPanelChart
            // 
            this.dockPanelChart.Controls.Add(this.dockPanel2_Container);
            this.dockPanelChart.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelChart.FloatVertical = true;
            this.dockPanelChart.ID = new System.Guid("8af85679-e1b3-4594-887b-e50ae0177049");
            this.dockPanelChart.Location = new System.Drawing.Point(4, 32);
            this.dockPanelChart.Name = "dockPanelChart";
            this.dockPanelChart.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanelChart.Size = new System.Drawing.Size(898, 563);
            this.dockPanelChart.Text = "Wykres";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(this.chartControl);
            this.dockPanel2_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(898, 563);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // chartControl
            // 
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Legend.Name = "Default Legend";
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Name = "chartControl";
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.chartControl.Size = new System.Drawing.Size(898, 563);
            this.chartControl.TabIndex = 0;
            // 
            // dockPanelData
            // 
            this.dockPanelData.Controls.Add(this.dockPanel1_Container);
            this.dockPanelData.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelData.ID = new System.Guid("c2a35ced-3d41-4762-bd14-7b037fc2e7f4");
            this.dockPanelData.Location = new System.Drawing.Point(4, 32);
            this.dockPanelData.Name = "dockPanelData";
            this.dockPanelData.OriginalSize = new System.Drawing.Size(200, 200);
            this.dockPanelData.Size = new System.Drawing.Size(898, 563);
            this.dockPanelData.Text = "Dane";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.gridControl);
            this.dockPanel1_Container.Controls.Add(this.groupControl);
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(898, 563);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // SaldoMagazynu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer1);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "SaldoMagazynu";
            this.Size = new System.Drawing.Size(906, 633);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCollectionFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditFirma.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditFirmaView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditMagazyn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchLookUpEditMagazynView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditRok.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.groupControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.panelContainer1.ResumeLayout(false);
            this.dockPanelChart.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.dockPanelData.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
