// Stand-in for DevExpress XtraGrid views (BaseView, ColumnView, GridView) and their options and events: rows, focus and values of the grid's data source
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void MethodIntInvoker(int value);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int focusedRowHandle) { FocusedRowHandle = focusedRowHandle; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnViewOptionsBehavior { public bool Editable { get; set; } = true; public bool ReadOnly { get; set; } }
    public class ColumnViewOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } }
    public class ColumnViewOptionsFind { public bool AllowFindPanel { get; set; } = true; public bool AlwaysVisible { get; set; } }
    public class ColumnViewOptionsCustomization { public bool AllowColumnMoving { get; set; } = true; public bool AllowFilter { get; set; } = true; public bool AllowSort { get; set; } = true; }
    public class ColumnViewOptionsDetail { public bool EnableMasterViewMode { get; set; } = true; }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }
        public string Name { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public int DetailHeight { get; set; }
        public event EventHandler DoubleClick;

        internal void RaiseDoubleClick() { if (DoubleClick != null) DoubleClick(this, EventArgs.Empty); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void RefreshData() { }
        public abstract void SaveLayoutToStream(Stream stream, OptionsLayoutBase options);
        public abstract void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options);
    }

    public abstract class ColumnView : BaseView
    {
        public const int InvalidRowHandle = int.MinValue;
        int focusedRow = InvalidRowHandle;
        bool rebuilding, settingValue, initializing;
        static readonly Bitmap blank = new Bitmap(1, 1);

        protected ColumnView() { Columns = new GridColumnCollection(this); }

        public GridColumnCollection Columns { get; private set; }
        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();
        public ColumnViewOptionsSelection OptionsSelection { get; } = new ColumnViewOptionsSelection();
        public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();
        public ColumnViewOptionsCustomization OptionsCustomization { get; } = new ColumnViewOptionsCustomization();
        public ColumnViewOptionsDetail OptionsDetail { get; } = new ColumnViewOptionsDetail();

        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;

        IList List { get { return GridControl == null || GridControl.MainView != this ? null : GridControl.List; } }
        public int RowCount { get { return List == null ? 0 : List.Count; } }

        public List<GridColumn> VisibleColumns
        {
            get
            {
                List<GridColumn> l = new List<GridColumn>();
                foreach (GridColumn c in Columns) if (c.Visible) l.Add(c);
                l.Sort((a, b) => a.VisibleIndex != b.VisibleIndex ? a.VisibleIndex.CompareTo(b.VisibleIndex) : a.AbsoluteIndex.CompareTo(b.AbsoluteIndex));
                return l;
            }
        }

        public override void BeginInit() { initializing = true; }
        public override void EndInit() { initializing = false; LayoutChanged(); }

        public int FocusedRowHandle
        {
            get { return focusedRow; }
            set { if (value == InvalidRowHandle || (value >= 0 && value < RowCount)) SetFocusedRow(value, true); }
        }

        void SetFocusedRow(int handle, bool moveGrid)
        {
            int old = focusedRow;
            focusedRow = handle;
            if (moveGrid) MoveGridTo(handle);
            if (old != handle && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(handle));
        }

        void MoveGridTo(int handle)
        {
            DataGridView g = GridControl == null ? null : GridControl.Grid;
            if (g == null || handle < 0 || handle >= g.Rows.Count || g.Columns.Count == 0) return;
            try { g.CurrentCell = g.Rows[handle].Cells[0]; } catch (Exception) { }
        }

        internal object GetRow(int rowHandle) { return List != null && rowHandle >= 0 && rowHandle < List.Count ? List[rowHandle] : null; }
        public object GetFocusedRow() { return GetRow(focusedRow); }
        public object GetRowCellValue(int rowHandle, string fieldName) { return ListData.GetValue(GetRow(rowHandle), fieldName); }
        /// <summary>
        /// Row handles equal list indexes here because this stub never sorts, groups or filters
        /// rows; in DevExpress they differ once rows are sorted or grouped, and group rows have
        /// negative handles.
        /// </summary>
        public int GetDataSourceRowIndex(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount ? rowHandle : -1; }
        public int GetFocusedDataSourceRowIndex() { return GetDataSourceRowIndex(focusedRow); }
        public int GetRowHandle(int dataSourceIndex) { return dataSourceIndex >= 0 && dataSourceIndex < RowCount ? dataSourceIndex : InvalidRowHandle; }
        public int GetVisibleRowHandle(int visibleIndex) { return GetRowHandle(visibleIndex); }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName }, value); }

        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            object row = GetRow(rowHandle);
            if (row == null || column == null) return;
            settingValue = true;
            try { if (!ListData.SetValue(row, column.FieldName, value)) return; }
            finally { settingValue = false; }
            RefreshRow(rowHandle);
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        // The cell being edited in the grid is written to its row.
        public bool PostEditor()
        {
            DataGridView g = GridControl == null ? null : GridControl.Grid;
            return g == null || !g.IsCurrentCellDirty || g.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        public void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(focusedRow, column, value); }

        public void RefreshRow(int rowHandle)
        {
            if (GridControl != null && rowHandle >= 0 && rowHandle < GridControl.Grid.Rows.Count) GridControl.Grid.InvalidateRow(rowHandle);
            if (GridControl != null) GridControl.UpdateFooter();
        }

        public override void RefreshData()
        {
            if (GridControl == null) return;
            GridControl.Grid.Invalidate();
            GridControl.UpdateFooter();
        }

        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in ListData.GetProperties(List))
                if (p.PropertyType != typeof(IList) && !typeof(IBindingList).IsAssignableFrom(p.PropertyType)) Columns.AddField(p.Name);
        }

        internal void EnsureColumns()
        {
            if (Columns.Count == 0 && List != null) PopulateColumns();
        }

        // While the grid initializes its columns may still come; EndInit calls this again.
        internal void OnDataSourceChanged()
        {
            if (GridControl != null && GridControl.Initializing) return;
            EnsureColumns();
            LayoutChanged();
            SetFocusedRow(RowCount > 0 ? 0 : InvalidRowHandle, true);
        }

        internal void OnListReset(bool schema)
        {
            if (schema && Columns.Count == 0) { EnsureColumns(); if (Columns.Count > 0) LayoutChanged(); }
            int f = focusedRow;
            if (RowCount == 0) f = InvalidRowHandle;
            else if (f == InvalidRowHandle) f = 0;
            else if (f >= RowCount) f = RowCount - 1;
            SetFocusedRow(f, true);
            if (GridControl != null) GridControl.UpdateFooter();
        }

        internal void LayoutChanged()
        {
            GridControl gc = GridControl;
            if (gc == null || gc.MainView != this || gc.Initializing || initializing) return;
            DataGridView g = gc.Grid;
            rebuilding = true;
            try
            {
                g.DataSource = null;
                g.Columns.Clear();
                bool autoWidth = !(this is GridView) || ((GridView)this).OptionsView.ColumnAutoWidth;
                g.AutoSizeColumnsMode = autoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                g.ReadOnly = !OptionsBehavior.Editable || OptionsBehavior.ReadOnly;
                PropertyDescriptorCollection props = ListData.GetProperties(gc.List);
                foreach (GridColumn c in VisibleColumns) g.Columns.Add(CreateGridColumn(c, props.Find(c.FieldName, true)));
                g.DataSource = gc.List;
            }
            finally { rebuilding = false; }
            MoveGridTo(focusedRow);
            gc.UpdateFooter();
        }

        DataGridViewColumn CreateGridColumn(GridColumn c, PropertyDescriptor p)
        {
            DataGridViewColumn dc;
            if (c.ColumnEdit is RepositoryItemImageComboBox) dc = new DataGridViewImageColumn();
            else if (c.ColumnEdit is RepositoryItemCheckEdit || (p != null && (p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?)))) dc = new DataGridViewCheckBoxColumn();
            else dc = new DataGridViewTextBoxColumn();
            dc.DataPropertyName = c.FieldName;
            dc.Name = string.IsNullOrEmpty(c.Name) ? c.FieldName : c.Name;
            dc.HeaderText = c.OptionsColumn.ShowCaption ? c.GetCaption() : "";
            dc.Tag = c;
            dc.ReadOnly = c.OptionsColumn.ReadOnly || !c.OptionsColumn.AllowEdit;
            dc.MinimumWidth = Math.Max(2, c.MinWidth);
            if (c.Width > 0) { dc.Width = Math.Max(dc.MinimumWidth, c.Width); dc.FillWeight = Math.Max(1, c.Width); }
            return dc;
        }

        internal void FormatCell(DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex < 0 || GridControl == null) return;
            GridColumn c = GridControl.Grid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (c == null || e.Value is bool) return;
            RepositoryItemImageComboBox ic = c.ColumnEdit as RepositoryItemImageComboBox;
            if (ic != null)
            {
                XtraEditors.Controls.ImageComboBoxItem item = ic.Items.GetItem(e.Value);
                ImageCollection images = ic.SmallImages as ImageCollection;
                e.Value = (item != null && images != null ? images.Images[item.ImageIndex] : null) ?? blank;
            }
            else if (c.ColumnEdit != null && !(c.ColumnEdit is RepositoryItemCheckEdit)) e.Value = c.ColumnEdit.GetDisplayText(e.Value);
            else if (!c.DisplayFormat.IsEmpty) e.Value = c.DisplayFormat.GetDisplayText(e.Value);
            else return;
            e.FormattingApplied = true;
        }

        internal void OnGridCurrentChanged()
        {
            DataGridViewCell cell = GridControl.Grid.CurrentCell;
            if (!rebuilding && cell != null && cell.RowIndex >= 0) SetFocusedRow(cell.RowIndex, false);
        }

        internal void OnGridCellChanged(int row, int column)
        {
            if (rebuilding || settingValue || row < 0 || column < 0) return;
            GridColumn c = GridControl.Grid.Columns[column].Tag as GridColumn;
            CellValueChangedEventArgs e = new CellValueChangedEventArgs(row, c, GridControl.Grid[column, row].Value);
            // CellValueChanging fires here only after the grid has committed the edit, just before
            // CellValueChanged and with the same arguments, whereas DevExpress raises it while the
            // editor value is still changing.
            if (CellValueChanging != null) CellValueChanging(this, e);
            if (CellValueChanged != null) CellValueChanged(this, e);
            GridControl.UpdateFooter();
        }

        internal object CalcSummary(GridColumn c)
        {
            // Summary types other than Count, Sum, Average, Min and Max give null in this stub,
            // whereas DevExpress computes a custom summary through its CustomSummaryCalculate
            // event.
            SummaryItemType t = c.SummaryItem.SummaryType;
            if (t == SummaryItemType.Count) return RowCount;
            decimal sum = 0; int n = 0; object min = null, max = null;
            for (int i = 0; i < RowCount; i++)
            {
                object v = GetRowCellValue(i, c.FieldName);
                if (v == null || v is DBNull) continue;
                IComparable cv = v as IComparable;
                if (cv != null && (min == null || cv.CompareTo(min) < 0)) min = v;
                if (cv != null && (max == null || cv.CompareTo(max) > 0)) max = v;
                decimal? d = ListData.ToDecimal(v);
                if (d.HasValue) { sum += d.Value; n++; }
            }
            switch (t)
            {
                case SummaryItemType.Sum: return sum;
                case SummaryItemType.Average: return n == 0 ? 0m : sum / n;
                case SummaryItemType.Min: return min;
                case SummaryItemType.Max: return max;
                default: return null;
            }
        }

        internal List<object[]> GetPrintRows()
        {
            List<GridColumn> cols = VisibleColumns;
            List<object[]> rows = new List<object[]>();
            rows.Add(cols.ConvertAll(c => (object)c.GetCaption()).ToArray());
            for (int i = 0; i < RowCount; i++)
                rows.Add(cols.ConvertAll(c => c.GetExportValue(GetRowCellValue(i, c.FieldName))).ToArray());
            return rows;
        }

        /// <summary>
        /// Only each column's name, field name, visibility, visible index and width are saved, and
        /// options is ignored; DevExpress also saves sorting, grouping, filters and more, as the
        /// options allow.
        /// </summary>
        public override void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) });
            w.WriteStartElement("View");
            foreach (GridColumn c in Columns)
            {
                w.WriteStartElement("Column");
                w.WriteAttributeString("Name", c.Name);
                w.WriteAttributeString("FieldName", c.FieldName);
                w.WriteAttributeString("Visible", c.Visible ? "1" : "0");
                w.WriteAttributeString("VisibleIndex", c.VisibleIndex.ToString());
                w.WriteAttributeString("Width", c.Width.ToString());
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.Flush();
        }

        /// <summary>
        /// options is ignored here as well, and only the visibility, visible index and width of
        /// matching columns change; entries that match no column are skipped.
        /// </summary>
        public override void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Column"))
            {
                GridColumn c = Columns.ColumnByName(e.GetAttribute("Name")) ?? Columns[e.GetAttribute("FieldName")];
                if (c == null) continue;
                c.SetLayout(e.GetAttribute("Visible") == "1", int.Parse(e.GetAttribute("VisibleIndex")), int.Parse(e.GetAttribute("Width")));
            }
            LayoutChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    using DevExpress.XtraGrid.Views.Base;

    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }
    public enum GridMenuType { User, Summary, Column, Group, Row, AutoFilter }

    /// <summary>
    /// Of these options only ShowFooter and ColumnAutoWidth change the grid in this stub; the group
    /// panel, auto filter row, row auto height, group footers and best-fit row limit have no
    /// effect, unlike DevExpress.
    /// </summary>
    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowFooter { get; set; }
        public bool ColumnAutoWidth { get; set; } = true;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public int BestFitMaxRowCount { get; set; } = -1;
    }

    public class GridViewAppearances
    {
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
    }

    public class GridViewMenu : DXPopupMenu
    {
        public GridViewMenu(GridView view) { View = view; }
        public GridView View { get; private set; }
    }

    public class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, Point point, GridHitInfo hitInfo) { MenuType = menuType; Menu = menu; Point = point; HitInfo = hitInfo; Allow = true; }
        public GridMenuType MenuType { get; private set; }
        public GridViewMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class GridView : ColumnView
    {
        public GridView() { }

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        /// <summary>
        /// FocusRectStyle, FixedLineWidth and Appearance are stored but nothing is drawn with them
        /// in this stub.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public int FixedLineWidth { get; set; }
        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public GridHitInfo CalcHitInfo(Point pt)
        {
            GridHitInfo info = new GridHitInfo();
            if (GridControl == null) return info;
            DataGridView g = GridControl.Grid;
            DataGridView.HitTestInfo h = g.HitTest(pt.X - g.Left, pt.Y - g.Top);
            info.RowHandle = h.RowIndex >= 0 ? h.RowIndex : InvalidRowHandle;
            info.InRow = h.RowIndex >= 0 && (h.Type == DataGridViewHitTestType.Cell || h.Type == DataGridViewHitTestType.RowHeader);
            info.InColumn = h.Type == DataGridViewHitTestType.ColumnHeader;
            info.Column = h.ColumnIndex >= 0 ? g.Columns[h.ColumnIndex].Tag as GridColumn : null;
            return info;
        }

        internal void OnRightClick(Point pt)
        {
            GridHitInfo info = CalcHitInfo(pt);
            if (info.InRow) FocusedRowHandle = info.RowHandle;
            // The menu passed to handlers starts empty and is shown only if a handler adds items,
            // whereas DevExpress fills column header menus with its own sort and layout items
            // first.
            PopupMenuShowingEventArgs e = new PopupMenuShowingEventArgs(info.InRow ? GridMenuType.Row : info.InColumn ? GridMenuType.Column : GridMenuType.User, new GridViewMenu(this), pt, info);
            if (PopupMenuShowing != null) PopupMenuShowing(this, e);
            if (e.Allow && e.Menu.Items.Count > 0) e.Menu.ShowPopup(GridControl, pt);
        }

        /// <summary>
        /// useRowsLimit and OptionsView.BestFitMaxRowCount are ignored; widths come from the cells
        /// currently displayed, and nothing happens while ColumnAutoWidth is on.
        /// </summary>
        public void BestFitColumns(bool useRowsLimit)
        {
            if (GridControl == null || OptionsView.ColumnAutoWidth) return;
            GridControl.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
            foreach (DataGridViewColumn dc in GridControl.Grid.Columns) if (dc.Tag is GridColumn) ((GridColumn)dc.Tag).Width = dc.Width;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        public bool InRow { get; internal set; }
        public bool InColumn { get; internal set; }
        public int RowHandle { get; internal set; } = int.MinValue;
        public GridColumn Column { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Extensions
{
    using DevExpress.XtraGrid.Views.Base;

    public static class ColumnViewExtensions
    {
        // Columns for every public property of the row type, in its order.
        public static void PopulateColumns(this ColumnView view, Type rowType)
        {
            view.Columns.Clear();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(rowType)) view.Columns.AddField(p.Name);
        }
    }
}
