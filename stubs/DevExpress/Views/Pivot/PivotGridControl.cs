// Stand-in for DevExpress XtraPivotGrid (PivotGridControl): fields and areas kept and read back; the rows of its data source (a table, or a local cube file through OLAPConnectionString)
// summarized in a hosted DataGridView, a row for each combination of the row and column fields' values, one column a shown field
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.PivotGrid;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.ViewInfo;
using DevExpress.XtraPrinting;
using Microsoft.AnalysisServices.AdomdClient;

namespace DevExpress.XtraPivotGrid
{
    // Cells are those of the data columns: X counts data columns only, Y counts rows.
    public class PivotGridCells
    {
        readonly DataGridView grid;
        readonly PivotGridControl pivot;
        internal PivotGridCells(PivotGridControl pivot, DataGridView grid) { this.pivot = pivot; this.grid = grid; MultiSelection = new PivotGridSelection(this); }
        public PivotGridSelection MultiSelection { get; private set; }
        public Point FocusedCell { get { DataGridViewCell c = grid.CurrentCell; return c == null ? Point.Empty : new Point(pivot.DataColumns().IndexOf(c.ColumnIndex), c.RowIndex); } }
        public void CopySelectionToClipboard() { DataObject o = grid.GetClipboardContent(); if (o != null) Clipboard.SetDataObject(o); }

        internal List<Point> Selected()
        {
            List<int> data = pivot.DataColumns();
            List<Point> l = new List<Point>();
            foreach (DataGridViewCell c in grid.SelectedCells) if (data.Contains(c.ColumnIndex)) l.Add(new Point(data.IndexOf(c.ColumnIndex), c.RowIndex));
            return l;
        }
    }

    public class PivotGridSelection
    {
        readonly PivotGridCells cells;
        internal PivotGridSelection(PivotGridCells cells) { this.cells = cells; }
        public List<Point> SelectedCells { get { return cells.Selected(); } }
    }

    public class PivotGridControl : UserControl, ISupportInitialize, IPrintable
    {
        /// <summary>
        /// This stub shows the pivot as a flat DataGridView, with one column for each shown field
        /// and one row for each combination of row-field and column-field values. DevExpress
        /// instead spreads column-field values across header columns and adds total rows and
        /// columns, which this stub never does.
        /// </summary>
        readonly DataGridView grid = new DataGridView();
        object dataSource;
        string olapConnectionString = "";
        DataTable table;
        DataTable shown;
        List<int> dataColumns = new List<int>();
        readonly Dictionary<DataRow, List<DataRow>> sources = new Dictionary<DataRow, List<DataRow>>();
        int updating;
        CustomizationForm customization;

        public PivotGridControl()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AutoGenerateColumns = false;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.BackgroundColor = SystemColors.Window;
            grid.DataError += (s, e) => e.ThrowException = false;
            grid.CellFormatting += OnCellFormatting;
            grid.SelectionChanged += (s, e) => { if (CellSelectionChanged != null) CellSelectionChanged(this, EventArgs.Empty); };
            grid.CellDoubleClick += (s, e) =>
            {
                int x = DataColumns().IndexOf(e.ColumnIndex);
                DataRowView r = RowAt(e.RowIndex);
                if (r != null && x >= 0 && CellDoubleClick != null) CellDoubleClick(this, new PivotCellEventArgs(FieldAt(e.ColumnIndex), x, e.RowIndex, r, sources[r.Row]));
            };
            grid.MouseUp += OnGridMouseUp;
            Controls.Add(grid);
            Fields = new PivotGridFieldCollection(this);
            FormatConditions = new PivotGridFormatConditionCollection(this);
            Cells = new PivotGridCells(this, grid);
        }

