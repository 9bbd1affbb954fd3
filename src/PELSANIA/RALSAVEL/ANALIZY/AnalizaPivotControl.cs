/*
 * Shows a pivot grid with a bound chart and a field list in three dock panels, loading its data
 * either from a SQL Server view or from an OLAP cube file. On load it reads the calculated measure
 * names, sets grid and chart options, picks the data source, and then restores the user's saved
 * grid, chart and panel layouts inside a single grid update. Grid events fill a status-line
 * summary of the selected cells, bold the focused cell and its headers, open drill-down windows
 * and add context-menu items. Printing and most export formats go through one composite print link
 * built from a PrintConfiguration, while XLS, XLSX and image export each take their own path.
 * Layouts are saved and read through stored procedures that report success with a return value of
 * 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.Control.PivotGridControlEx;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Data.PivotGrid;
using DevExpress.Export;
using DevExpress.LookAndFeel;
using DevExpress.PivotGrid.Internal;
using DevExpress.Utils;
using DevExpress.Utils.Frames;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Printing;
using DevExpress.XtraCharts.Wizard;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Frames;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.XtraReports.UserDesigner.Native;
using DevExpress.XtraReports.UserDesigner.Native.Dragging;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Pivot-type analysis view. The PivotGridControl, Type and ChartControl properties, together
    /// with the print, export and layout methods below, serve the implemented interfaces.
    /// </summary>
    public class AnalizaPivotControl : BaseAnalysisControl, IPivotAnalysisFormType, IAnalysisFormType, IFormType
    {
        #region Deklaracja zmiennych
        /// <summary>
        /// Imports the C runtime's _fpreset, which reinitializes that runtime's floating-point
        /// package. It is reached through ZresetujFloatingPoint.
        /// </summary>
        [DllImport("msvcr110.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int _fpreset();

        /// <summary>
        /// Fully qualified names of calculated measures, each in the form "[Measures].[NAZWA]".
        /// GetCalcMeasure fills it, and CellDoubleClick compares it with a data field's FieldName
        /// when drill-down fails.
        /// </summary>
        private List<string> _calcField = new List<string>();

        string ConnectionStringAnalysisServices = "";

        /// <summary>
        /// Holds the single table FieldNameDataType so that GetPivotGridFieldDisplayFolder can find
        /// it by the name "Table". Both are replaced on every InitTableFiledNameDataType call.
        /// </summary>
        private DataSet DataSetFiledNameDataType;
        /// <summary>
        /// Rows of COLUMN_NAME and DATA_TYPE for the analysis view, read from INFORMATION_SCHEMA.
        /// The table is empty when the view is not found or the query fails.
        /// </summary>
        private DataTable FieldNameDataType;
        #endregion

        #region Operacje na formatce
        /// <summary>
        /// The base constructor receives the analysis record, exposed as Analiza. The
        /// floating-point reset runs before InitializeComponent creates the dock, chart and grid
        /// controls.
        /// </summary>
        public AnalizaPivotControl(BI_UZYTK_ANALIZA analiza): base(analiza)
        {
            ZresetujFloatingPoint();
            InitializeComponent();
        }

        /// <summary>
        /// Calls the imported _fpreset and discards its return value.
        /// </summary>
        public static void ZresetujFloatingPoint()
        {
            _fpreset();
        }

        /// <summary>
        /// Applies runtime grid options once per load, before any data source is set. The
        /// customization form is hosted in the field-list panel, filtering and sorting are allowed
        /// there, data work runs asynchronously, and chart updates from the grid are delayed by 750
        /// ms.
        /// </summary>
        private void KonfiguracjaTabeliPrzestawnej()
        {
            // Subscribed before FieldsCustomization below, so the handler can move the
            // customization form into the dock panel as soon as the form is shown.
            this.pivotGridControl.ShowingCustomizationForm += new CustomizationFormShowingEventHandler(pivot_ShowingCustomizationForm);

            this.pivotGridControl.OptionsData.AutoExpandGroups = DefaultBoolean.True;

            // BeginUpdate and EndUpdate apply the four customization settings as one batch.
            this.pivotGridControl.OptionsCustomization.BeginUpdate();
            this.pivotGridControl.OptionsCustomization.CustomizationFormStyle = CustomizationFormStyle.Excel2007;
            this.pivotGridControl.OptionsCustomization.AllowFilter = true;
            this.pivotGridControl.OptionsCustomization.AllowFilterInCustomizationForm = true;
            this.pivotGridControl.OptionsCustomization.AllowSortInCustomizationForm = true;
            this.pivotGridControl.OptionsCustomization.EndUpdate();

            // Async mode lets the grid process data in the background. For that reason the
            // custom-draw handlers read their arguments through ThreadSafeArgs.
            this.pivotGridControl.OptionsBehavior.UseAsyncMode = true;
            // Only the cells area scrolls horizontally, so the row headers stay in view.
            this.pivotGridControl.OptionsBehavior.HorizontalScrolling = PivotGridScrolling.CellsArea;
            this.pivotGridControl.OptionsChartDataSource.UpdateDelay = 750;

            // Shows the field list inside dockPanelFieldList. pivot_ShowingCustomizationForm then
            // makes it fill that panel.
            this.pivotGridControl.FieldsCustomization(this.dockPanelFieldList);

            // Filter popups for grouped fields show a flat list. They offer only values that are
            // still present under the other active filters.
            this.pivotGridControl.OptionsFilterPopup.GroupFilterMode = PivotGroupFilterMode.List;
            this.pivotGridControl.OptionsFilterPopup.ShowOnlyAvailableItems = true;
        }

        /// <summary>
        /// Binds the chart to the grid, so chart series come from the pivot data.
        /// LoadCurrentLogInUserConfiguration sets the same binding again after it loads a saved
        /// chart.
        /// </summary>
        private void KonfiguracjaWykresu()
        {
            chartControl.DataSource = pivotGridControl;            
        }

        /// <summary>
        /// Fallback panel arrangement, used when no saved dock layout exists: field list on the
        /// left, chart at the bottom, pivot filling the rest.
        /// </summary>
        public void PrzywrocUstawieniaDomyslne()
        {
            dockPanelFieldList.Dock = DockingStyle.Left;
            dockPanelChart.Dock = DockingStyle.Bottom;
            dockPanelPivot.Dock = DockingStyle.Fill;
        }        
        #endregion

        #region Zdarzenia formatki

        /// <summary>
        /// The load order matters. Calculated measures are read first, then grid options and the
        /// chart binding are set. The data source then creates the fields, and only after that are
        /// the saved grid and chart layouts restored, so they apply to fields that already exist.
        /// The restore runs between BeginUpdate and EndUpdate, so the grid recalculates once at the
        /// end.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            GetCalcMeasure();
            KonfiguracjaTabeliPrzestawnej();
            KonfiguracjaWykresu();
            this.UstalZrodloDanych();
            pivotGridControl.BeginUpdate();

            LoadCurrentLogInUserConfiguration();
            // The panel layout comes from funkcje.OdczytKonfiguracjiPaneli. A null stream means no
            // layout is stored, and the default docking is applied instead.
            Stream layout_stream = funkcje.OdczytKonfiguracjiPaneli();
            if (layout_stream != null)
                this.dockManager.RestoreLayoutFromStream(layout_stream);
            else
                PrzywrocUstawieniaDomyslne();

            pivotGridControl.EndUpdate();
        }
        #endregion

        #region Zdarzenia kontrolki tabeli przestawnej

        /// <summary>
        /// Makes the customization form a child of the field-list panel, docked to fill it.
        /// </summary>
        private void pivot_ShowingCustomizationForm(object sender, CustomizationFormShowingEventArgs e)
        {
            e.ParentControl = this.dockPanelFieldList;
            e.CustomizationForm.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Chooses the data source. CzyWidok == 1 loads rows from a SQL view; any other value uses
        /// the cube file at CubSciezka. When that file does not exist, no source is set and the
        /// grid stays empty.
        /// </summary>
        private void UstalZrodloDanych()
        {            
            if (Analiza.CzyWidok == 1)
            {
                PobierzDaneWidok();
            }
            else
            {
                if (CzyIstniejePlikCube())
                {
                    try
                    {
                        // Metadata reader used only to find the file's first catalog and first
                        // cube. The finally block disconnects it whether or not a check throws.
                        DevExpress.XtraPivotGrid.AdomdMetaGetter csc = new DevExpress.XtraPivotGrid.AdomdMetaGetter();
                        List<string> catalogs;
                        List<string> cubes;
                        try
                        {

                            // Each failed check throws a plain Exception with a message. The outer
                            // catch shows that message through MSG.Blad, prefixed with the method
                            // name.
                            if (!AdomdMetaGetter.GetIsProviderAvailable(AdomdVersion.Version11))
                                throw new Exception("Brakuje zainstalowanego komponenetu ADOMD.NET 11");

                            // Loads the ADOMD.NET 11 client assembly for the OLAP connection,
                            // right after confirming that the provider is installed.
                            DevExpress.DataAccess.ConnectionParameters.OLAP.AdomdClientAssembly = AdomdMetaGetter.LoadAdomdAssembly(AdomdVersion.Version11);
                            
                            // The cube file path alone forms the metadata connection string.
                            csc.ConnectionString = "Data Source =" + Analiza.CubSciezka;

                            if (!csc.Connected)
                                throw new Exception("Nie można ustanowić połączenia z kostką");

                            // Only the first catalog is used, and within it only the first cube.
                            // For example, catalogs {"Sales","Stock"} give Initial Catalog Sales.
                            catalogs = csc.GetCatalogs();

                            if (catalogs == null || catalogs.Count == 0)
                                throw new Exception("Błędna budowa kostki (catalogs)");

                            cubes = csc.GetCubes(catalogs[0]);

                            if (cubes == null || cubes.Count == 0)
                                throw new Exception("Błędna budowa kostki (cubes)");

                        }
                        finally
                        {
                            // Runs whether or not a check threw. Catalogs and cubes are read only
                            // after the try block completes, so at that point both are assigned
                            // and non-empty.
                            csc.Connected = false;
                        }

                        this.pivotGridControl.OLAPDataProvider = OLAPDataProvider.Adomd;

                        // Example: path D:\data\a.cub, catalog Sales and cube Main give "Data
                        // Source=D:\data\a.cub;Initial Catalog=Sales;Cube Name=Main;Query
                        // Timeout=0;".
                        this.pivotGridControl.OLAPConnectionString = string.Format("Data Source={0};" +
                        "Initial Catalog={1};" +
                        "Cube Name={2};" +
                        "Query Timeout=0;", Analiza.CubSciezka, catalogs[0], cubes[0]);

                        // Creates the pivot fields from the cube's metadata, once the connection
                        // string is set.
                        OLAPConfigurator.RetrieveFields(this.pivotGridControl);
                    }
                    catch (Exception ex) { MSG.Blad("UstalZrodloDanych: " + ex.Message); }
                }
            }
        }

        /// <summary>
        /// Sprawdza czy istnieje plik kostki
        /// </summary>
        /// <returns></returns>
        private bool CzyIstniejePlikCube()
        {
            // File.Exists returns false for a null or empty path and for a file that cannot be
            // accessed, so all of these count as no cube.
            return File.Exists(Analiza.CubSciezka);
        }
        
        /// <summary>
        /// Pobranie danych z widoku
        /// </summary>
        private void PobierzDaneWidok()
        {
            // Only SqlException is caught here. Any other exception propagates to the caller,
            // OnLoad.
            try
            {
                var zapytanieSelectWidok = PivotPobierzSelectWidok(); //Pobranie stringa SQL dla obsługi raportu na Widoku                
                // A null result means PivotPobierzSelectWidok has already shown its error, so
                // loading stops without another message.
                if (zapytanieSelectWidok == null)
                    return;
                // Must run before the field loop below, because GetPivotGridFieldDisplayFolder
                // reads the table it fills.
                InitTableFiledNameDataType(); //Inicjalizacja tabeli FiledNameDataType definicjami pól

                using (var sqlConnect = new SqlConnection(Data.MainDB.ConnectionString))
                {
                    // CommandTimeout = 0 lets the view query run without a time limit. Fill opens
                    // and closes the still-closed connection by itself.
                    using (var sda = new SqlDataAdapter(new SqlCommand(zapytanieSelectWidok, sqlConnect) { CommandTimeout = 0 }))
                    {
                        // The rows land in a table named CubeTable inside a new DataSet. The grid
                        // keeps using that table after the adapter and connection are disposed.
                        DataSet dsAX = new DataSet();
                        sda.Fill(dsAX, "CubeTable");

                        this.pivotGridControl.DataSource = dsAX.Tables["CubeTable"];

                        this.pivotGridControl.BeginUpdate();
                        // Creates one field per column of the bound table, inside the BeginUpdate
                        // and EndUpdate pair.
                        this.pivotGridControl.RetrieveFields();

                        // Every field starts hidden. Each gets a folder chosen by its SQL type and
                        // the "n2" format, so 1234.5 shows as 1,234.50 under en-US.
                        for (var i = 0; i < this.pivotGridControl.Fields.Count; i++)
                        {
                            this.pivotGridControl.Fields[i].Visible = false;
                            this.pivotGridControl.Fields[i].DisplayFolder = GetPivotGridFieldDisplayFolder(this.pivotGridControl.Fields[i].FieldName.ToString());
                            this.pivotGridControl.Fields[i].CellFormat.FormatType = FormatType.Custom;
                            this.pivotGridControl.Fields[i].CellFormat.FormatString = "n2";
                        }
                        this.pivotGridControl.EndUpdate();
                    }
                }                
            }
            catch (SqlException ex)
            {
                MSG.Blad("PobierzDaneWidok: " + ex.Message);
            }
        }

        private string PivotPobierzSelectWidok()
        {
            try
            {
                SqlConnection con = new SqlConnection(Data.MainDB.ConnectionString);
                SqlCommand cmd = new SqlCommand("[dbo].[pr_bi_PobierzNazweWidoku]", con);

                cmd.Parameters.Add(new SqlParameter("@id_uzytk_analiza", this.Analiza.ID_UZYTK_ANALIZY)).Direction = System.Data.ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@nazwa_bazy", WaproAdmin.Parametry.Database)).Direction = System.Data.ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@kontekst", Singleton<ApplicationParameters>.Instance.StartUpMode)).Direction = System.Data.ParameterDirection.Input;
                // Size -1 declares varchar(max), so the returned SQL text is not cut to a fixed
                // length.
                cmd.Parameters.Add(new SqlParameter("@string_widok", SqlDbType.VarChar, -1)).Direction = System.Data.ParameterDirection.Output;
                cmd.CommandType = CommandType.StoredProcedure;
                con.Open();                
                cmd.ExecuteNonQuery();
                // Convert.ToString turns a DBNull output into an empty string, not into null.
                string widok = Convert.ToString(cmd.Parameters["@string_widok"].Value);
                con.Close();
                return widok;
            }
            catch (Exception ex)
            {
                MessageBox.Show("[WS]Wystąpił błąd: " + ex.Message.ToString(), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return null;
            }
        }
        
        /// <summary>
        /// Rebuilds DataSetFiledNameDataType with a fresh two-column table, then fills it with the
        /// view's column names and SQL type names. A SqlException leaves the table with its columns
        /// but no rows, and shows the message through MSG.Informacja.
        /// </summary>
        private void InitTableFiledNameDataType()
        {
            DataSetFiledNameDataType = new DataSet("DataSet");
            FieldNameDataType = new DataTable("Table");
            FieldNameDataType.Clear();
            FieldNameDataType.Columns.Add("COLUMN_NAME", typeof(System.String));
            FieldNameDataType.Columns.Add("DATA_TYPE", typeof(System.String));
            DataSetFiledNameDataType.Tables.Add(FieldNameDataType);

            using (var connect = new SqlConnection(Data.MainDB.ConnectionString))
            {                
                try
                {
                    // The batch first looks up the view name for the analysis. If none is found,
                    // @NazwaWidoku stays NULL and the column query returns no rows, so every field
                    // later gets an empty folder.
                    var sql = @"declare @NazwaWidoku varchar(255)
                                    select @NazwaWidoku = NAZWA_WIDOKU from ANAL_WIDOK_ANALITYCZNY where ID_UZYTK_ANALIZA = @IdAnalizy
                                    select COLUMN_NAME,DATA_TYPE from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @NazwaWidoku";

                    // The analysis id is passed as an int parameter instead of being written into
                    // the SQL text.
                    using (var command = new SqlCommand(sql, connect) { Parameters = { new SqlParameter("IdAnalizy", SqlDbType.Int) } })
                    {
                        command.Parameters["IdAnalizy"].Value = Analiza.ID_UZYTK_ANALIZY;
                        connect.Open();

                        using (var data = new SqlDataAdapter(command))
                        { 
                        // Fill writes straight into FieldNameDataType. The query's two selected
                        // columns match the table's two columns by name.
                        data.Fill(FieldNameDataType);
                        connect.Close();
                        data.Dispose();
                        }
                    }                    
                }
                catch (SqlException ex)
                {
                    MSG.Informacja(ex.Message);
                }
            }
        }

        /// <summary>
        /// Picks a display folder from the SQL type recorded for a field's column. The four text
        /// types map to "Wymiar", datetime maps to "Daty", any other type maps to "Miary", and a
        /// column not found maps to "".
        /// </summary>
        private string GetPivotGridFieldDisplayFolder(string _filedName)
        {
            string pivotGridFieldDisplayFolder = "";

            // Single quotes are doubled for the DataTable.Select filter expression. For example,
            // the name O'Brien becomes [COLUMN_NAME] = 'O''Brien'. A null name is treated as
            // empty.
            var result = DataSetFiledNameDataType.Tables["Table"].Select("[COLUMN_NAME] = '" + (_filedName ?? "").Replace("'", "''") + "'");
            if (result.Length == 0)
                return pivotGridFieldDisplayFolder;

                // Index 1 is DATA_TYPE, and only the first matching row counts. Types such as int,
                // decimal or date fall to the default branch.
                switch (result[0][1].ToString())
                {
                    case "varchar": pivotGridFieldDisplayFolder = "Wymiar"; break;
                    case "nvarchar": pivotGridFieldDisplayFolder = "Wymiar"; break;
                    case "char": pivotGridFieldDisplayFolder = "Wymiar"; break;
                    case "nchar": pivotGridFieldDisplayFolder = "Wymiar"; break;
                    case "datetime": pivotGridFieldDisplayFolder = "Daty"; break;
                    default: pivotGridFieldDisplayFolder = "Miary"; break;
                }
            
            return pivotGridFieldDisplayFolder;
        }
        #endregion

        #region Funkcjonalność pivotGridControl

        #region Podsumowanie komórek w pivotGridControl
        /// <summary>
        /// Writes the selection summary to statusFunction, each value rounded to four decimals with
        /// halves away from zero. For example, a sum of 2.00005 shows as 2.0001 and -2.00005 as
        /// -2.0001. The count is a whole number, so rounding leaves it unchanged.
        /// </summary>
        private void UpdateLabel()
        {
            decimal sum;
            decimal average;
            decimal min;
            decimal max;
            int count;

            GetSummary(out sum, out count, out average, out min, out max);

            this.statusFunction.Text = string.Format("Suma = {0}  Średnia = {1}  Minimum = {2}  Maksimum = {3}  Licznik = {4}",
                decimal.Round(sum, 4, MidpointRounding.AwayFromZero),
                decimal.Round(average, 4, MidpointRounding.AwayFromZero),
                decimal.Round(min, 4, MidpointRounding.AwayFromZero),
                decimal.Round(max, 4, MidpointRounding.AwayFromZero),
                decimal.Round(count, 4, MidpointRounding.AwayFromZero)                
                );
        }

        /// <summary>
        /// Computes count, sum, average, minimum and maximum over the selected cells in three
        /// passes. A PivotErrorValue cell counts as 0 and still adds to the count. Other values go
        /// through Convert.ToDecimal, which gives 0 for null. Example: cells 5, error and 7 give
        /// max 7, min 0, sum 12, count 3 and average 4.
        /// </summary>
        private void GetSummary(out decimal sum, out int count, out decimal average, out decimal min, out decimal max)
        {
            var selection = this.pivotGridControl.Cells.MultiSelection.SelectedCells;
            // The count includes error cells as well as cells with values.
            count = selection.Count;
            sum = 0;
            average = 0;
            // max starts at 0 for an empty selection, otherwise at the lowest decimal, and min
            // starts from max. With an empty selection all five values are therefore 0.
            max = count == 0 ? (decimal)0 : decimal.MinValue;
            foreach (Point point in selection)
            {
                if (max < Convert.ToDecimal(pivotGridControl.GetCellValue(point.X, point.Y) is PivotErrorValue ? 0 : pivotGridControl.GetCellValue(point.X, point.Y))) { max = Convert.ToDecimal(pivotGridControl.GetCellValue(point.X, point.Y) is PivotErrorValue ? 0 : pivotGridControl.GetCellValue(point.X, point.Y)); }
            }

            // The minimum starts from the maximum just found, so the second pass can only lower
            // it.
            min = max;
            foreach (Point point in selection)
            {
                if (min > Convert.ToDecimal(pivotGridControl.GetCellValue(point.X, point.Y) is PivotErrorValue ? 0 : pivotGridControl.GetCellValue(point.X, point.Y))) { min = Convert.ToDecimal(pivotGridControl.GetCellValue(point.X, point.Y) is PivotErrorValue ? 0 : pivotGridControl.GetCellValue(point.X, point.Y)); }
            }
            foreach (Point point in selection)
            {
                sum = sum + Convert.ToDecimal((pivotGridControl.GetCellValue(point.X, point.Y) is PivotErrorValue ? 0 : pivotGridControl.GetCellValue(point.X, point.Y)));
            }
            // The count == 0 branch avoids a division by zero on an empty selection.
            average = Convert.ToDecimal((count == 0) ? 0 : sum / count);
        }

        /// <summary>
        /// Refreshes the summary label whenever the cell selection changes.
        /// </summary>
        private void pivotGridControl1_CellSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateLabel();
        }
        #endregion

        #region Pogrubienie Wierszy/Kolumn
        /// <summary>
        /// Bolds every header whose span covers the focused cell and sets all other headers to
        /// regular. Column-area headers are compared with the focused column X, and all other areas
        /// with the focused row Y. For example, a column header spanning indexes 2 to 4 is bold
        /// when X is 3.
        /// </summary>
        private void pivotGridControl1_CustomDrawFieldValue(object sender, PivotCustomDrawFieldValueEventArgs e)
        {
            int index = e.ThreadSafeArgs.Area == PivotArea.ColumnArea ? this.pivotGridControl.Cells.FocusedCell.X : this.pivotGridControl.Cells.FocusedCell.Y;
            if (e.ThreadSafeArgs.MinIndex <= index && index <= e.ThreadSafeArgs.MaxIndex)
                e.ThreadSafeArgs.Appearance.Font = new Font(e.ThreadSafeArgs.Appearance.Font, FontStyle.Bold);
            else
                e.ThreadSafeArgs.Appearance.Font = new Font(e.ThreadSafeArgs.Appearance.Font, FontStyle.Regular);
        }

        /// <summary>
        /// Bolds only the text of the focused cell, matched on both column and row. Every other
        /// cell is set to regular.
        /// </summary>
        private void pivotGridControl1_CustomDrawCell(object sender, PivotCustomDrawCellEventArgs e)
        {
            if (e.ThreadSafeArgs.ColumnIndex == this.pivotGridControl.Cells.FocusedCell.X && e.ThreadSafeArgs.RowIndex == this.pivotGridControl.Cells.FocusedCell.Y)
                e.ThreadSafeArgs.Appearance.Font = new Font(e.ThreadSafeArgs.Appearance.Font, FontStyle.Bold);
            else
                e.ThreadSafeArgs.Appearance.Font = new Font(e.ThreadSafeArgs.Appearance.Font, FontStyle.Regular);
        }
        #endregion

        /// <summary>
        /// Cancelling suppresses the dock manager's context menu for every panel.
        /// </summary>
        private void dockManager1_PopupMenuShowing(object sender, DevExpress.XtraBars.Docking.PopupMenuShowingEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Reads the names of ANAL_DEF_MIARA rows with RODZAJ = 1 and stores each in the
        /// "[Measures].[name]" form that CellDoubleClick compares with DataField.FieldName. Only
        /// SqlException is caught, and it is shown through MSG.Blad.
        /// </summary>
        private void GetCalcMeasure()
        {
            SqlConnection connect = new SqlConnection(Data.MainDB.ConnectionString);
            SqlCommand command = new SqlCommand("select NAZWA from ANAL_DEF_MIARA where RODZAJ =1", connect);
            try
            {
                connect.Open();
                SqlDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    _calcField.Add("[Measures].[" + reader["NAZWA"].ToString() + "]");
                }
                connect.Close();
            }
            catch (SqlException ex)
            {
                MSG.Blad(ex.Message);
            }
        }

        /// <summary>
        /// Builds the drill-down column list from the column fields, then the row fields, then the
        /// clicked data field, and opens the matching records. Column fields "[$Data].[Miesiąc]"
        /// and "[$Data].[Rok]" are requested as "[$Data].[Month]" and "[$Data].[Year]". Row fields
        /// pass through unchanged.
        /// </summary>
        private void pivotGridControl1_CellDoubleClick(object sender, PivotCellEventArgs e)
        {
            List<PivotGridField> columnFields = this.pivotGridControl.GetFieldsByArea(PivotArea.ColumnArea);
            List<PivotGridField> rowFields = this.pivotGridControl.GetFieldsByArea(PivotArea.RowArea);
            List<string> measures = new List<string>();
            foreach (PivotGridField columnField in columnFields)
            {
                switch (columnField.OLAPDrillDownColumnName)
                {
                    case "[$Data].[Miesiąc]":
                        measures.Add("[$Data].[Month]");
                        break;
                    case "[$Data].[Rok]":
                        measures.Add("[$Data].[Year]");
                        break;
                    default:
                        measures.Add(columnField.OLAPDrillDownColumnName);
                        break;
                }
            }
            foreach (PivotGridField rowField in rowFields)
            {
                measures.Add(rowField.OLAPDrillDownColumnName);
            }
            measures.Add(e.DataField.OLAPDrillDownColumnName);
            // OLAP errors become messages. A filter with several selected items gets its own
            // notice, and a calculated measure gets another. Any other OLAPException ends without
            // a message.
            try
            {
                ShowDrilldown(e.CreateDrillDownDataSource(measures));
            }
            catch (OLAPException ex)
            {
                // The check matches the provider's English message text, so it depends on that
                // exact wording.
                if (ex.Message.ToString().IndexOf("multiple items are selected") != -1)
                {
                    MSG.Informacja("Nie można pokazać szczegółów, jeśli w polu filtru raportu jest zaznaczonych wiele elementów. Przed przejściem do szczegółów zaznacz jeden element dla każdego pola w obszarze filtru raportu.");
                }
                else
                {
                    // Compares the clicked data field's FieldName with each stored
                    // calculated-measure name.
                    foreach (string item in _calcField)
                    {
                        if (item == e.DataField.FieldName)
                        {
                            MSG.Informacja("Nie można wykonać operacji Pokaż szczegóły w komórce obliczeniowej.");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metoda służy do wyświetlania formatki podglądu szczegółów
        /// na podstawie ds_DrillDownDataSource
        /// </summary>
        /// <param name="ds"></param>
        private void ShowDrilldown(DevExpress.XtraPivotGrid.PivotDrillDownDataSource ds)
        {
            // Shows the drill-down rows in a modal 520×300 window holding a plain DataGridView.
            // The pivot grid stays inside BeginUpdate until the window closes. The form is
            // disposed explicitly, because closing a window opened with ShowDialog does not
            // dispose it.
            pivotGridControl.BeginUpdate();
            XtraForm form2 = new XtraForm();
            form2.Text = "Podgląd danych";
            form2.StartPosition = FormStartPosition.CenterParent;

            System.Windows.Forms.DataGridView grid = new System.Windows.Forms.DataGridView()
            {
                Parent = form2,
            };
            // Subscribed before DataSource is set, so the headers are renamed on the first
            // binding.
            grid.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(grid_DataBindingComplete);
            grid.Dock = DockStyle.Fill;
            grid.DataSource = ds;
            // The background uses the active skin's Control color.
            grid.BackgroundColor = LookAndFeelHelper.GetSystemColor(LookAndFeel.ActiveLookAndFeel, SystemColors.Control);

            form2.Width = 520;
            form2.Height = 300;
            form2.ShowInTaskbar = false;
            Icon stateIcon = Properties.Resources.Al;
            form2.Icon = stateIcon;
            form2.ShowDialog();
            form2.Dispose();

            pivotGridControl.EndUpdate();
        }

        /// <summary>
        /// After each binding, replaces every column header with the caption returned by
        /// GetHeaderText.
        /// </summary>
        private void grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            for (int i = 0; i < grid.ColumnCount; i++)
            {

                DataGridViewColumn column = grid.Columns[i];
                column.HeaderText = GetHeaderText(column.Name);
            }
        }

        /// <summary>
        /// Returns "Miesiąc" for "[$Data].[Month]". Otherwise it returns the caption of the first
        /// grid field whose OLAPDrillDownColumnName equals the name, or the name itself if none
        /// does. The Month check sits inside the loop, so with no grid fields the raw name is
        /// returned, and "[$Data].[Year]" is matched like any other name.
        /// </summary>
        private string GetHeaderText(string drilldownColumnName)
        {
            for (int i = 0; i < this.pivotGridControl.Fields.Count; i++)
            {
                var field = this.pivotGridControl.Fields[i];
                if (drilldownColumnName == "[$Data].[Month]")
                {
                    return "Miesiąc";
                }
                else if (field.OLAPDrillDownColumnName == drilldownColumnName)
                {
                    return field.Caption;
                }
            }
            return drilldownColumnName;
        }

        /// <summary>
        /// Blanks the display text of the fieldStanmagazynu data field everywhere except in column
        /// grand totals. Only DisplayText changes, not the cell value. Cells without a data field
        /// are left alone.
        /// </summary>
        private void pivotGridControl1_CustomCellDisplayText(object sender, PivotCellDisplayTextEventArgs e)
        {
            if (e.DataField == null)
                return;
            if (e.DataField.Name == "fieldStanmagazynu" && e.ColumnValueType != PivotGridValueType.GrandTotal)
                e.DisplayText = "";
        }

        /// <summary>
        /// Sets export formats for the print-style exports. The four named ratio fields are shown
        /// as percentages, so 0.1234 gives 12.34%. Every other field uses "#,###.00", so 1234.5
        /// gives 1,234.50 under en-US.
        /// </summary>
        private void pivotGridControl1_CustomExportCell(object sender, CustomExportCellEventArgs e)
        {
            if (e.DataField.Name == "fieldMara" || e.DataField.Name == "fieldNarzut" ||
                e.DataField.Name == "fieldZmianasprzedaymiesic" || e.DataField.Name == "fieldZmianasprzedayrok")
            {
                e.Brick.TextValueFormatString = "0.00%";
            }
            else
            {
                e.Brick.TextValueFormatString = "#,###.00";
            }
        }

        /// <summary>
        /// Clears a field's filter when the field is hidden, so no filter remains on a field that
        /// no longer appears in the layout.
        /// </summary>
        private void pivotGridControl1_FieldVisibleChanged(object sender, PivotFieldEventArgs e)
        {
            if (!e.Field.Visible)
            {
                e.Field.FilterValues.Clear();
            }
        }
        /// <summary>
        /// Shows a failed query's message, stack trace, inner exception and inner stack trace, one
        /// per line. {0} is the newline, and a missing inner exception leaves those last two lines
        /// empty.
        /// </summary>
        private void pivotGridControl_QueryException(object sender, PivotQueryExceptionEventArgs e)
        {
            MSG.Blad(string.Format("{1}{0}{2}{0}{3}{0}{4}", System.Environment.NewLine, e.Exception.Message, e.Exception.StackTrace, e.Exception.InnerException, e.Exception.InnerException != null ? e.Exception.InnerException.StackTrace : null));
        }
        #endregion

        #region Interfejs IPivotAnalysisForm        

        /// <summary>
        /// Exposes the grid for IPivotAnalysisFormType callers.
        /// </summary>
        public PivotGridControl PivotGridControl
        {
            get
            {
                return pivotGridControl;
            }
        }
        #endregion

        #region Interfejs IAnalysisFormType

        /// <summary>
        /// 'new' hides the base class member, so Pivot is returned when the member is reached
        /// through this class's type. A reference typed as BaseAnalysisControl reads the base
        /// member instead.
        /// </summary>
        public new FormType Type
        {
            get
            {
                return FormType.Pivot;
            }
        }

        /// <summary>
        /// Exposes the chart that is bound to the grid.
        /// </summary>
        public ChartControl ChartControl
        {
            get
            {
                return chartControl;
            }
        }
        #endregion

        #region Zapis/odczyt danych

        /// <summary>
        /// Asks for a target file and exports in the named format; an empty path from the dialog
        /// skips everything. HTML, MHT, PDF, RTF and TXT share the composite print link from
        /// KonfiguracjaWydruku. XLS and XLSX export the grid alone, and JPG exports the chart
        /// alone. The wait cursor is restored afterwards, and then the user may open the file.
        /// </summary>
        public void ExportTo(string title, string filter, string exportFormat, PrintConfiguration printConfiguration)
        {
            string exportFilePath = funkcje.ShowSaveFileDialog(title, filter);
            if (exportFilePath != "")
            {
                Cursor currentCursor = System.Windows.Forms.Cursor.Current;
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                switch (exportFormat)
                {
                    case "HTML":
                        KonfiguracjaWydruku(printConfiguration).ExportToHtml(exportFilePath);
                        break;
                    case "MHT":
                        KonfiguracjaWydruku(printConfiguration).ExportToMht(exportFilePath);
                        break;
                    case "PDF":
                        KonfiguracjaWydruku(printConfiguration).ExportToPdf(exportFilePath);
                        break;
                    case "XLS":
                        try
                        {
                            // A WYSIWYG export into one file with grid lines. RawDataMode is
                            // switched on just before the export call.
                            DevExpress.XtraPrinting.XlsExportOptionsEx advOptions = new DevExpress.XtraPrinting.XlsExportOptionsEx()
                            {
                                ShowGridLines = true,
                                ExportMode = XlsExportMode.SingleFile,
                                ExportType = DevExpress.Export.ExportType.WYSIWYG,
                            };

                            // Turns native formatting off for every field outside the data area
                            // before the XLS export.
                            foreach (PivotGridField item in this.pivotGridControl.Fields)
                            {
                                if (item.Area != PivotArea.DataArea)
                                    item.UseNativeFormat = DevExpress.Utils.DefaultBoolean.False;
                            }

                            advOptions.RawDataMode = true;
                            // The header areas are hidden only for the export call and shown again
                            // right after it.
                            SetOptionViewExportGrid(false);
                            this.pivotGridControl.ExportToXls(exportFilePath, advOptions);
                            SetOptionViewExportGrid(true);
                        }
                        catch (OutOfMemoryException) { MSG.Informacja("Brak pamięci aby kontynuować eksport danych."); }
                        break;
                    case "XLSX":
                        try
                        {
                            // Data-aware XLSX output without grouping or fixed panes.
                            // option_CustomizeCell rewrites each exported cell.
                            DevExpress.XtraPivotGrid.PivotXlsxExportOptions xlsxExportOptions = new DevExpress.XtraPivotGrid.PivotXlsxExportOptions()
                            {
                                ShowGridLines = true,
                                ExportMode = XlsxExportMode.SingleFile,
                                ExportType = DevExpress.Export.ExportType.DataAware,
                                AllowGrouping = DefaultBoolean.False,
                                AllowFixedColumnHeaderPanel = DefaultBoolean.False,
                                AllowFixedColumns = DefaultBoolean.False,
                            };

                            xlsxExportOptions.CustomizeCell += new DevExpress.XtraPivotGrid.CustomizePivotCellEventHandler(option_CustomizeCell);
                            this.pivotGridControl.ExportToXlsx(exportFilePath, xlsxExportOptions);
                        }
                        catch (OutOfMemoryException) { MSG.Informacja("Brak pamięci aby kontynuować eksport danych."); }
                        break;
                    case "RTF":
                        KonfiguracjaWydruku(printConfiguration).ExportToRtf(exportFilePath);
                        break;
                    case "TXT":
                        KonfiguracjaWydruku(printConfiguration).ExportToText(exportFilePath);
                        break;
                    case "JPG":
                        // Prints only the chart, through its own landscape link. The image is
                        // encoded as PNG at 300 dpi into the chosen file.
                        CompositeLink composite = new CompositeLink(new PrintingSystem());
                        PrintableComponentLink chart = new PrintableComponentLink(new PrintingSystem())
                        {
                            Component = this.chartControl,
                            VerticalContentSplitting = DevExpress.XtraPrinting.VerticalContentSplitting.Smart,
                            Landscape = true
                        };
                        composite.Links.Add(chart);
                        composite.CreateDocument();
                        ImageExportOptions opt = new ImageExportOptions()
                        {
                            Resolution = 300,
                            Format = ImageFormat.Png,
                            ExportMode = ImageExportMode.SingleFile
                        };
                        composite.ExportToImage(exportFilePath, opt);
                        break;
                }
                // The saved cursor is restored after every format, including a format that caught
                // OutOfMemoryException.
                Cursor.Current = currentCursor;

                try
                {
                    // Process.Start opens the file with the program associated with its type. A
                    // missing association raises Win32Exception, which is shown through MSG.Blad.
                    if (MSG.Pytanie("Czy chcesz otworzyć plik ?") == DialogResult.Yes)
                    {
                        System.Diagnostics.Process.Start(exportFilePath);
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    MSG.Blad(ex.Message);
                }
            }
        }

        public void PrintDlg(PrintConfiguration printConfiguration)
        {
            // Each call builds a fresh composite document from the current grid and chart before
            // opening the print dialog.
            KonfiguracjaWydruku(printConfiguration).PrintDlg();
        }

        public void ShowPreviewDlg(PrintConfiguration printConfiguration)
        {            
            // Each call builds a fresh composite document, so the preview reflects the current
            // layout and options.
            KonfiguracjaWydruku(printConfiguration).ShowPreviewDialog();
        }

        /// <summary>
        /// Saves this analysis's grid layout and chart for one user through
        /// pr_bi_ZapiszKonfiguracjeAnalizy. Nothing is saved when no field sits in any of the four
        /// areas. A return value other than 1 shows an error box, and only SqlException is caught.
        /// </summary>
        public void SaveUserConfiguration(BI_UZYTKOWNIK user)
        {           
            Stream memoryStreamPivot = new MemoryStream();
            Stream memoryStreamChart = new MemoryStream();

            // FullLayout stores all grid options, not only the field positions.
            this.pivotGridControl.SaveLayoutToStream(memoryStreamPivot, DevExpress.Utils.OptionsLayoutBase.FullLayout);
            this.chartControl.SaveToStream(memoryStreamChart);

            // Both streams are rewound, because saving leaves the position at the end and
            // ReadToEnd would otherwise read nothing.
            memoryStreamPivot.Seek(0, System.IO.SeekOrigin.Begin);
            memoryStreamChart.Seek(0, System.IO.SeekOrigin.Begin);

            StreamReader sr1 = new StreamReader(memoryStreamPivot);
            // The chart text is read as UTF-8. The grid reader uses StreamReader's default UTF-8
            // with byte-order-mark detection.
            StreamReader sr2 = new StreamReader(memoryStreamChart, Encoding.UTF8);

            try
            {
                List<PivotGridField> columnList = this.pivotGridControl.GetFieldsByArea(PivotArea.ColumnArea);
                List<PivotGridField> dataList = this.pivotGridControl.GetFieldsByArea(PivotArea.DataArea);
                List<PivotGridField> filterList = this.pivotGridControl.GetFieldsByArea(PivotArea.FilterArea);
                List<PivotGridField> rowList = this.pivotGridControl.GetFieldsByArea(PivotArea.RowArea);

                if (columnList.Count == 0 && dataList.Count == 0 && filterList.Count == 0 && rowList.Count == 0)
                {
                    MessageBox.Show("Należy wybrać co najmniej jedno pole.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    using (var connection = new SqlConnection(Data.MainDB.ConnectionString))
                    {
                        using (var command = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", connection))
                        {
                            command.Parameters.Add(new SqlParameter("@IdUzytkownika", user.ID_UZYTKOWNIKA)).Direction = System.Data.ParameterDirection.Input;
                            command.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY)).Direction = System.Data.ParameterDirection.Input;
                            command.Parameters.Add(new SqlParameter("@konf", sr1.ReadToEnd().ToString())).Direction = System.Data.ParameterDirection.Input;
                            command.Parameters.Add(new SqlParameter("@konfWykres", sr2.ReadToEnd().ToString())).Direction = System.Data.ParameterDirection.Input;
                            command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = System.Data.ParameterDirection.ReturnValue;
                            command.CommandType = CommandType.StoredProcedure;

                            connection.Open();
                            command.ExecuteNonQuery();
                            connection.Close();
                            if ((int)command.Parameters["@return_value"].Value != 1)
                            {
                                MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                MSG.Blad(ex.Message);
            }
        }

        /// <summary>
        /// Performs the same save as SaveUserConfiguration, but serializes the layouts once and
        /// writes them for each ListUserDostep entry with Dostep set, each over its own connection.
        /// A failed return value shows a message for that user and the loop continues. A
        /// SqlException ends the loop at that user.
        /// </summary>
        public void SaveUsersConfiguration(IList<ListUserDostep> listUserDostep)
        {           
            Stream memoryStreamPivot = new MemoryStream();
            Stream memoryStreamChart = new MemoryStream();

            this.pivotGridControl.SaveLayoutToStream(memoryStreamPivot, DevExpress.Utils.OptionsLayoutBase.FullLayout);
            this.chartControl.SaveToStream(memoryStreamChart);

            memoryStreamPivot.Seek(0, System.IO.SeekOrigin.Begin);
            memoryStreamChart.Seek(0, System.IO.SeekOrigin.Begin);


            StreamReader sr1 = new StreamReader(memoryStreamPivot);
            StreamReader sr2 = new StreamReader(memoryStreamChart);
            string konfPivot = sr1.ReadToEnd();
            string konfWykres = sr2.ReadToEnd();
            try
            {

                List<PivotGridField> columnList = this.pivotGridControl.GetFieldsByArea(PivotArea.ColumnArea);
                List<PivotGridField> dataList = this.pivotGridControl.GetFieldsByArea(PivotArea.DataArea);
                List<PivotGridField> filterList = this.pivotGridControl.GetFieldsByArea(PivotArea.FilterArea);
                List<PivotGridField> rowList = this.pivotGridControl.GetFieldsByArea(PivotArea.RowArea);

                if (columnList.Count == 0 && dataList.Count == 0 && filterList.Count == 0 && rowList.Count == 0)
                {
                    MessageBox.Show("Należy wybrać co najmniej jedno pole.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    foreach (ListUserDostep lud in listUserDostep)
                    {
                        if (lud.Dostep)
                        {
                            using (var connection = new SqlConnection(Data.MainDB.ConnectionString))
                            {
                                using (var command = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", connection))
                                {
                                    command.Parameters.Add(new SqlParameter("@IdUzytkownika", lud.IdUzytkownika)).Direction = System.Data.ParameterDirection.Input;
                                    command.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY)).Direction = System.Data.ParameterDirection.Input;
                                    command.Parameters.Add(new SqlParameter("@konf", konfPivot)).Direction = System.Data.ParameterDirection.Input;
                                    command.Parameters.Add(new SqlParameter("@konfWykres", konfWykres)).Direction = System.Data.ParameterDirection.Input;
                                    command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = System.Data.ParameterDirection.ReturnValue;
                                    command.CommandType = CommandType.StoredProcedure;

                                    connection.Open();
                                    command.ExecuteNonQuery();
                                    connection.Close();
                                    if ((int)command.Parameters["@return_value"].Value != 1)
                                    {
                                        MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                MSG.Blad(ex.Message);
            }
        }

        public void LoadCurrentLogInUserConfiguration()
        {
            try
            {
                using (var connection = new SqlConnection(Data.MainDB.ConnectionString))
                {
                    using (var command = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiAnalizy]", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.Add(new SqlParameter("@IdUzytkownika", Data.User.ID_UZYTKOWNIKA)).Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY)).Direction = System.Data.ParameterDirection.Input;
                        // Both layout outputs are declared varchar(max).
                        command.Parameters.Add(new SqlParameter("@konf", SqlDbType.VarChar, -1)).Direction = System.Data.ParameterDirection.Output;
                        command.Parameters.Add(new SqlParameter("@konfWykres", SqlDbType.VarChar, -1)).Direction = System.Data.ParameterDirection.Output;
                        command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = System.Data.ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();
                        if ((int)command.Parameters["@return_value"].Value == 1)
                        {
                            // DBNull.ToString() returns an empty string, so a NULL @konf is
                            // skipped by this check.
                            if (!string.IsNullOrEmpty(command.Parameters["@konf"].Value.ToString()))
                            {
                                // The layout text becomes UTF-8 bytes for RestoreLayoutFromStream.
                                // A new MemoryStream already starts at position 0.
                                Stream config_layout = new MemoryStream(Encoding.UTF8.GetBytes(command.Parameters["@konf"].Value.ToString()));
                                config_layout.Seek(0, System.IO.SeekOrigin.Begin);
                                this.pivotGridControl.RestoreLayoutFromStream(config_layout, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                            }
                            if (command.Parameters["@konfWykres"].Value != DBNull.Value)
                            {
                                Stream config_layout = new MemoryStream(Encoding.UTF8.GetBytes(command.Parameters["@konfWykres"].Value.ToString()));
                                config_layout.Seek(0, System.IO.SeekOrigin.Begin);
                                this.chartControl.LoadFromStream(config_layout);
                                // Set after loading, so the restored chart is bound to the grid.
                                chartControl.DataSource = pivotGridControl;
                                
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack trace. When called from OnLoad, this ends the
                // load.
                throw;
            }
        }

        /// <summary>
        /// Saves the dock panel arrangement through pr_bi_ZapiszKonfiguracjeOkien, keyed only by
        /// the logged-in user and not by analysis. Exceptions are rethrown.
        /// </summary>
        public void SaveDockManagerLayout()
        {
            Stream memoryStream = new MemoryStream();
            dockManager.SaveLayoutToStream(memoryStream);

            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

            XmlDocument xmlDoc = new XmlDocument();
            // Parsed so that the XML declaration can be dropped. OuterXml then sends only the root
            // element and its content.
            xmlDoc.Load(memoryStream);

            // ToList copies the matches first, because removing nodes while enumerating ChildNodes
            // would change the collection being enumerated.
            xmlDoc.ChildNodes.OfType<XmlNode>()
                .Where(x=> x.NodeType == XmlNodeType.XmlDeclaration).ToList()
                .ForEach(x=> xmlDoc.RemoveChild(x));

            try
            {
                using (var connection = new SqlConnection(Data.MainDB.ConnectionString))
                {
                    using (var command = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeOkien]", connection))
                    {
                        command.Parameters.Add(new SqlParameter("@IdUzytkownika", Data.User.ID_UZYTKOWNIKA)).Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.Add(new SqlParameter("@konf", xmlDoc.OuterXml)).Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = System.Data.ParameterDirection.ReturnValue;
                        command.CommandType = CommandType.StoredProcedure;

                        connection.Open();
                        command.ExecuteNonQuery();
                        connection.Close();
                        if ((int)command.Parameters["@return_value"].Value != 1)
                        {
                            MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Applies the stored panel layout if one exists. Unlike OnLoad, a missing layout leaves
        /// the current arrangement in place.
        /// </summary>
        public void LoadDockManagerLayout()
        {
            Stream layout_stream = funkcje.OdczytKonfiguracjiPaneli();
            if (layout_stream != null)
                this.dockManager.RestoreLayoutFromStream(layout_stream);
        }

        public void LoadDefaultDockManagerLayout()
        {
            try
            {
                int idUzytkownikaDomyslnego = 0;
                using (var connection = new SqlConnection(Data.MainDB.ConnectionString))
                {
                    using (var command = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiOkien]", connection))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        command.Parameters.Add(new SqlParameter("@IdUzytkownika", idUzytkownikaDomyslnego)).Direction = System.Data.ParameterDirection.Input;
                        command.Parameters.Add(new SqlParameter("@konf", SqlDbType.Xml, 1)).Direction = System.Data.ParameterDirection.Output;
                        command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = System.Data.ParameterDirection.ReturnValue;

                        connection.Open();
                        command.ExecuteNonQuery();
                        if ((int)command.Parameters["@return_value"].Value == 1)
                        {
                            if (command.Parameters["@konf"].Value != DBNull.Value)
                            {
                                Stream config_layout = new MemoryStream(Encoding.UTF8.GetBytes(command.Parameters["@konf"].Value.ToString()));
                                this.dockManager.RestoreLayoutFromStream(config_layout);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Konfiguracja wydruku
        /// <summary>
        /// Metoda do konfiguracji wydruku dla obu metod (Do jendego miejsca)
        /// </summary>        
        private CompositeLink KonfiguracjaWydruku(PrintConfiguration printConfiguration)
        {
            // Builds and renders the document used by printing, preview and the print-style
            // exports. It is a landscape composite link holding the grid, followed by the chart
            // when DrukujWykres is set. Its header carries the filter note, the title and the
            // print time, and a page-number footer is added when IloscStron is set.
            this.chartControl.OptionsPrint.SizeMode = PrintSizeMode.Stretch; //Dopasowywanie wielkości wykresu do szerokości strony

            // Each PrintConfiguration flag maps directly to the matching grid print option.
            this.pivotGridControl.OptionsPrint.PrintColumnHeaders = printConfiguration.PokazNaglowkiKolumn ? DefaultBoolean.True : DefaultBoolean.False;
            this.pivotGridControl.OptionsPrint.PrintDataHeaders = printConfiguration.PokazNaglowkiDanych ? DefaultBoolean.True : DefaultBoolean.False;
            this.pivotGridControl.OptionsPrint.PrintFilterHeaders = printConfiguration.PokazNaglowkiFiltrow ? DefaultBoolean.True : DefaultBoolean.False;
            this.pivotGridControl.OptionsPrint.PrintRowHeaders = printConfiguration.PokazNaglowkiWierszy ? DefaultBoolean.True : DefaultBoolean.False;

            string stronaDataCzasWydruku = null;
            Margins marginesy = null;
            Font font = null;

            var myLink = new CompositeLink();
            var printingSystem = new PrintingSystem();
            PrintableComponentLink componentLink = null;
            PrintableComponentLink componentLinkTwo = null;
            PageFooterArea footerArea = null;
            PageHeaderArea pageHeader = null;

            componentLinkTwo = new PrintableComponentLink(new PrintingSystem());

            string FilterPivot = null;
            List<string> Filter = new List<string>();

            // Collects the captions of every filtered field, in field order. The joined text is
            // rebuilt on each pass and ends up listing all of them. For example, filters on Region
            // and Rok give "Użyto filtru na wymiarach:", a new line and "Region,Rok". With no
            // filtered field, FilterPivot stays null.
            if (printConfiguration.InformacjaOFiltrach)
            {
                foreach (var item in this.pivotGridControl.Fields)
                {
                    if (item.FilterValues.HasFilter)
                        Filter.Add(item.Caption);


                    if (Filter.Count > 0)
                    {
                        FilterPivot = String.Join(",", Filter.ToArray());
                        FilterPivot = "Użyto filtru na wymiarach: " + Environment.NewLine + FilterPivot;
                    }
                }
            }

            // Without IloscStron the footer area stays null, and the pages have no footer.
            if (printConfiguration.IloscStron)
            {
                footerArea = new PageFooterArea();
                // Only the right footer slot carries text.
                footerArea.Content.AddRange(new string[] { null, null, "Strona [Strona # z #]" });
                footerArea.LineAlignment = BrickAlignment.Near;
                font = new Font("Arial", 10);
                footerArea.Font = font;
            }

            if (printConfiguration.DataCzasWydruku)
                stronaDataCzasWydruku = "Data i czas wydruku" + Environment.NewLine + "[Data wydruku][Czas wydruku]";

            font = new Font("Arial", 10);
            pageHeader = new PageHeaderArea();
            // The top margin grows from 65 to 85 when the filter note adds lines to the header.
            if (string.IsNullOrEmpty(FilterPivot))
                marginesy = new Margins(65, 65, 65, 60);
            else
                marginesy = new Margins(65, 65, 85, 60);

            // The three entries fill the header's left, center and right slots. A null entry
            // leaves its slot empty.
            pageHeader.Content.AddRange(new string[] { FilterPivot, printConfiguration.NazwaWydruku, stronaDataCzasWydruku });
            pageHeader.LineAlignment = BrickAlignment.Center;
            pageHeader.Font = font;

            PageHeaderFooter pageHeaderFooter = new PageHeaderFooter(pageHeader, footerArea);
            myLink.PrintingSystem = new PrintingSystem();
            myLink.Landscape = true;
            myLink.PageHeaderFooter = pageHeaderFooter;
            myLink.Margins = marginesy;

            // The grid link is added first, so the chart, when printed, follows the grid.
            componentLinkTwo.Component = pivotGridControl;
            if (printConfiguration.DrukujWykres)
            {
                componentLink = new PrintableComponentLink(new PrintingSystem())
                {
                    Margins = marginesy,
                    Component = this.chartControl
                };
            }
            if (printConfiguration.DrukujWykres)
            {
                myLink.Links.AddRange(new object[] { componentLinkTwo, componentLink });
            }
            else
            {
                myLink.Links.AddRange(new object[] { componentLinkTwo });
            }

            // The document is created here, so callers can print, preview or export the returned
            // link straight away.
            myLink.CreateDocument();
            return myLink;
        }
        #endregion
        
        #region Export do excela
        /// <summary>
        /// Adjusts each cell of the data-aware XLSX export. Headers keep the default output. Row
        /// and column values are written as their display text, with an empty display text becoming
        /// an empty cell. Data cells whose value prints as empty become empty, and the four ratio
        /// fields get the "0.00%" format.
        /// </summary>
        private void option_CustomizeCell(DevExpress.XtraPivotGrid.CustomizePivotCellEventArgs e)
        {
            if (e.ExportArea == DevExpress.XtraPivotGrid.PivotExportArea.Headers)
                return;
            if (e.ExportArea == DevExpress.XtraPivotGrid.PivotExportArea.Row || e.ExportArea == DevExpress.XtraPivotGrid.PivotExportArea.Column)
            {
                if (e.Value != null)
                    e.Value = string.IsNullOrEmpty(e.ValueItemInfo.Item.DisplayText) ? null : e.ValueItemInfo.Item.DisplayText;
            }
            if (e.ExportArea == DevExpress.XtraPivotGrid.PivotExportArea.Data && e.Value != null
                && string.IsNullOrEmpty(e.Value.ToString()))
                e.Value = null;

            if (e.ExportArea == DevExpress.XtraPivotGrid.PivotExportArea.Data)
            {
                if (e.CellItemInfo.DataField.Name == "fieldMara" || e.CellItemInfo.DataField.Name == "fieldNarzut"
                    || e.CellItemInfo.DataField.Name == "fieldZmianasprzedaymiesic"
                    || e.CellItemInfo.DataField.Name == "fieldZmianasprzedayrok")
                {
                    e.Formatting.FormatString = "0.00%";
                }
            }
            // Set for every non-header cell, including cells left unchanged above, so the adjusted
            // values are used.
            e.Handled = true;
        }

        /// <summary>
        /// Shows or hides the data, filter, column and row header areas together. ExportTo hides
        /// them only around the XLS export.
        /// </summary>
        private void SetOptionViewExportGrid(bool trueFalse)
        {
            this.pivotGridControl.OptionsView.ShowDataHeaders = trueFalse;
            this.pivotGridControl.OptionsView.ShowFilterHeaders = trueFalse;
            this.pivotGridControl.OptionsView.ShowColumnHeaders = trueFalse;
            this.pivotGridControl.OptionsView.ShowRowHeaders = trueFalse;
        }

        /// <summary>
        /// Empty handler; the OLAP query is left as it is.
        /// </summary>
        private void pivotGridControl_OLAPQueryData(object sender, PivotOlapQueryDataEventArgs e)
        {
        }

        /// <summary>
        /// Empty handler; a query timeout raises no message here.
        /// </summary>
        private void pivotGridControl_OLAPQueryTimeout(object sender, EventArgs e)
        {
        }
        #endregion
     
        #region Operacje na menu kotekstowym
        /// <summary>
        /// Adds "Usuń pole kalkulowane" for values of unbound fields and adds "Kopiuj komórkę" to
        /// every grid menu. Each item keeps what its click handler needs in Tag: the field itself,
        /// or the menu type and field as an object array.
        /// </summary>
        private void pivotGridControl_PopupMenuShowing(object sender, DevExpress.XtraPivotGrid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == PivotGridMenuType.FieldValue && e.Field.IsUnbound())
            {
                DXMenuItem removeCaclulatedField = new DXMenuItem("Usuń pole kalkulowane");
                removeCaclulatedField.Tag = e.Field;
                removeCaclulatedField.Click += new EventHandler(OnDeleteUnboundField);
                e.Menu.Items.Add(removeCaclulatedField);
            }

            DXMenuItem menuCopyCell = new DXMenuItem("Kopiuj komórkę");
            menuCopyCell.Tag = new object[] { e.MenuType, e.Field };
            menuCopyCell.Click += new EventHandler(OnCopyCellValue);
            e.Menu.Items.Add(menuCopyCell);
        }

        /// <summary>
        /// Removes the unbound field stored in the item's Tag from the grid.
        /// </summary>
        void OnDeleteUnboundField(object sender, EventArgs e)
        {
            pivotGridControl.Fields.Remove(((DXMenuItem)sender).Tag as PivotGridField);
        }

        /// <summary>
        /// For a field-value menu this copies the field's caption; for a cell menu it copies the
        /// selected cells. Other menu types copy nothing.
        /// </summary>
        void OnCopyCellValue(object sender, EventArgs e)
        {
            object[] tag = (object[])((DXMenuItem)sender).Tag;
            PivotGridMenuType mnuType = (PivotGridMenuType)tag[0];
            PivotGridField field = tag[1] as PivotGridField;
            if (mnuType == PivotGridMenuType.FieldValue)
            {
                Clipboard.SetText(field.Caption);
            }
            if (mnuType == PivotGridMenuType.Cell)
            {
                pivotGridControl.Cells.CopySelectionToClipboard();
            }
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Disposes the designer container's components, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer-built control tree. Three root dock panels hold the field list, the chart, and
        /// the grid with its status label beneath it. The grid's event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalizaPivotControl));
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.dockPanelFieldList = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dockPanelChart = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.chartControl = new DevExpress.XtraCharts.ChartControl();
            this.dockPanelPivot = new DevExpress.XtraBars.Docking.DockPanel();
            this.dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            this.pivotGridControl = new PELSANIA.RALSAVEL.ANALIZY.Control.PivotGridControlEx.PivotGridControlEx();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.statusFunction = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.dockPanelFieldList.SuspendLayout();
            this.dockPanelChart.SuspendLayout();
            this.dockPanel4_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).BeginInit();
            this.dockPanelPivot.SuspendLayout();
            this.dockPanel3_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager
            // 
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.DockingOptions.FloatOnDblClick = false;
            this.dockManager.DockingOptions.ShowCloseButton = false;
            this.dockManager.Form = this;
            this.dockManager.Images = this.imageCollection;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dockPanelFieldList,
            this.dockPanelChart,
            this.dockPanelPivot});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            this.dockManager.PopupMenuShowing += new DevExpress.XtraBars.Docking.PopupMenuShowingEventHandler(this.dockManager1_PopupMenuShowing);
            // 
            // barAndDockingController
            // 
            this.barAndDockingController.PaintStyleName = "Skin";
            this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "FieldsCustomization.Icon.png");
            this.imageCollection.Images.SetKeyName(1, "ChartGeneralOptions.Icon.png");
            this.imageCollection.Images.SetKeyName(2, "OLAP.Icon.png");
            this.imageCollection.Images.SetKeyName(3, "analizy_ikona.ico");
            // 
            // dockPanelFieldList
            // 
            this.dockPanelFieldList.Controls.Add(this.dockPanel2_Container);
            this.dockPanelFieldList.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dockPanelFieldList.ID = new System.Guid("e1b4545b-2a46-4a57-be54-8e893a55a2f0");
            this.dockPanelFieldList.ImageOptions.ImageIndex = 0;
            this.dockPanelFieldList.Location = new System.Drawing.Point(0, 0);
            this.dockPanelFieldList.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dockPanelFieldList.Name = "dockPanelFieldList";
            this.dockPanelFieldList.OriginalSize = new System.Drawing.Size(211, 200);
            this.dockPanelFieldList.Size = new System.Drawing.Size(241, 848);
            this.dockPanelFieldList.Text = "Lista pól";
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Location = new System.Drawing.Point(4, 32);
            this.dockPanel2_Container.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(231, 812);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // dockPanelChart
            // 
            this.dockPanelChart.Controls.Add(this.dockPanel4_Container);
            this.dockPanelChart.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dockPanelChart.FloatVertical = true;
            this.dockPanelChart.ID = new System.Guid("55da20db-a6cc-4dc9-956a-0a0187a4e3ad");
            this.dockPanelChart.ImageOptions.ImageIndex = 1;
            this.dockPanelChart.Location = new System.Drawing.Point(241, 447);
            this.dockPanelChart.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dockPanelChart.Name = "dockPanelChart";
            this.dockPanelChart.OriginalSize = new System.Drawing.Size(200, 338);
            this.dockPanelChart.Size = new System.Drawing.Size(802, 401);
            this.dockPanelChart.Text = "Wykres";
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Controls.Add(this.chartControl);
            this.dockPanel4_Container.Location = new System.Drawing.Point(4, 34);
            this.dockPanel4_Container.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            this.dockPanel4_Container.Size = new System.Drawing.Size(794, 363);
            this.dockPanel4_Container.TabIndex = 0;
            // 
            // chartControl
            // 
            this.chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartControl.Legend.LegendID = -1;
            this.chartControl.Legend.MaxHorizontalPercentage = 30D;
            this.chartControl.Legend.Name = "Default Legend";
            this.chartControl.Location = new System.Drawing.Point(0, 0);
            this.chartControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.chartControl.Name = "chartControl";
            this.chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            this.chartControl.SeriesTemplate.LabelsVisibility = DevExpress.Utils.DefaultBoolean.True;
            this.chartControl.Size = new System.Drawing.Size(794, 363);
            this.chartControl.TabIndex = 0;
            // 
            // dockPanelPivot
            // 
            this.dockPanelPivot.Controls.Add(this.dockPanel3_Container);
            this.dockPanelPivot.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.dockPanelPivot.ID = new System.Guid("0533da4f-9de3-49d1-a09f-6bd9024189b5");
            this.dockPanelPivot.ImageOptions.ImageIndex = 2;
            this.dockPanelPivot.Location = new System.Drawing.Point(241, 0);
            this.dockPanelPivot.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dockPanelPivot.Name = "dockPanelPivot";
            this.dockPanelPivot.Options.ShowAutoHideButton = false;
            this.dockPanelPivot.OriginalSize = new System.Drawing.Size(584, 344);
            this.dockPanelPivot.Size = new System.Drawing.Size(802, 447);
            this.dockPanelPivot.Text = "Tabela przestawna";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.pivotGridControl);
            this.dockPanel3_Container.Controls.Add(this.panelControl1);
            this.dockPanel3_Container.Location = new System.Drawing.Point(4, 32);
            this.dockPanel3_Container.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(794, 411);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // pivotGridControl
            // 
            this.pivotGridControl.Appearance.Cell.Options.UseTextOptions = true;
            this.pivotGridControl.Appearance.Cell.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.None;
            this.pivotGridControl.Appearance.Cell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.pivotGridControl.Appearance.Cell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.pivotGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pivotGridControl.Location = new System.Drawing.Point(0, 0);
            this.pivotGridControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.pivotGridControl.Name = "pivotGridControl";
            this.pivotGridControl.OptionsChartDataSource.DataProvideMode = DevExpress.XtraPivotGrid.PivotChartDataProvideMode.UseCustomSettings;
            this.pivotGridControl.OptionsChartDataSource.MaxAllowedPointCountInSeries = 0;
            this.pivotGridControl.OptionsChartDataSource.MaxAllowedSeriesCount = 0;
            this.pivotGridControl.OptionsChartDataSource.ProvideColumnGrandTotals = true;
            this.pivotGridControl.OptionsChartDataSource.ProvideColumnTotals = true;
            this.pivotGridControl.OptionsChartDataSource.ProvideRowGrandTotals = true;
            this.pivotGridControl.OptionsChartDataSource.ProvideRowTotals = true;
            this.pivotGridControl.OptionsDataField.RowHeaderWidth = 134;
            this.pivotGridControl.OptionsLayout.AddNewGroups = true;
            this.pivotGridControl.OptionsLayout.StoreAllOptions = true;
            this.pivotGridControl.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.pivotGridControl.OptionsView.RowTreeOffset = 27;
            this.pivotGridControl.OptionsView.RowTreeWidth = 134;
            this.pivotGridControl.OptionsView.ShowCustomTotalsForSingleValues = true;
            this.pivotGridControl.Size = new System.Drawing.Size(794, 367);
            this.pivotGridControl.TabIndex = 0;
            this.pivotGridControl.CustomExportCell += new System.EventHandler<DevExpress.XtraPivotGrid.CustomExportCellEventArgs>(this.pivotGridControl1_CustomExportCell);
            this.pivotGridControl.QueryException += new DevExpress.XtraPivotGrid.PivotQueryExceptionEventHandler(this.pivotGridControl_QueryException);
            this.pivotGridControl.OLAPQueryData += new System.EventHandler<DevExpress.XtraPivotGrid.PivotOlapQueryDataEventArgs>(this.pivotGridControl_OLAPQueryData);
            this.pivotGridControl.OLAPQueryTimeout += new System.EventHandler(this.pivotGridControl_OLAPQueryTimeout);
            this.pivotGridControl.CellDoubleClick += new DevExpress.XtraPivotGrid.PivotCellEventHandler(this.pivotGridControl1_CellDoubleClick);
            this.pivotGridControl.CustomDrawCell += new DevExpress.XtraPivotGrid.PivotCustomDrawCellEventHandler(this.pivotGridControl1_CustomDrawCell);
            this.pivotGridControl.CustomDrawFieldValue += new DevExpress.XtraPivotGrid.PivotCustomDrawFieldValueEventHandler(this.pivotGridControl1_CustomDrawFieldValue);
            this.pivotGridControl.FieldVisibleChanged += new DevExpress.XtraPivotGrid.PivotFieldEventHandler(this.pivotGridControl1_FieldVisibleChanged);
            this.pivotGridControl.CellSelectionChanged += new System.EventHandler(this.pivotGridControl1_CellSelectionChanged);
            this.pivotGridControl.PopupMenuShowing += new DevExpress.XtraPivotGrid.PopupMenuShowingEventHandler(this.pivotGridControl_PopupMenuShowing);
            this.pivotGridControl.CustomCellDisplayText += new DevExpress.XtraPivotGrid.PivotCellDisplayTextEventHandler(this.pivotGridControl1_CustomCellDisplayText);
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.statusFunction);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 367);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(794, 44);
            this.panelControl1.TabIndex = 0;
            // 
            // statusFunction
            // 
            this.statusFunction.Location = new System.Drawing.Point(7, 7);
            this.statusFunction.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.statusFunction.Name = "statusFunction";
            this.statusFunction.Size = new System.Drawing.Size(0, 19);
            this.statusFunction.TabIndex = 0;
            // 
            // AnalizaPivotControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dockPanelPivot);
            this.Controls.Add(this.dockPanelChart);
            this.Controls.Add(this.dockPanelFieldList);
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "AnalizaPivotControl";
            this.Size = new System.Drawing.Size(1043, 848);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.dockPanelFieldList.ResumeLayout(false);
            this.dockPanelChart.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chartControl)).EndInit();
            this.dockPanelPivot.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pivotGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        
        /// <summary>
        /// Owns the three root panels. Its layout is what SaveDockManagerLayout stores and what
        /// RestoreLayoutFromStream replaces.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelPivot;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel3_Container;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelChart;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel4_Container;
        /// <summary>
        /// Public, unlike the other panels. It hosts the field list shown through
        /// FieldsCustomization.
        /// </summary>
        public DevExpress.XtraBars.Docking.DockPanel dockPanelFieldList;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The grid, of type PivotGridControlEx, that every handler in this class works on; the
        /// chart uses it as its data source.
        /// </summary>
        private PELSANIA.RALSAVEL.ANALIZY.Control.PivotGridControlEx.PivotGridControlEx pivotGridControl;
        private PanelControl panelControl1;
        /// <summary>
        /// Label in the bottom panel that UpdateLabel fills with the selection summary.
        /// </summary>
        private LabelControl statusFunction;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.Utils.ImageCollection imageCollection;
        /// <summary>
        /// Chart in the bottom dock panel, bound to the grid by KonfiguracjaWykresu.
        /// </summary>
        private ChartControl chartControl;
    }
}
