// Stand-in for DevExpress XtraGrid (GridControl): a control hosting a DataGridView that shows its main view's visible columns and the rows of its DataSource
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid
{
    public enum FormatConditionEnum { None, Equal, NotEqual, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, Expression }

    public class GridControlNavigator
    {
        public Padding Margin { get; set; }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public int Add(BaseView view) { return List.Contains(view) ? List.IndexOf(view) : List.Add(view); }
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
        public bool Contains(BaseView view) { return List.Contains(view); }
    }

    public class GridControl : UserControl, ISupportInitialize, IPrintable
    {
        internal readonly DataGridView Grid = new DataGridView();
        /// <summary>
        /// All footer summaries go into this one label docked under the grid, whereas DevExpress
        /// draws each summary in the footer cell under its own column.
        /// </summary>
        readonly Label footer = new Label();
        BaseView mainView;
        object dataSource;
        string dataMember = "";
        IBindingList hooked;
        internal IList List;
        internal bool Initializing;

        public GridControl()
        {
            Grid.Dock = DockStyle.Fill;
            Grid.AutoGenerateColumns = false;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            // Only one row can ever be selected here, whatever the view's
            // OptionsSelection.MultiSelect says, unlike DevExpress, which allows several selected
            // rows when that option is on.
            Grid.MultiSelect = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.RowHeadersWidth = 24;
            Grid.BackgroundColor = SystemColors.Window;
            Grid.DataError += (s, e) => e.ThrowException = false;
            Grid.CurrentCellChanged += (s, e) => { if (View != null) View.OnGridCurrentChanged(); };
            Grid.CellValueChanged += (s, e) => { if (View != null) View.OnGridCellChanged(e.RowIndex, e.ColumnIndex); };
            Grid.CurrentCellDirtyStateChanged += (s, e) => { if (Grid.IsCurrentCellDirty && Grid.CurrentCell is DataGridViewCheckBoxCell) Grid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            Grid.CellFormatting += (s, e) => { if (View != null) View.FormatCell(e); };
            Grid.DoubleClick += (s, e) => { if (mainView != null) mainView.RaiseDoubleClick(); };
            Grid.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right && MainView is GridView) ((GridView)MainView).OnRightClick(e.Location); };
            footer.Dock = DockStyle.Bottom;
            footer.Height = 20;
            footer.Visible = false;
            Controls.Add(Grid);
            Controls.Add(footer);
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new GridControlNavigator();
        }

        internal ColumnView View { get { return mainView as ColumnView; } }

        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public GridControlNavigator EmbeddedNavigator { get; private set; }
        /// <summary>
        /// Stored only: this stub shows no detail views, unlike DevExpress master-detail grids,
        /// which this option limits.
        /// </summary>
        public bool ShowOnlyPredefinedDetails { get; set; }

        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (mainView == value) return;
                mainView = value;
                if (value != null) { value.GridControl = this; ViewCollection.Add(value); }
                if (View != null) View.OnDataSourceChanged();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; BindList(); }
        }

        public string DataMember
        {
            get { return dataMember; }
            set { dataMember = value ?? ""; BindList(); }
        }

        void BindList()
        {
            if (hooked != null) hooked.ListChanged -= OnListChanged;
            List = ListData.GetList(dataSource, dataMember);
            hooked = List as IBindingList;
            if (hooked != null) hooked.ListChanged += OnListChanged;
            if (View != null) View.OnDataSourceChanged();
        }

        void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (View == null) return;
            if (e.ListChangedType == ListChangedType.ItemChanged) UpdateFooter();
            else View.OnListReset(e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.PropertyDescriptorAdded || e.ListChangedType == ListChangedType.PropertyDescriptorDeleted);
        }

        public void BeginInit() { Initializing = true; }

        public void EndInit()
        {
            Initializing = false;
            if (View != null) View.OnDataSourceChanged();
        }

        public void ForceInitialize()
        {
            if (View != null) View.EnsureColumns();
        }

        public void RefreshDataSource()
        {
            BindList();
        }

        internal void UpdateFooter()
        {
            GridView v = mainView as GridView;
            List<string> texts = new List<string>();
            if (v != null && v.OptionsView.ShowFooter)
                foreach (GridColumn c in v.VisibleColumns)
                    if (c.SummaryItem.SummaryType != SummaryItemType.None)
                    {
                        c.SummaryItem.SummaryValue = v.CalcSummary(c);
                        texts.Add(string.Format(string.IsNullOrEmpty(c.SummaryItem.DisplayFormat) ? "{0}" : c.SummaryItem.DisplayFormat, c.SummaryItem.SummaryValue));
                    }
            footer.Text = string.Join("    ", texts.ToArray());
            footer.Visible = texts.Count > 0;
        }

        public List<object[]> GetPrintRows()
        {
            return View == null ? new List<object[]>() : View.GetPrintRows();
        }

        PrintableComponentLink Link() { PrintableComponentLink l = new PrintableComponentLink(new PrintingSystem()) { Component = this }; l.CreateDocument(); return l; }
        public void ExportToHtml(string path) { Link().ExportToHtml(path); }
        public void ExportToMht(string path) { Link().ExportToMht(path); }
        public void ExportToPdf(string path) { Link().ExportToPdf(path); }
        public void ExportToRtf(string path) { Link().ExportToRtf(path); }
        public void ExportToText(string path) { Link().ExportToText(path); }
        public void ExportToXls(string path, XlsExportOptions options) { Link().ExportToXls(path, options); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { Link().ExportToXlsx(path, options); }
        public void PrintDialog() { Link().PrintDlg(); }
        public void ShowPrintPreview() { Link().ShowPreviewDialog(); }
    }
}