        public PivotGridFieldCollection Fields { get; private set; }
        public PivotGridFormatConditionCollection FormatConditions { get; private set; }
        public PivotGridCells Cells { get; private set; }
        public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
        public PivotGridOptionsData OptionsData { get; } = new PivotGridOptionsData();
        public PivotGridOptionsCustomization OptionsCustomization { get; } = new PivotGridOptionsCustomization();
        public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
        public PivotGridOptionsChartDataSource OptionsChartDataSource { get; } = new PivotGridOptionsChartDataSource();
        public PivotGridOptionsFilterPopup OptionsFilterPopup { get; } = new PivotGridOptionsFilterPopup();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public PivotGridOptionsDataField OptionsDataField { get; } = new PivotGridOptionsDataField();
        public PivotGridOptionsLayout OptionsLayout { get; } = new PivotGridOptionsLayout();
        public PivotGridOptionsPrint OptionsPrint { get; } = new PivotGridOptionsPrint();
        public OLAPDataProvider OLAPDataProvider { get; set; }

        public event CustomizationFormShowingEventHandler ShowingCustomizationForm;
        public event EventHandler<CustomExportCellEventArgs> CustomExportCell;
        public event PivotQueryExceptionEventHandler QueryException;
        public event EventHandler<PivotOlapQueryDataEventArgs> OLAPQueryData;
        /// <summary>
        /// This stub never raises OLAPQueryTimeout, while DevExpress raises it when an OLAP query
        /// runs past its timeout.
        /// </summary>
        public event EventHandler OLAPQueryTimeout;
        public event PivotCellEventHandler CellDoubleClick;
        public event PivotCustomDrawCellEventHandler CustomDrawCell;
        public event PivotCustomDrawFieldValueEventHandler CustomDrawFieldValue;
        public event PivotFieldEventHandler FieldVisibleChanged;
        public event PivotFieldEventHandler FieldAreaChanged;
        public event EventHandler CellSelectionChanged;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event PivotCellDisplayTextEventHandler CustomCellDisplayText;
        internal event EventHandler RowsChanged;

        public object DataSource
        {
            get { return dataSource; }
            set { dataSource = value; table = ToTable(value); LayoutChanged(); }
        }

        static DataTable ToTable(object source)
        {
            if (source == null || source is DataTable) return (DataTable)source;
            if (source is DataView) return ((DataView)source).Table;
            IList list = ListData.GetList(source, null);
            DataTable t = new DataTable();
            PropertyDescriptorCollection props = ListData.GetProperties(list);
            foreach (PropertyDescriptor p in props) t.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            if (list != null) foreach (object row in list) t.Rows.Add(t.Columns.All().ConvertAll(c => ListData.GetValue(row, c.ColumnName) ?? DBNull.Value).ToArray());
            return t;
        }

        // The cube's rows from the local cube file named by Data Source: "[dimension].[attribute]" and "[Measures].[measure]" columns.
        public string OLAPConnectionString
        {
            get { return olapConnectionString; }
            set
            {
                olapConnectionString = value ?? "";
                table = null;
                if (olapConnectionString.Length > 0)
                {
                    try
                    {
                        // This stub reads every row of a local cube file into an in-memory table
                        // and summarizes that table itself. DevExpress instead sends queries
                        // through the OLAP provider as the layout needs them.
                        CubeFile file = AdomdMetaGetter.Open(olapConnectionString);
                        if (file == null) throw new AdomdException("Nie można otworzyć pliku kostki: " + AdomdMetaGetter.Part(olapConnectionString, "Data Source"));
                        string name = AdomdMetaGetter.Part(olapConnectionString, "Cube Name");
                        CubeFile.Cube cube = file.Cubes.Find(c => c.Name == name) ?? (file.Cubes.Count > 0 ? file.Cubes[0] : null);
                        if (cube == null) throw new AdomdException("Plik kostki nie ma kostki " + name);
                        DataTable t = new DataTable(cube.Name);
                        foreach (CubeFile.Field f in cube.Fields)
                        {
                            DataColumn c = t.Columns.Add("[" + (f.Dimension ?? "Measures") + "].[" + f.Name + "]", f.Type ?? typeof(string));
                            c.Caption = f.Name;
                            c.ExtendedProperties["Folder"] = f.Dimension ?? "Miary";
                            if (f.Aggregate != null) c.ExtendedProperties["Aggregate"] = f.Aggregate;
                            if (f.Expression != null) c.ExtendedProperties["Expression"] = f.Expression;
                        }
                        foreach (object[] r in cube.Rows) t.Rows.Add(Array.ConvertAll(r, v => v ?? DBNull.Value));
                        table = t;
                        if (OLAPQueryData != null) OLAPQueryData(this, new PivotOlapQueryDataEventArgs(cube.Name));
                    }
                    catch (Exception ex)
                    {
                        if (QueryException != null) QueryException(this, new PivotQueryExceptionEventArgs(ex));
                    }
                }
                LayoutChanged();
            }
        }

