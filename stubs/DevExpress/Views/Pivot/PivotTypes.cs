// Stand-in for DevExpress XtraPivotGrid enums, options, fields, format conditions, event arguments and the OLAP metadata reader
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.PivotGrid.Internal;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;
using DevExpress.XtraPrinting;
using Microsoft.AnalysisServices.AdomdClient;

namespace DevExpress.Data.PivotGrid
{
    // The value of a cell whose calculation failed.
    public class PivotErrorValue
    {
        public PivotErrorValue(string message) { Message = message; }
        public string Message { get; private set; }
        public override string ToString() { return Message; }
    }
}

namespace DevExpress.PivotGrid.Internal
{
    public class OLAPException : Exception
    {
        public OLAPException(string message) : base(message) { }
    }
}

namespace DevExpress.DataAccess.ConnectionParameters
{
    public static class OLAP
    {
        public static Assembly AdomdClientAssembly { get; set; }
    }
}

namespace DevExpress.XtraPivotGrid.Data
{
    public class PivotFieldValueItem
    {
        public string DisplayText { get; internal set; } = "";
        public object Value { get; internal set; }
    }

    public class PivotFieldValueItemInfo
    {
        public PivotFieldValueItem Item { get; } = new PivotFieldValueItem();
    }

    public class PivotCellItemInfo
    {
        public PivotGridField DataField { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public int RowIndex { get; internal set; }
    }
}

namespace DevExpress.XtraPivotGrid.ViewInfo
{
    public class PivotCustomDrawCellThreadSafeEventArgs
    {
        public int ColumnIndex { get; internal set; }
        public int RowIndex { get; internal set; }
        public PivotGridField DataField { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class PivotCustomDrawFieldValueThreadSafeEventArgs
    {
        public PivotArea Area { get; internal set; }
        public int MinIndex { get; internal set; }
        public int MaxIndex { get; internal set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
}

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
    public enum PivotSortMode { Default, Value, DisplayText, Key, ID, None, Custom }
    public enum PivotKPIType { None, Value, Goal, Status, Trend, Weight }
    public enum PivotGridScrolling { CellsArea, Control }
    public enum PivotGroupFilterMode { Tree, List }
    public enum PivotRowTotalsLocation { Near, Far, Tree }
    public enum PivotChartDataProvideMode { ProvideLastLevelData, UseCustomSettings }
    public enum PivotGridValueType { Value, Total, GrandTotal, CustomTotal }
    public enum PivotGridMenuType { Header, HeaderArea, FieldValue, Cell, HeaderSummaries }
    public enum OLAPDataProvider { Default, Adomd, OleDb, Xmla }
    public enum AdomdVersion { Version9, Version10, Version11, Version12, Version13 }
    public enum PivotExportArea { Headers, Row, Column, Data }

    public class PivotGridOptionsData { public DefaultBoolean AutoExpandGroups { get; set; } }
    public class PivotGridOptionsBehavior { public bool UseAsyncMode { get; set; } public PivotGridScrolling HorizontalScrolling { get; set; } }
    public class PivotGridOptionsFilterPopup { public PivotGroupFilterMode GroupFilterMode { get; set; } public bool ShowOnlyAvailableItems { get; set; } }
    public class PivotGridOptionsDataField { public int RowHeaderWidth { get; set; } = 100; }
    public class PivotGridOptionsLayout : OptionsLayoutBase { public bool AddNewGroups { get; set; } public bool StoreAllOptions { get; set; } }

    public class PivotGridOptionsCustomization
    {
        public CustomizationFormStyle CustomizationFormStyle { get; set; }
        public bool AllowFilter { get; set; } = true;
        public bool AllowFilterInCustomizationForm { get; set; }
        public bool AllowSortInCustomizationForm { get; set; }
        /// <summary>
        /// Both calls do nothing in this stub, unlike DevExpress options, where BeginUpdate holds
        /// back change notifications until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class PivotGridOptionsChartDataSource
    {
        public int UpdateDelay { get; set; } = 300;
        public PivotChartDataProvideMode DataProvideMode { get; set; }
        public int MaxAllowedPointCountInSeries { get; set; }
        public int MaxAllowedSeriesCount { get; set; }
        public bool ProvideColumnGrandTotals { get; set; }
        public bool ProvideColumnTotals { get; set; }
        public bool ProvideRowGrandTotals { get; set; }
        public bool ProvideRowTotals { get; set; }
        public bool SelectionOnly { get; set; } = true;
        public bool ProvideDataByColumns { get; set; } = true;
    }

    public class PivotGridOptionsView
    {
        public PivotRowTotalsLocation RowTotalsLocation { get; set; } = PivotRowTotalsLocation.Far;
        public bool ShowDataHeaders { get; set; } = true;
        public bool ShowFilterHeaders { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowRowHeaders { get; set; } = true;
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
        public int RowTreeOffset { get; set; }
        public int RowTreeWidth { get; set; }
        public bool ShowCustomTotalsForSingleValues { get; set; }
    }

    public class PivotGridOptionsPrint
    {
        public DefaultBoolean PrintColumnHeaders { get; set; }
        public DefaultBoolean PrintDataHeaders { get; set; }
        public DefaultBoolean PrintFilterHeaders { get; set; }
        public DefaultBoolean PrintRowHeaders { get; set; }
    }

    public class PivotGridAppearances
    {
        public AppearanceObject Cell { get; } = new AppearanceObject();
    }

    public class PivotGridFieldFilterValues
    {
        public List<object> Values { get; } = new List<object>();
        public bool HasFilter { get { return Values.Count > 0; } }
        public void Clear() { Values.Clear(); }
    }

    public class PivotGridField
    {
        PivotArea area = PivotArea.FilterArea;
        bool visible = true;
        int topValueCount;
        bool topValueShowOthers;

        public PivotGridField() { }
        public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; this.area = area; }

        public PivotGridControl PivotGrid { get; internal set; }
        public string Name { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public string DisplayFolder { get; set; } = "";
        public int AreaIndex { get; set; }
        public FormatInfo CellFormat { get; } = new FormatInfo();
        public DefaultBoolean UseNativeFormat { get; set; }
        public PivotGridFieldFilterValues FilterValues { get; } = new PivotGridFieldFilterValues();
        public int TopValueCount { get { return topValueCount; } set { topValueCount = value; if (PivotGrid != null) PivotGrid.LayoutChanged(); } }
        public bool TopValueShowOthers { get { return topValueShowOthers; } set { topValueShowOthers = value; if (PivotGrid != null) PivotGrid.LayoutChanged(); } }
        public PivotSortMode SortMode { get; set; }
        public PivotKPIType KPIType { get; set; }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; } = "";
        internal Type DataType { get; set; }

        public Type ActualDataType { get { return DataType ?? typeof(object); } }
        public string OLAPDrillDownColumnName { get { return FieldName; } }
        public bool IsUnbound() { return UnboundType != UnboundColumnType.Bound; }
        public object[] GetUniqueValues() { return PivotGrid == null ? new object[0] : PivotGrid.GetUniqueValues(this); }
        public string GetCaption() { return Caption.Length > 0 ? Caption : FieldName; }

        public PivotArea Area
        {
            get { return area; }
            set { if (area == value) return; area = value; if (PivotGrid != null) PivotGrid.OnFieldChanged(this, true); }
        }

        public bool Visible
        {
            get { return visible; }
            set { if (visible == value) return; visible = value; if (PivotGrid != null) PivotGrid.OnFieldChanged(this, false); }
        }

        internal string GetDisplayText(object value)
        {
            return value is DevExpress.Data.PivotGrid.PivotErrorValue ? value.ToString() : CellFormat.GetDisplayText(value);
        }
    }

    public class PivotGridFieldCollection : IEnumerable<PivotGridField>
    {
        readonly List<PivotGridField> list = new List<PivotGridField>();
        readonly PivotGridControl owner;
        internal PivotGridFieldCollection(PivotGridControl owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public PivotGridField this[int index] { get { return list[index]; } }
        public PivotGridField this[string fieldName] { get { return list.Find(f => f.FieldName == fieldName) ?? list.Find(f => f.Name == fieldName); } }
        public void Add(PivotGridField field) { field.PivotGrid = owner; list.Add(field); owner.LayoutChanged(); }
        public void Remove(PivotGridField field) { if (field != null && list.Remove(field)) owner.LayoutChanged(); }
        public void Clear() { list.Clear(); owner.LayoutChanged(); }
        public IEnumerator<PivotGridField> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class PivotGridStyleFormatCondition
    {
        public PivotGridControl PivotGrid { get; internal set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public PivotGridField Field { get; set; }
        public AppearanceObjectEx Appearance { get; } = new AppearanceObjectEx();

        internal bool Matches(object value)
        {
            decimal? x = ListData.ToDecimal(value), a = ListData.ToDecimal(Value1), b = ListData.ToDecimal(Value2);
            if (!x.HasValue || !a.HasValue) return false;
            switch (Condition)
            {
                case FormatConditionEnum.Equal: return x == a;
                case FormatConditionEnum.NotEqual: return x != a;
                case FormatConditionEnum.Less: return x < a;
                case FormatConditionEnum.LessOrEqual: return x <= a;
                case FormatConditionEnum.Greater: return x > a;
                case FormatConditionEnum.GreaterOrEqual: return x >= a;
                case FormatConditionEnum.Between: return b.HasValue && x > a && x < b;
                case FormatConditionEnum.NotBetween: return b.HasValue && (x <= a || x >= b);
                default: return false;
            }
        }
    }

    public class PivotGridFormatConditionCollection : CollectionBase
    {
        readonly PivotGridControl owner;
        internal PivotGridFormatConditionCollection(PivotGridControl owner) { this.owner = owner; }
        public PivotGridStyleFormatCondition this[int index] { get { return (PivotGridStyleFormatCondition)List[index]; } }
        public int Add(PivotGridStyleFormatCondition condition) { condition.PivotGrid = owner; int i = List.Add(condition); owner.Invalidate(true); return i; }
        public void Remove(PivotGridStyleFormatCondition condition) { List.Remove(condition); owner.Invalidate(true); }
        public int IndexOf(PivotGridStyleFormatCondition condition) { return List.IndexOf(condition); }
    }

    public class CustomizationFormShowingEventArgs : EventArgs
    {
        public CustomizationFormShowingEventArgs(CustomizationForm form, Control parent) { CustomizationForm = form; ParentControl = parent; }
        public CustomizationForm CustomizationForm { get; private set; }
        public Control ParentControl { get; set; }
        public bool Cancel { get; set; }
    }
    public delegate void CustomizationFormShowingEventHandler(object sender, CustomizationFormShowingEventArgs e);

    public class PivotCellEventArgs : EventArgs
    {
        readonly DataRowView row;
        readonly List<DataRow> sources;
        internal PivotCellEventArgs(PivotGridField dataField, int columnIndex, int rowIndex, DataRowView row, List<DataRow> sources) { DataField = dataField; ColumnIndex = columnIndex; RowIndex = rowIndex; this.row = row; this.sources = sources; }
        public PivotGridField DataField { get; private set; }
        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
        public object Value { get { return row == null || DataField == null ? null : ListData.GetValue(row, DataField.FieldName); } }

        // The cell's source rows, with a column for each name asked for that a field has; a calculated member has none.
        public PivotDrillDownDataSource CreateDrillDownDataSource(List<string> columns)
        {
            DataColumn measure = sources[0].Table.Columns[DataField.FieldName];
            if (measure != null && measure.ExtendedProperties.ContainsKey("Expression"))
                throw new OLAPException("Drillthrough is not possible for the calculated member " + DataField.FieldName + ".");
            DataTable t = new DataTable("DrillDown");
            PivotGridControl pivot = DataField == null ? null : DataField.PivotGrid;
            List<PivotGridField> fields = new List<PivotGridField>();
            foreach (string name in columns)
            {
                PivotGridField f = null;
                if (pivot != null) foreach (PivotGridField pf in pivot.Fields) if (pf.OLAPDrillDownColumnName == name) f = pf;
                if (f == null || t.Columns.Contains(name)) continue;
                t.Columns.Add(name, f.ActualDataType);
                fields.Add(f);
            }
            foreach (DataRow r in sources) t.Rows.Add(fields.ConvertAll(f => r[f.FieldName]).ToArray());
            return new PivotDrillDownDataSource(t);
        }
    }
    public delegate void PivotCellEventHandler(object sender, PivotCellEventArgs e);

    public class PivotDrillDownDataSource : IListSource
    {
        readonly DataTable table;
        internal PivotDrillDownDataSource(DataTable table) { this.table = table; }
        public int RowCount { get { return table.Rows.Count; } }
        public bool ContainsListCollection { get { return false; } }
        public IList GetList() { return table.DefaultView; }
    }

    public class PivotCustomDrawCellEventArgs : EventArgs
    {
        internal PivotCustomDrawCellEventArgs(PivotCustomDrawCellThreadSafeEventArgs args) { ThreadSafeArgs = args; }
        public PivotCustomDrawCellThreadSafeEventArgs ThreadSafeArgs { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void PivotCustomDrawCellEventHandler(object sender, PivotCustomDrawCellEventArgs e);

    public class PivotCustomDrawFieldValueEventArgs : EventArgs
    {
        internal PivotCustomDrawFieldValueEventArgs(PivotCustomDrawFieldValueThreadSafeEventArgs args) { ThreadSafeArgs = args; }
        public PivotCustomDrawFieldValueThreadSafeEventArgs ThreadSafeArgs { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void PivotCustomDrawFieldValueEventHandler(object sender, PivotCustomDrawFieldValueEventArgs e);

    public class PivotFieldEventArgs : EventArgs
    {
        public PivotFieldEventArgs(PivotGridField field) { Field = field; }
        public PivotGridField Field { get; private set; }
    }
    public delegate void PivotFieldEventHandler(object sender, PivotFieldEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(PivotGridMenuType menuType, PivotGridField field, DXPopupMenu menu, Point point) { MenuType = menuType; Field = field; Menu = menu; Point = point; Allow = true; }
        public PivotGridMenuType MenuType { get; private set; }
        public PivotGridField Field { get; private set; }
        public DXPopupMenu Menu { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class PivotCellDisplayTextEventArgs : EventArgs
    {
        internal PivotCellDisplayTextEventArgs(PivotGridField dataField, object value, string text) { DataField = dataField; Value = value; DisplayText = text; }
        public PivotGridField DataField { get; private set; }
        public object Value { get; private set; }
        /// <summary>
        /// This stub always gives Value, so a handler never sees a total, grand total or custom
        /// total cell; in DevExpress this property reports the value type of the cell's column.
        /// </summary>
        public PivotGridValueType ColumnValueType { get { return PivotGridValueType.Value; } }
        public string DisplayText { get; set; }
    }
    public delegate void PivotCellDisplayTextEventHandler(object sender, PivotCellDisplayTextEventArgs e);

    public class PivotQueryExceptionEventArgs : EventArgs
    {
        public PivotQueryExceptionEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void PivotQueryExceptionEventHandler(object sender, PivotQueryExceptionEventArgs e);

    public class PivotOlapQueryDataEventArgs : EventArgs
    {
        public PivotOlapQueryDataEventArgs(string query) { Query = query; }
        public string Query { get; private set; }
    }

    public class ExportBrick
    {
        public string TextValueFormatString { get; set; } = "";
    }

    public class CustomExportCellEventArgs : EventArgs
    {
        internal CustomExportCellEventArgs(PivotGridField dataField, object value) { DataField = dataField; Value = value; }
        public PivotGridField DataField { get; private set; }
        public object Value { get; private set; }
        public ExportBrick Brick { get; } = new ExportBrick();
    }

    public class XlFormattingObject
    {
        public string FormatString { get; set; } = "";
    }

    public class CustomizePivotCellEventArgs
    {
        internal CustomizePivotCellEventArgs(PivotExportArea area, object value, string displayText, PivotGridField dataField)
        {
            ExportArea = area;
            Value = value;
            ValueItemInfo.Item.DisplayText = displayText;
            ValueItemInfo.Item.Value = value;
            CellItemInfo.DataField = dataField;
        }
        public PivotExportArea ExportArea { get; private set; }
        public object Value { get; set; }
        public PivotFieldValueItemInfo ValueItemInfo { get; } = new PivotFieldValueItemInfo();
        public PivotCellItemInfo CellItemInfo { get; } = new PivotCellItemInfo();
        public XlFormattingObject Formatting { get; } = new XlFormattingObject();
        public bool Handled { get; set; }
    }
    public delegate void CustomizePivotCellEventHandler(CustomizePivotCellEventArgs e);

    public class PivotXlsxExportOptions : XlsxExportOptionsEx
    {
        public event CustomizePivotCellEventHandler CustomizeCell;
        internal void RaiseCustomizeCell(CustomizePivotCellEventArgs e) { if (CustomizeCell != null) CustomizeCell(e); }
    }

    // Catalogs and cubes of a local cube file, read through the ADOMD stand-in's cube file.
    public class AdomdMetaGetter : IDisposable
    {
        CubeFile file;
        public string ConnectionString { get; set; } = "";

        public bool Connected
        {
            get { if (file == null) file = Open(ConnectionString); return file != null; }
            set { if (!value) file = null; else if (file == null) file = Open(ConnectionString); }
        }

        internal static string Part(string connectionString, string key)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder();
            try { b.ConnectionString = connectionString; } catch (ArgumentException) { return null; }
            object v;
            return b.TryGetValue(key, out v) ? Convert.ToString(v).Trim() : null;
        }

        internal static CubeFile Open(string connectionString)
        {
            string path = Part(connectionString, "Data Source");
            try { return string.IsNullOrEmpty(path) ? null : CubeFile.Load(path); }
            catch (Exception) { return null; }
        }

        /// <summary>
        /// This stub gives at most one catalog, the one named in the loaded cube file, whereas
        /// DevExpress lists the catalogs reported by the OLAP server behind the connection string.
        /// </summary>
        public List<string> GetCatalogs() { List<string> l = new List<string>(); if (Connected) l.Add(file.Catalog); return l; }

        public List<string> GetCubes(string catalog)
        {
            List<string> l = new List<string>();
            if (Connected && file.Catalog == catalog) foreach (CubeFile.Cube c in file.Cubes) l.Add(c.Name);
            return l;
        }

        /// <summary>
        /// This stub ignores the version and reports every version as available, because an
        /// assembly from typeof is never null; DevExpress checks whether that ADOMD client version
        /// is present.
        /// </summary>
        public static bool GetIsProviderAvailable(AdomdVersion version) { return typeof(AdomdConnection).Assembly != null; }
        /// <summary>
        /// This stub also ignores the version and gives the assembly that holds AdomdConnection,
        /// whichever version is asked for.
        /// </summary>
        public static Assembly LoadAdomdAssembly(AdomdVersion version) { return typeof(AdomdConnection).Assembly; }
        public void Dispose() { file = null; }
    }

    // A plain dialog asking for an OLAP connection string.
    public class OLAPConnectionDesigner : Form
    {
        readonly TextBox text = new TextBox { Left = 10, Top = 10, Width = 460 };

        public OLAPConnectionDesigner()
        {
            Text = "Połączenie OLAP";
            Width = 500;
            Height = 120;
            StartPosition = FormStartPosition.CenterParent;
            Button ok = new Button { Text = "OK", Left = 310, Top = 40, DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Anuluj", Left = 395, Top = 40, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { text, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string ConnectionString { get { return text.Text; } set { text.Text = value; } }
    }
}

namespace DevExpress.XtraPivotGrid.Customization
{
    public enum CustomizationFormStyle { Simple, Excel2007 }

    // The pivot's fields with their areas; the area of the chosen field can be changed.
    public class CustomizationForm : UserControl
    {
        readonly PivotGridControl pivot;
        readonly ListBox fields = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, FormattingEnabled = true };
        readonly ComboBox area = new ComboBox { Dock = DockStyle.Bottom, DropDownStyle = ComboBoxStyle.DropDownList };
        static readonly string[] areas = { "Wiersze", "Kolumny", "Filtry", "Dane", "Ukryte" };
        bool filling;

        public CustomizationForm(PivotGridControl pivot)
        {
            this.pivot = pivot;
            area.Items.AddRange(areas);
            Controls.Add(fields);
            Controls.Add(area);
            fields.SelectedIndexChanged += (s, e) => { filling = true; PivotGridField f = fields.SelectedItem as PivotGridField; area.SelectedIndex = f == null ? -1 : f.Visible ? (int)f.Area : 4; filling = false; };
            area.SelectedIndexChanged += (s, e) =>
            {
                PivotGridField f = fields.SelectedItem as PivotGridField;
                if (filling || f == null || area.SelectedIndex < 0) return;
                pivot.BeginUpdate();
                if (area.SelectedIndex < 4) { f.Area = (PivotArea)area.SelectedIndex; f.AreaIndex = pivot.GetFieldsByArea(f.Area).Count; }
                f.Visible = area.SelectedIndex < 4;
                pivot.EndUpdate();
            };
            fields.Format += (s, e) => { PivotGridField f = (PivotGridField)e.ListItem; e.Value = f.GetCaption() + " (" + (f.Visible ? areas[(int)f.Area] : areas[4]) + ")"; };
            RefreshFields();
        }

        internal void RefreshFields()
        {
            object selected = fields.SelectedItem;
            fields.BeginUpdate();
            fields.Items.Clear();
            foreach (PivotGridField f in pivot.Fields) fields.Items.Add(f);
            fields.EndUpdate();
            if (selected != null && fields.Items.Contains(selected)) fields.SelectedItem = selected;
        }
    }
}
