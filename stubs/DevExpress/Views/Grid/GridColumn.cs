// Stand-in for DevExpress XtraGrid columns (GridColumn, GridColumnCollection, column options and summary item)
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class GridColumnSummaryItem
    {
        SummaryItemType summaryType = SummaryItemType.None;
        string displayFormat = "";
        internal Action Changed;

        public SummaryItemType SummaryType { get { return summaryType; } set { summaryType = value; if (Changed != null) Changed(); } }
        public string DisplayFormat { get { return displayFormat; } set { displayFormat = value ?? ""; if (Changed != null) Changed(); } }
        public string FieldName { get; set; } = "";
        internal object SummaryValue { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool ShowCaption { get; set; } = true;
        public bool AllowSort { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
    }

    public class GridColumn : Component
    {
        bool visible;
        int visibleIndex = -1, width = 75;
        string caption = "", fieldName = "";
        RepositoryItem columnEdit;

        public string Name { get; set; } = "";
        public ColumnView View { get; internal set; }
        internal int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public int MinWidth { get; set; } = 20;

        // A summary set on the column is shown in the footer at once.
        public GridColumn() { SummaryItem.Changed = () => { if (View != null && View.GridControl != null) View.GridControl.UpdateFooter(); }; }

        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(); } }
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(); } }
        /// <summary>
        /// Setting Width only stores the value and does not call Changed, so the shown grid column
        /// keeps its size until the next layout rebuild, whereas DevExpress resizes the column at
        /// once.
        /// </summary>
        public int Width { get { return width; } set { width = value; } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible == value) return;
                visible = value;
                if (!value) visibleIndex = -1;
                else if (visibleIndex < 0) visibleIndex = View == null ? 0 : View.VisibleColumns.Count - 1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return visibleIndex; }
            set { visibleIndex = value; visible = value >= 0; Changed(); }
        }

        internal void SetLayout(bool visible, int visibleIndex, int width)
        {
            this.visible = visible;
            this.visibleIndex = visible ? visibleIndex : -1;
            this.width = width;
        }

        void Changed() { if (View != null) View.LayoutChanged(); }

        internal string GetCaption() { return caption.Length > 0 ? caption : fieldName; }

        public string GetDisplayText(object value)
        {
            if (columnEdit != null) return columnEdit.GetDisplayText(value);
            return DisplayFormat.GetDisplayText(value);
        }

        // A value as exports write it: raw unless an editor or a format changes how it shows.
        internal object GetExportValue(object value)
        {
            return columnEdit == null && DisplayFormat.IsEmpty && !(value is DBNull) ? value : GetDisplayText(value);
        }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable
    {
        readonly ColumnView view;
        internal GridColumnCollection(ColumnView view) { this.view = view; }

        public GridColumn this[int index] { get { return (GridColumn)List[index]; } }

        public GridColumn this[string fieldName]
        {
            get { foreach (GridColumn c in List) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c; return null; }
        }

        public GridColumn ColumnByName(string name)
        {
            foreach (GridColumn c in List) if (c.Name == name) return c;
            return null;
        }

        public int Add(GridColumn column)
        {
            if (List.Contains(column)) return List.IndexOf(column);
            column.View = view;
            int i = List.Add(column);
            view.LayoutChanged();
            return i;
        }

        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }

        internal GridColumn AddField(string fieldName)
        {
            GridColumn c = new GridColumn { FieldName = fieldName, Name = ListData.NameFrom("col", fieldName) };
            Add(c);
            c.Visible = true;
            return c;
        }

        public int IndexOf(GridColumn column) { return List.IndexOf(column); }
    }
}