        public void BeginInit() { updating++; }
        public void EndInit() { EndUpdate(); }
        public void BeginUpdate() { updating++; }
        public void EndUpdate() { if (updating > 0) updating--; LayoutChanged(); }

        public void RetrieveFields() { RetrieveFields(PivotArea.FilterArea, true); }

        public void RetrieveFields(PivotArea area, bool visible)
        {
            BeginUpdate();
            Fields.Clear();
            int i = 0;
            if (table != null)
                foreach (DataColumn c in table.Columns)
                {
                    bool olap = c.ExtendedProperties.ContainsKey("Folder");
                    PivotGridField f = new PivotGridField(c.ColumnName, area) { Caption = c.Caption, Name = ListData.NameFrom("field", olap ? c.Caption : c.ColumnName), AreaIndex = i++, DataType = c.DataType, DisplayFolder = olap ? (string)c.ExtendedProperties["Folder"] : "" };
                    f.Visible = visible;
                    Fields.Add(f);
                }
            EndUpdate();
        }

        public List<PivotGridField> GetFieldsByArea(PivotArea area)
        {
            List<PivotGridField> l = new List<PivotGridField>();
            foreach (PivotGridField f in Fields) if (f.Visible && f.Area == area) l.Add(f);
            l.Sort((a, b) => a.AreaIndex.CompareTo(b.AreaIndex));
            return l;
        }

        public PivotGridField GetFieldByArea(PivotArea area, int areaIndex)
        {
            List<PivotGridField> l = GetFieldsByArea(area);
            return areaIndex >= 0 && areaIndex < l.Count ? l[areaIndex] : null;
        }

        // Row, column and data fields, in that order; every field when none is placed.
        List<PivotGridField> ShownFields()
        {
            List<PivotGridField> l = GetFieldsByArea(PivotArea.RowArea);
            l.AddRange(GetFieldsByArea(PivotArea.ColumnArea));
            l.AddRange(GetFieldsByArea(PivotArea.DataArea));
            // When no field is in the row, column or data area, this stub shows every field,
            // including filter-area ones. DevExpress shows an empty pivot in that case.
            if (l.Count == 0) foreach (PivotGridField f in Fields) l.Add(f);
            return l.FindAll(f => table != null && table.Columns.Contains(f.FieldName));
        }

        // The shown fields that are summarized: the data area's, or the measures (display folder "Miary") when no field is placed.
        List<PivotGridField> DataFields()
        {
            bool placed = GetFieldsByArea(PivotArea.RowArea).Count + GetFieldsByArea(PivotArea.ColumnArea).Count + GetFieldsByArea(PivotArea.DataArea).Count > 0;
            return ShownFields().FindAll(f => placed ? f.Area == PivotArea.DataArea : f.DisplayFolder == "Miary");
        }

        PivotGridField FieldAt(int column) { return column >= 0 && column < grid.Columns.Count ? grid.Columns[column].Tag as PivotGridField : null; }
        DataRowView RowAt(int row) { return shown != null && row >= 0 && row < shown.DefaultView.Count ? shown.DefaultView[row] : null; }

        static readonly Type[] numeric = { typeof(decimal), typeof(double), typeof(float), typeof(int), typeof(long), typeof(short), typeof(byte) };

        // The grid columns holding data: the summarized fields, set when the grid is laid out.
        internal List<int> DataColumns() { return dataColumns; }

