namespace PELSANIA.RALSAVEL.ANALIZY
{
    partial class AZUserUpraw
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AZUserUpraw));
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnNazwaGrupy = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListDodawanie = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditDodaj = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListUsuwanie = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditUsun = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.treeListEdycja = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEditEdycja = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.buttonZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.buttonBrakDostepuAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDostepAll = new DevExpress.XtraEditors.SimpleButton();
            this.buttonBrakDostepu = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDostep = new DevExpress.XtraEditors.SimpleButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDodaj)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditUsun)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEdycja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnNazwaGrupy,
            this.treeListDodawanie,
            this.treeListUsuwanie,
            this.treeListEdycja});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.FixedLineWidth = 3;
            this.treeList.HorzScrollStep = 4;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Margin = new System.Windows.Forms.Padding(4);
            this.treeList.MinWidth = 27;
            this.treeList.Name = "treeList";
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditDodaj,
            this.repositoryItemCheckEditUsun,
            this.repositoryItemCheckEditEdycja});
            this.treeList.Size = new System.Drawing.Size(531, 810);
            this.treeList.TabIndex = 0;
            this.treeList.TreeLevelWidth = 24;
            this.treeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeList_FocusedNodeChanged);
            this.treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList_CellValueChanged);
            // 
            // treeListColumnNazwaGrupy
            // 
            this.treeListColumnNazwaGrupy.Caption = "Nazwa grupy";
            this.treeListColumnNazwaGrupy.FieldName = "treeListColumnNazwaGrupy";
            this.treeListColumnNazwaGrupy.MinWidth = 43;
            this.treeListColumnNazwaGrupy.Name = "treeListColumnNazwaGrupy";
            this.treeListColumnNazwaGrupy.Visible = true;
            this.treeListColumnNazwaGrupy.VisibleIndex = 0;
            this.treeListColumnNazwaGrupy.Width = 229;
            // 
            // treeListDodawanie
            // 
            this.treeListDodawanie.Caption = "Dodawanie";
            this.treeListDodawanie.ColumnEdit = this.repositoryItemCheckEditDodaj;
            this.treeListDodawanie.FieldName = "Dodaj";
            this.treeListDodawanie.MinWidth = 27;
            this.treeListDodawanie.Name = "treeListDodawanie";
            this.treeListDodawanie.Visible = true;
            this.treeListDodawanie.VisibleIndex = 1;
            this.treeListDodawanie.Width = 93;
            // 
            // repositoryItemCheckEditDodaj
            // 
            this.repositoryItemCheckEditDodaj.AutoHeight = false;
            this.repositoryItemCheckEditDodaj.Name = "repositoryItemCheckEditDodaj";
            this.repositoryItemCheckEditDodaj.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEditDodaj_EditValueChanged);
            // 
            // treeListUsuwanie
            // 
            this.treeListUsuwanie.Caption = "Usuwanie";
            this.treeListUsuwanie.ColumnEdit = this.repositoryItemCheckEditUsun;
            this.treeListUsuwanie.FieldName = "Usun";
            this.treeListUsuwanie.MinWidth = 27;
            this.treeListUsuwanie.Name = "treeListUsuwanie";
            this.treeListUsuwanie.Visible = true;
            this.treeListUsuwanie.VisibleIndex = 2;
            this.treeListUsuwanie.Width = 92;
            // 
            // repositoryItemCheckEditUsun
            // 
            this.repositoryItemCheckEditUsun.AutoHeight = false;
            this.repositoryItemCheckEditUsun.Name = "repositoryItemCheckEditUsun";
            this.repositoryItemCheckEditUsun.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEditUsun_EditValueChanged);
            // 
            // treeListEdycja
            // 
            this.treeListEdycja.Caption = "Poprawianie";
            this.treeListEdycja.ColumnEdit = this.repositoryItemCheckEditEdycja;
            this.treeListEdycja.FieldName = "Edycja";
            this.treeListEdycja.MinWidth = 27;
            this.treeListEdycja.Name = "treeListEdycja";
            this.treeListEdycja.Visible = true;
            this.treeListEdycja.VisibleIndex = 3;
            this.treeListEdycja.Width = 92;
            // 
            // repositoryItemCheckEditEdycja
            // 
            this.repositoryItemCheckEditEdycja.AutoHeight = false;
            this.repositoryItemCheckEditEdycja.Name = "repositoryItemCheckEditEdycja";
            this.repositoryItemCheckEditEdycja.EditValueChanged += new System.EventHandler(this.repositoryItemCheckEditEdycja_EditValueChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Margin = new System.Windows.Forms.Padding(4);
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(712, 810);
            this.gridControl1.TabIndex = 1;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.gridView1.DetailHeight = 512;
            this.gridView1.FixedLineWidth = 3;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(10, 10);
            this.splitContainerControl1.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.treeList);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.gridControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1255, 810);
            this.splitContainerControl1.SplitterPosition = 531;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.labelControl5);
            this.panelControl1.Controls.Add(this.labelControl4);
            this.panelControl1.Controls.Add(this.labelControl3);
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.buttonZamknij);
            this.panelControl1.Controls.Add(this.buttonBrakDostepuAll);
            this.panelControl1.Controls.Add(this.buttonDostepAll);
            this.panelControl1.Controls.Add(this.buttonBrakDostepu);
            this.panelControl1.Controls.Add(this.buttonDostep);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(10, 820);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1255, 64);
            this.panelControl1.TabIndex = 3;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl5.Location = new System.Drawing.Point(1153, 5);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(19, 19);
            this.labelControl5.TabIndex = 9;
            this.labelControl5.Text = "Esc";
            // 
            // labelControl4
            // 
            this.labelControl4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl4.Location = new System.Drawing.Point(920, 5);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(43, 19);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "Ctrl+O";
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Location = new System.Drawing.Point(752, 5);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(40, 19);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Text = "Ctrl+P";
            // 
            // labelControl2
            // 
            this.labelControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl2.Location = new System.Drawing.Point(644, 5);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(40, 19);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "Ctrl+B";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl1.Location = new System.Drawing.Point(536, 5);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(42, 19);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Ctrl+D";
            // 
            // buttonZamknij
            // 
            this.buttonZamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonZamknij.Location = new System.Drawing.Point(1151, 25);
            this.buttonZamknij.Margin = new System.Windows.Forms.Padding(4);
            this.buttonZamknij.Name = "buttonZamknij";
            this.buttonZamknij.Size = new System.Drawing.Size(100, 34);
            this.buttonZamknij.TabIndex = 4;
            this.buttonZamknij.Text = "Zamknij";
            this.buttonZamknij.Click += new System.EventHandler(this.buttonZamknij_Click);
            // 
            // buttonBrakDostepuAll
            // 
            this.buttonBrakDostepuAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrakDostepuAll.Location = new System.Drawing.Point(917, 25);
            this.buttonBrakDostepuAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBrakDostepuAll.Name = "buttonBrakDostepuAll";
            this.buttonBrakDostepuAll.Size = new System.Drawing.Size(207, 34);
            this.buttonBrakDostepuAll.TabIndex = 3;
            this.buttonBrakDostepuAll.Text = "Brak dostępu dla wszystkich";
            this.buttonBrakDostepuAll.Click += new System.EventHandler(this.buttonBrakDostepuAll_Click);
            // 
            // buttonDostepAll
            // 
            this.buttonDostepAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDostepAll.Location = new System.Drawing.Point(749, 25);
            this.buttonDostepAll.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDostepAll.Name = "buttonDostepAll";
            this.buttonDostepAll.Size = new System.Drawing.Size(160, 34);
            this.buttonDostepAll.TabIndex = 2;
            this.buttonDostepAll.Text = "Dostęp dla wszystkich";
            this.buttonDostepAll.Click += new System.EventHandler(this.buttonDostepAll_Click);
            // 
            // buttonBrakDostepu
            // 
            this.buttonBrakDostepu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrakDostepu.Location = new System.Drawing.Point(641, 25);
            this.buttonBrakDostepu.Margin = new System.Windows.Forms.Padding(4);
            this.buttonBrakDostepu.Name = "buttonBrakDostepu";
            this.buttonBrakDostepu.Size = new System.Drawing.Size(100, 34);
            this.buttonBrakDostepu.TabIndex = 1;
            this.buttonBrakDostepu.Text = "Brak dostępu";
            this.buttonBrakDostepu.Click += new System.EventHandler(this.buttonBrakDostepu_Click);
            // 
            // buttonDostep
            // 
            this.buttonDostep.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDostep.Location = new System.Drawing.Point(533, 25);
            this.buttonDostep.Margin = new System.Windows.Forms.Padding(4);
            this.buttonDostep.Name = "buttonDostep";
            this.buttonDostep.Size = new System.Drawing.Size(100, 34);
            this.buttonDostep.TabIndex = 0;
            this.buttonDostep.Text = "Dostęp";
            this.buttonDostep.Click += new System.EventHandler(this.buttonDostep_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "pivot.png");
            this.imageList1.Images.SetKeyName(1, "pomiary.png");
            // 
            // AZUserUpraw
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1275, 894);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.panelControl1);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("AZUserUpraw.IconOptions.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(751, 555);
            this.Name = "AZUserUpraw";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "AZUserForm";
            this.Load += new System.EventHandler(this.AZUserForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AZUserUpraw_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditDodaj)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditUsun)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditEdycja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton buttonZamknij;
        private DevExpress.XtraEditors.SimpleButton buttonBrakDostepuAll;
        private DevExpress.XtraEditors.SimpleButton buttonDostepAll;
        private DevExpress.XtraEditors.SimpleButton buttonBrakDostepu;
        private DevExpress.XtraEditors.SimpleButton buttonDostep;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumnNazwaGrupy;
        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListDodawanie;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListUsuwanie;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListEdycja;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditDodaj;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditUsun;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEditEdycja;
    }
}