        // One row for each combination of the other shown fields' values, in the order they first appear, with each data
        // field's summary over its source rows; a Top N field keeps its first N values, the others dropped or summed as "Pozostałe".
        void Summarize(List<PivotGridField> data)
        {
            sources.Clear();
            shown = null;
            if (table == null) return;
            List<PivotGridField> keys = ShownFields().FindAll(f => !data.Contains(f));
            // A Top N field keeps the first N distinct values in source-row order. DevExpress
            // picks top values by the field's sort order.
            List<List<object>> top = keys.ConvertAll(f => f.TopValueCount > 0 ? table.Rows.Cast<DataRow>().Select(r => r[f.FieldName]).Distinct().Take(f.TopValueCount).ToList() : null);
            shown = new DataTable(table.TableName);
            foreach (DataColumn c in table.Columns)
            {
                PivotGridField key = keys.Find(f => f.FieldName == c.ColumnName);
                string function = Function(c);
                bool counted = data.Exists(f => f.FieldName == c.ColumnName) && (function == "Count" || function == "DistinctCount");
                shown.Columns.Add(c.ColumnName, counted ? typeof(int) : key != null && key.TopValueCount > 0 && key.TopValueShowOthers ? typeof(object) : c.DataType);
            }
            Hashtable groups = new Hashtable(StructuralComparisons.StructuralEqualityComparer);
            // This stub never applies field filter values, so every source row counts toward a
            // summary. DevExpress leaves filtered-out values out.
            foreach (DataRow r in table.Rows)
            {
                object[] values = keys.ConvertAll(f => r[f.FieldName]).ToArray();
                bool dropped = false;
                for (int i = 0; i < keys.Count; i++)
                    if (top[i] != null && !top[i].Contains(values[i])) { if (keys[i].TopValueShowOthers) values[i] = "Pozostałe"; else dropped = true; }
                if (dropped) continue;
                DataRow row = (DataRow)groups[values];
                if (row == null)
                {
                    groups[values] = row = shown.NewRow();
                    for (int i = 0; i < keys.Count; i++) row[keys[i].FieldName] = values[i];
                    shown.Rows.Add(row);
                    sources[row] = new List<DataRow>();
                }
                sources[row].Add(r);
            }
            foreach (DataRow row in shown.Rows)
                foreach (PivotGridField f in data)
                    row[f.FieldName] = Summary(table.Columns[f.FieldName], sources[row]) ?? DBNull.Value;
            shown.AcceptChanges();
        }

        // A cube measure's aggregate function; Sum for other numbers, Count otherwise.
        static string Function(DataColumn c)
        {
            return c.ExtendedProperties["Aggregate"] as string ?? (Array.IndexOf(numeric, c.DataType) >= 0 ? "Sum" : "Count");
        }

        // A column's summary over rows; a calculated member's expression computed from the summaries of the measures it names.
        object Summary(DataColumn c, List<DataRow> rows)
        {
            string expression = c.ExtendedProperties["Expression"] as string;
            if (expression != null)
                try
                {
                    bool missing = false;
                    string text = Regex.Replace(expression, @"\[Measures\]\.\[([^\]]+)\]", m =>
                    {
                        DataColumn measure = table.Columns["[Measures].[" + m.Groups[1].Value + "]"];
                        object v = measure == null || measure == c ? null : Summary(measure, rows);
                        missing |= v == null;
                        return "(" + Convert.ToString(v, CultureInfo.InvariantCulture) + ")";
                    });
                    return missing ? null : (object)Convert.ToDecimal(new DataTable().Compute(text, ""));
                }
                catch (Exception) { return null; }
            List<object> values = rows.Select(r => r[c]).Where(v => !(v is DBNull)).ToList();
            switch (Function(c))
            {
                case "Count": return values.Count;
                case "DistinctCount": return values.Distinct().Count();
                case "Min": return values.Count == 0 ? null : values.Min();
                case "Max": return values.Count == 0 ? null : values.Max();
                default: return values.Count == 0 ? null : Convert.ChangeType(values.Sum(v => Convert.ToDecimal(v)), c.DataType);
            }
        }

        public object GetCellValue(int columnIndex, int rowIndex)
        {
            List<int> data = DataColumns();
            PivotGridField f = columnIndex >= 0 && columnIndex < data.Count ? FieldAt(data[columnIndex]) : null;
            DataRowView r = RowAt(rowIndex);
            object v = f == null || r == null ? null : r[f.FieldName];
            return v is DBNull ? null : v;
        }

        internal object[] GetUniqueValues(PivotGridField field)
        {
            List<object> l = new List<object>();
            if (table != null && table.Columns.Contains(field.FieldName))
                foreach (DataRow r in table.Rows) if (!l.Contains(r[field.FieldName])) l.Add(r[field.FieldName]);
            return l.ToArray();
        }

        internal void OnFieldChanged(PivotGridField field, bool area)
        {
            if (area && FieldAreaChanged != null) FieldAreaChanged(this, new PivotFieldEventArgs(field));
            if (!area && FieldVisibleChanged != null) FieldVisibleChanged(this, new PivotFieldEventArgs(field));
            LayoutChanged();
        }

        internal void LayoutChanged()
        {
            if (updating > 0) return;
            grid.DataSource = null;
            SyncUnboundColumns();
            List<PivotGridField> data = DataFields();
            Summarize(data);
            grid.Columns.Clear();
            foreach (PivotGridField f in ShownFields())
                grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = f.FieldName, HeaderText = f.GetCaption(), Name = f.Name, Tag = f, SortMode = DataGridViewColumnSortMode.Automatic });
            dataColumns = Enumerable.Range(0, grid.Columns.Count).Where(i => data.Contains(FieldAt(i))).ToList();
            grid.DataSource = shown == null ? null : shown.DefaultView;
            if (customization != null) customization.RefreshFields();
            if (RowsChanged != null) RowsChanged(this, EventArgs.Empty);
        }

        // A calculated field of a table source is a column computed from its expression; a field removed takes its column along.
        void SyncUnboundColumns()
        {
            if (table == null) return;
            for (int i = table.Columns.Count - 1; i >= 0; i--)
            {
                DataColumn c = table.Columns[i];
                if (c.ExtendedProperties.ContainsKey("Unbound") && !Fields.Any(f => f.IsUnbound() && f.FieldName == c.ColumnName && f.UnboundExpression == c.Expression))
                    try { table.Columns.RemoveAt(i); } catch (ArgumentException) { }
            }
            foreach (PivotGridField f in Fields)
            {
                if (!f.IsUnbound() || string.IsNullOrEmpty(f.UnboundExpression) || table.Columns.Contains(f.FieldName)) continue;
                Type type = f.UnboundType == UnboundColumnType.Integer ? typeof(int) : f.UnboundType == UnboundColumnType.Decimal ? typeof(decimal) : f.UnboundType == UnboundColumnType.DateTime ? typeof(DateTime) : f.UnboundType == UnboundColumnType.Boolean ? typeof(bool) : typeof(string);
                try { table.Columns.Add(f.FieldName, type, f.UnboundExpression).ExtendedProperties["Unbound"] = true; f.DataType = type; }
                catch (Exception) { }
            }
        }

        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            PivotGridField f = FieldAt(e.ColumnIndex);
            // A field's values (not data cells) show as they are; cell format, display text and conditions are the data cells'.
            if (f == null || e.RowIndex < 0 || !DataColumns().Contains(e.ColumnIndex)) return;
            PivotCellDisplayTextEventArgs text = new PivotCellDisplayTextEventArgs(f, e.Value, f.GetDisplayText(e.Value));
            if (CustomCellDisplayText != null) CustomCellDisplayText(this, text);
            e.Value = text.DisplayText;
            e.FormattingApplied = true;
            foreach (PivotGridStyleFormatCondition c in FormatConditions)
                if ((c.Field == null || c.Field == f) && c.Matches(text.Value))
                {
                    if (c.Appearance.Options.UseBackColor) e.CellStyle.BackColor = c.Appearance.BackColor;
                    if (c.Appearance.Options.UseForeColor) e.CellStyle.ForeColor = c.Appearance.ForeColor;
                    if (c.Appearance.Options.UseFont) e.CellStyle.Font = c.Appearance.Font;
                }
            int x = CustomDrawCell == null ? -1 : DataColumns().IndexOf(e.ColumnIndex);
            if (x < 0) return;
            PivotCustomDrawCellThreadSafeEventArgs draw = new PivotCustomDrawCellThreadSafeEventArgs { ColumnIndex = x, RowIndex = e.RowIndex, DataField = f };
            draw.Appearance.Font = e.CellStyle.Font ?? grid.Font;
            // Handlers cannot paint the cell in this stub; only the font they set on Appearance is
            // used. DevExpress lets a CustomDrawCell handler draw the cell and mark it handled.
            CustomDrawCell(this, new PivotCustomDrawCellEventArgs(draw));
            e.CellStyle.Font = draw.Appearance.Font;
        }

        void OnGridMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            DataGridView.HitTestInfo h = grid.HitTest(e.X, e.Y);
            if (h.RowIndex >= 0 && h.ColumnIndex >= 0) grid.CurrentCell = grid[h.ColumnIndex, h.RowIndex];
            PivotGridMenuType type = h.Type == DataGridViewHitTestType.ColumnHeader ? PivotGridMenuType.FieldValue : h.Type == DataGridViewHitTestType.Cell ? PivotGridMenuType.Cell : PivotGridMenuType.HeaderArea;
            // The menu starts empty, so it appears only when a PopupMenuShowing handler adds
            // items. DevExpress passes a menu already filled with its default commands.
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(type, FieldAt(h.ColumnIndex), new DXPopupMenu(), e.Location);
            if (PopupMenuShowing != null) PopupMenuShowing(this, args);
            if (args.Allow && args.Menu.Items.Count > 0) args.Menu.ShowPopup(grid, e.Location);
        }

        // The field list shown in the control the ShowingCustomizationForm handler names, or in a window of its own.
        public void FieldsCustomization(Control parentControl)
        {
            if (customization != null && !customization.IsDisposed) customization.Dispose();
            customization = new CustomizationForm(this);
            CustomizationFormShowingEventArgs e = new CustomizationFormShowingEventArgs(customization, parentControl);
            if (ShowingCustomizationForm != null) ShowingCustomizationForm(this, e);
            if (e.Cancel) return;
            if (e.ParentControl != null) { e.ParentControl.Controls.Add(customization); customization.BringToFront(); return; }
            Form f = new Form { Text = "Lista pól", Width = 260, Height = 400, ShowInTaskbar = false };
            customization.Dock = DockStyle.Fill;
            f.Controls.Add(customization);
            f.Show(FindForm());
        }

        // Captions, then the shown rows; raw values for spreadsheets, display texts through CustomExportCell otherwise.
        internal List<object[]> Rows(bool raw, bool headers, PivotXlsxExportOptions xlsx)
        {
            List<PivotGridField> fields = ShownFields();
            List<object[]> rows = new List<object[]>();
            if (headers) rows.Add(fields.ConvertAll(f => Customize(xlsx, PivotExportArea.Headers, f.GetCaption(), f.GetCaption(), f)).ToArray());
            if (shown == null) return rows;
            foreach (DataRowView r in shown.DefaultView)
                rows.Add(fields.ConvertAll(f =>
                {
                    object v = r[f.FieldName];
                    if (xlsx != null) return Customize(xlsx, f.Area == PivotArea.DataArea ? PivotExportArea.Data : f.Area == PivotArea.ColumnArea ? PivotExportArea.Column : PivotExportArea.Row, v, f.GetDisplayText(v), f);
                    if (raw) return v;
                    CustomExportCellEventArgs e = new CustomExportCellEventArgs(f, v);
                    if (CustomExportCell != null && f.Area == PivotArea.DataArea) CustomExportCell(this, e);
                    return e.Brick.TextValueFormatString.Length > 0 && v is IFormattable ? ((IFormattable)v).ToString(e.Brick.TextValueFormatString, null) : (object)f.GetDisplayText(v);
                }).ToArray());
            return rows;
        }

        static object Customize(PivotXlsxExportOptions xlsx, PivotExportArea area, object value, string text, PivotGridField field)
        {
            if (xlsx == null) return value;
            CustomizePivotCellEventArgs e = new CustomizePivotCellEventArgs(area, value is DBNull ? null : value, text, field);
            xlsx.RaiseCustomizeCell(e);
            return e.Handled ? e.Value : value;
        }

        public List<object[]> GetPrintRows() { return Rows(false, OptionsPrint.PrintColumnHeaders != DefaultBoolean.False, null); }
        public void ExportToXls(string path, XlsExportOptions options) { new PrintableComponentLink { Component = new RowsSource(Rows(true, OptionsView.ShowColumnHeaders, null)) }.ExportToXls(path, options); }
        public void ExportToXlsx(string path, XlsxExportOptions options) { new PrintableComponentLink { Component = new RowsSource(Rows(true, OptionsView.ShowColumnHeaders, options as PivotXlsxExportOptions)) }.ExportToXlsx(path, options); }

        class RowsSource : IPrintable
        {
            readonly List<object[]> rows;
            public RowsSource(List<object[]> rows) { this.rows = rows; }
            public List<object[]> GetPrintRows() { return rows; }
        }

        public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options)
        {
            // This stub writes its own small XML format and never uses the options argument.
            // DevExpress writes its serializer's layout format, and the options choose which parts
            // are stored.
            XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) });
            w.WriteStartElement("PivotGrid");
            w.WriteAttributeString("RowTotalsLocation", OptionsView.RowTotalsLocation.ToString());
            foreach (PivotGridField f in Fields)
            {
                w.WriteStartElement("Field");
                w.WriteAttributeString("Name", f.Name);
                w.WriteAttributeString("FieldName", f.FieldName);
                w.WriteAttributeString("Caption", f.Caption);
                w.WriteAttributeString("Area", f.Area.ToString());
                w.WriteAttributeString("AreaIndex", f.AreaIndex.ToString());
                w.WriteAttributeString("Visible", f.Visible ? "1" : "0");
                w.WriteAttributeString("TopValueCount", f.TopValueCount.ToString());
                w.WriteAttributeString("TopValueShowOthers", f.TopValueShowOthers ? "1" : "0");
                w.WriteAttributeString("UnboundType", f.UnboundType.ToString());
                w.WriteAttributeString("UnboundExpression", f.UnboundExpression);
                w.WriteAttributeString("CellFormat", f.CellFormat.FormatString);
                foreach (object v in f.FilterValues.Values) w.WriteElementString("Filter", Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
                w.WriteEndElement();
            }
            w.WriteEndElement();
            w.Flush();
        }

        // Saved fields matched by name (unbound ones added back) take their saved area, order, visibility and settings.
        public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            BeginUpdate();
            string totals = doc.DocumentElement.GetAttribute("RowTotalsLocation");
            if (totals.Length > 0) OptionsView.RowTotalsLocation = (PivotRowTotalsLocation)Enum.Parse(typeof(PivotRowTotalsLocation), totals);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("Field"))
            {
                PivotGridField f = null;
                foreach (PivotGridField x in Fields) if (x.Name == e.GetAttribute("Name")) f = x;
                UnboundColumnType unbound = (UnboundColumnType)Enum.Parse(typeof(UnboundColumnType), e.GetAttribute("UnboundType"));
                if (f == null && unbound == UnboundColumnType.Bound) continue;
                if (f == null) { f = new PivotGridField { Name = e.GetAttribute("Name"), FieldName = e.GetAttribute("FieldName") }; Fields.Add(f); }
                f.Caption = e.GetAttribute("Caption");
                f.Area = (PivotArea)Enum.Parse(typeof(PivotArea), e.GetAttribute("Area"));
                f.AreaIndex = int.Parse(e.GetAttribute("AreaIndex"));
                f.Visible = e.GetAttribute("Visible") == "1";
                f.TopValueCount = int.Parse(e.GetAttribute("TopValueCount"));
                f.TopValueShowOthers = e.GetAttribute("TopValueShowOthers") == "1";
                f.UnboundType = unbound;
                f.UnboundExpression = e.GetAttribute("UnboundExpression");
                f.CellFormat.FormatString = e.GetAttribute("CellFormat");
                f.FilterValues.Clear();
                foreach (XmlElement v in e.SelectNodes("Filter")) f.FilterValues.Values.Add(v.InnerText);
            }
            EndUpdate();
        }
    }

    internal static class ColumnsExtensions
    {
        public static List<DataColumn> All(this DataColumnCollection columns) { List<DataColumn> l = new List<DataColumn>(); foreach (DataColumn c in columns) l.Add(c); return l; }
    }
}
