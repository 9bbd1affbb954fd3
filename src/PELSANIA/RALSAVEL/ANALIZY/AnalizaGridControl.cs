/*
 * Shows one user analysis as a grid and a chart in two tabbed dock panels, with the analysis taken
 * from the base class. On construction a stored procedure supplies the query, view name, key
 * column and filter text. The query's column schema is read into an empty DataTable, and the grid
 * is bound to an XPO instant-feedback source built from that schema with the filter fixed.
 * Per-column summary types are then read from the database and applied to the grid footer. On Load
 * the logged-in user's saved grid and chart layouts are restored and the columns are best-fitted.
 * The interface members export, print and preview the view, and save or restore the grid, chart
 * and dock layouts, mostly through stored procedures on MainDB's connection string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers;
using PELSANIA.RALSAVEL.Administrator;
using DevExpress.Data.Filtering;
using DevExpress.XtraBars;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using DevExpress.Xpo;
using System.Diagnostics;
using PELSANIA.RALSAVEL.RD.Base;
using System.Xml;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// The analysis id (Analiza.ID_UZYTK_ANALIZY) is the key for the per-analysis database calls:
    /// loading parameters, loading summaries, and saving and loading the grid and chart layout. The
    /// dock layout calls are keyed only by user id.
    /// </summary>
    public class AnalizaGridControl : BaseAnalysisControl, IAnalysisFormType, IFormType
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Init binds this control to the instant-feedback source. gridView is the only view in its
        /// ViewCollection.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        /// <summary>
        /// The chart is bound to the XPServerCollectionSource property in Init, and bound to it
        /// again after a saved chart layout is loaded.
        /// </summary>
        private DevExpress.XtraCharts.ChartControl chartControl;
        /// <summary>
        /// This manager owns the tabbed container that holds the "Lista" and "Wykres" panels. Its
        /// layout is saved and restored as XML by the dock-layout methods below.
        /// </summary>
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelGrid;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelChart;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.Utils.ImageCollection imageCollection;

        // ------------------------------------------------------------
        // PROPERTIES
        // ------------------------------------------------------------
        private XPServerCollectionSource XPServerCollectionSource { get; set; }

        // ------------------------------------------------------------
        // CONSTRUCTORS AND/OR DESTRUCTORS
        // ------------------------------------------------------------

        /// <summary>
        ///   Initializes an instance of the AnalizaGridControl class.
        /// </summary>
        public AnalizaGridControl(BI_UZYTK_ANALIZA analiza)
            : base( analiza )
        {
            // InitializeComponent must run first because it creates gridView, gridControl and
            // chartControl, which ConfGridControl and Init use. ConfGridControl runs before Init,
            // so the view options are in place before the data source is attached.
            InitializeComponent();
            ConfGridControl();
            Init();
        }

        /// <summary>
        /// Turns on the find panel, the auto-filter row and the footer. The footer is where the
        /// summaries set in Init appear. AlwaysVisible, ShowAutoFilterRow and ShowFooter repeat the
        /// designer values; AllowFindPanel is set only here.
        /// </summary>
        private void ConfGridControl()
        {
            gridView.OptionsFind.AllowFindPanel = true;
            gridView.OptionsFind.AlwaysVisible = true;
            gridView.OptionsView.ShowAutoFilterRow = true;
            gridView.OptionsView.ShowFooter = true;
        }

        /// <summary>
        /// The steps run in order: fetch the parameters, read the column schema, build and bind the
        /// XPO source, apply the footer summaries, then bind the chart. A single SqlConnection
        /// serves both the schema read and the summary query.
        /// </summary>
        private void Init()
        {
            // Every later step depends on these four values. The query gives the schema, the view
            // name names the table, the key column identifies rows, and Where becomes the fixed
            // filter.
            ListWymaganeParametry ListaWymaganychParametrow = RetWymaganeParametry();
            //Konfigurujemy grida

            using (SqlConnection conn = new SqlConnection(((RalsavelDatabase)ApplicationLaunching.Data.MainDB).ConnectionString))
            {
                conn.Open();
                // Only columns and their types go into this table, never rows. The table takes the
                // view name returned by the procedure.
                DataTable tempStrukturaKolumn = new DataTable(ListaWymaganychParametrow.NazwaWidoku);

                SqlDataAdapter tempAdapter = new SqlDataAdapter(ListaWymaganychParametrow.Zapytanie, conn);
                // FillSchema with SchemaType.Source reads column metadata for the query without
                // loading any data rows. The adapter is not used again to fetch data.
                tempAdapter.FillSchema(tempStrukturaKolumn, SchemaType.Source);

                // Grid rows are fetched by XPO through this data layer, which uses MainDB's native
                // connection provider, not the SqlConnection opened above.
                var tempLayer = new SimpleDataLayer(ApplicationLaunching.Data.MainDB.NativeConnectionProvider);
                // This session is used here only for its metadata dictionary, which
                // DynamicViewClassInfo needs to build a persistent class from the schema table.
                Session session = new Session(tempLayer);
                // The instant-feedback source loads rows in the background as the grid asks for
                // them. KolumnaKlucz names the column that identifies each row.
                var tempFeedbackSource = new XPInstantFeedbackSource( new DynamicViewClassInfo(session.Dictionary, tempStrukturaKolumn,  ListaWymaganychParametrow.KolumnaKlucz));

                // Every resolve request gets its own new Session, built on the layer above.
                // A session handed back through DismissSession is disposed.
                tempFeedbackSource.ResolveSession += (s, e) => { e.Session = new Session(tempLayer); }; 
                tempFeedbackSource.DismissSession += (s, e) => { (e.Session as IDisposable)?.Dispose(); };
                //Tutaj ustawiamy filtr bezpieczeństwa
                tempFeedbackSource.FixedFilterCriteria = CriteriaOperator.Parse( ListaWymaganychParametrow.Where );

                // The fixed filter is set before binding, so the grid's first request is already
                // filtered.
                gridControl.DataSource = tempFeedbackSource;
                // The columns must exist before their summaries are set below.
                gridControl.ForceInitialize();

                // The batch first looks up the view id for this analysis, then lists that view's
                // columns where DOSTEP = 1, ordered by ID, mapping a NULL summary type to 'None'.
                // If no view row matches, @id_widoku stays NULL, the second SELECT returns no
                // rows, and every column keeps its default summary.
                SqlCommand tempSqlCommand = new SqlCommand(@"DECLARE @id_widoku NUMERIC(18,0)
                                        SELECT @id_widoku = ID_WIDOKU FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @id_uzytk_analiza
                                        SELECT NAZWA_KOLUMNY, ISNULL(TYP_PODSUMOWANIA,'None') AS TYP_PODSUMOWANIA FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO WHERE ID_WIDOKU = @id_widoku AND DOSTEP = 1 ORDER BY ID", conn)
                {
                    CommandType = CommandType.Text
                };
                tempSqlCommand.Parameters.Add( "id_uzytk_analiza", SqlDbType.Int );
                // The analysis id feeds @id_uzytk_analiza in the batch above.
                tempSqlCommand.Parameters[ "id_uzytk_analiza" ].Value = Analiza.ID_UZYTK_ANALIZY;
                // Only SqlException is caught. Its message is shown through MSG.Blad, any
                // summaries applied before the failure stay in place, and Init goes on to bind the
                // chart.
                try
                {
                    // The SELECT that assigns the variable returns no result set, so the reader's
                    // first and only result set is the column list.
                    SqlDataReader tempReader = tempSqlCommand.ExecuteReader();
                    while (tempReader.Read())
                    {
                        // Only the six listed summary names are handled. Any other value leaves
                        // the column's summary unchanged. If a column appears twice, the later row
                        // wins. A column that the grid does not have is skipped.
                        if (gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()] == null)
                            continue;
                        // The match is case-sensitive, so 'sum' changes nothing while 'Sum' gives
                        // the footer text "Suma = {0}" with a Sum total. Each case sets the
                        // display format before the summary type.
                        switch (tempReader["TYP_PODSUMOWANIA"].ToString())
                        {
                            case "Sum":
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.DisplayFormat = "Suma = {0}";
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                                break;

                            case "Min":
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.DisplayFormat = "Min = {0}";
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Min;
                                break;

                            case "Max":
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.DisplayFormat = "Max = {0}";
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Max;
                                break;

                            case "Average":
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.DisplayFormat = "Średnia = {0}";
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Average;
                                break;

                            case "Count":
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.DisplayFormat = "Ilość = {0}";
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
                                break;

                            // This case also covers NULL, which ISNULL turns into 'None'. Only the
                            // summary type is cleared; the display format is left as it was.
                            case "None":
                                gridView.Columns[tempReader["NAZWA_KOLUMNY"].ToString()].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
                                break;
                        }
                    }
                    tempReader.Close();
                }
                catch (SqlException tempException)
                {
                    MSG.Blad(tempException.Message);
                }


                // The using block would also dispose the connection. The explicit Close releases
                // it before the chart is bound.
                conn.Close();
            }
            //Chart DataSource
            chartControl.DataSource = XPServerCollectionSource;



        }

        /// <summary>
        /// Metoda wykonuje procedure składowa w której zwracane są wymagane parametry
        /// Takie jak zapytanie, nazwa widoku, nazwa kolumny klucz
        /// </summary>
        /// <returns>Obiekt zawierający listę wymaganych parametrów</returns>
        private ListWymaganeParametry RetWymaganeParametry()
        {
            // The procedure takes the analysis id and the start-up mode as inputs and returns four
            // output parameters. Convert.ToString turns a NULL output (DBNull) into an empty
            // string rather than null.
            ListWymaganeParametry tempWymaganeParametry = new ListWymaganeParametry();
            try
            {
                SqlConnection tempConnection = new SqlConnection(((RalsavelDatabase)ApplicationLaunching.Data.MainDB).ConnectionString);
                SqlCommand tempCommand = new SqlCommand("[dbo].[pr_bi_PobierzWymaganeParametryWidokGrid]", tempConnection);
                tempCommand.Parameters.Add( new SqlParameter( "@id_uzytk_analiza", Analiza.ID_UZYTK_ANALIZY ) ).Direction = ParameterDirection.Input;
                tempCommand.Parameters.Add( new SqlParameter( "@kontekst", Singleton<ApplicationParameters>.Instance.StartUpMode ) ).Direction = ParameterDirection.Input;
                // A size of -1 maps to varchar(max), so a long query or filter is not truncated.
                // View and key-column names are capped at 255 characters.
                tempCommand.Parameters.Add( new SqlParameter( "@zapytanie", SqlDbType.VarChar, -1 ) ).Direction = ParameterDirection.Output;
                tempCommand.Parameters.Add( new SqlParameter( "@nazwaWidoku", SqlDbType.VarChar, 255 ) ).Direction = ParameterDirection.Output;
                tempCommand.Parameters.Add( new SqlParameter( "@kolumnaKlucz", SqlDbType.VarChar, 255 ) ).Direction = ParameterDirection.Output;
                tempCommand.Parameters.Add( new SqlParameter( "@where", SqlDbType.VarChar, -1 ) ).Direction = ParameterDirection.Output;

                tempCommand.CommandType = CommandType.StoredProcedure;

                tempConnection.Open();
                // Output parameter values can be read only after the command has run.
                tempCommand.ExecuteNonQuery();
                tempWymaganeParametry.Zapytanie = Convert.ToString( tempCommand.Parameters[ "@zapytanie" ].Value );
                tempWymaganeParametry.NazwaWidoku = Convert.ToString( tempCommand.Parameters[ "@nazwaWidoku" ].Value );
                tempWymaganeParametry.KolumnaKlucz = Convert.ToString( tempCommand.Parameters[ "@kolumnaKlucz" ].Value );
                tempWymaganeParametry.Where = Convert.ToString( tempCommand.Parameters[ "@where" ].Value );
                tempConnection.Close();

                return tempWymaganeParametry;
            }
            catch (Exception e)
            {
                // Any failure, including failing to open the connection, shows a message box and
                // returns null instead of the parameters.
                MessageBox.Show("Wystąpił błąd: " + e.Message.ToString(), "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return null;
            }
        }
        #region Implementacja IAnalysisFormType

            /// <summary>
            /// Typ kontrolki 
            /// </summary>
            public FormType Type => FormType.Grid;
            /// <summary>
            /// Exposes the chart to callers that work through the analysis-form interface.
            /// </summary>
            public ChartControl ChartControl
            {
                get { return chartControl; }
            }

            /// <summary>
            /// The user picks a path through funkcje.ShowSaveFileDialog; an empty string means
            /// nothing is exported. exportFormat is matched by exact, case-sensitive text. Each
            /// format except "JPG" exports the grid as currently shown.
            /// </summary>
            public void ExportTo( string title, string filter, string exportFormat, PrintConfiguration printConfiguration )
            {
                string tempPath = funkcje.ShowSaveFileDialog(title, filter);
                if (tempPath != "")
                {
                    // The current cursor is saved so it can be restored after the export finishes.
                    Cursor tempKursor = Cursor.Current;
                    Cursor.Current = Cursors.WaitCursor;

                    switch (exportFormat)
                    {
                        case "HTML":
                            gridControl.ExportToHtml(tempPath);
                            break;
                        case "MHT":
                            gridControl.ExportToMht(tempPath);
                            break;
                        case "PDF":
                            gridControl.ExportToPdf(tempPath);
                            break;
                        case "XLS":
                            try
                            {
                                // RawDataMode exports plain values without grid styling, and
                                // TextExportMode.Value writes cell values rather than their
                                // formatted text. SingleFile keeps all rows in one file.
                                XlsExportOptions tempOption = new XlsExportOptions()
                                {
                                    ShowGridLines = true,
                                    TextExportMode = TextExportMode.Value,
                                    ExportMode = XlsExportMode.SingleFile,
                                    RawDataMode = true
                                };

                                gridControl.ExportToXls( tempPath, tempOption);
                            }
                            catch (OutOfMemoryException)
                            {
                                // Running out of memory is caught only for XLS and XLSX. It is
                                // reported as information, and the method still goes on to the
                                // prompt to open the file.
                                MSG.Informacja("Brak pamięci aby kontynuować eksport danych.");
                            }
                            break;
                        case "XLSX":
                            try
                            {
                                XlsxExportOptions tempOption = new XlsxExportOptions()
                                {
                                    ShowGridLines = true,
                                    TextExportMode = TextExportMode.Value,
                                    RawDataMode = true
                                };

                                gridControl.ExportToXlsx( tempPath, tempOption);
                            }
                            catch (OutOfMemoryException)
                            {
                                MSG.Informacja("Brak pamięci aby kontynuować eksport danych.");
                            }
                            break;
                        case "RTF":
                            gridControl.ExportToRtf(tempPath);
                            break;
                        case "TXT":
                            gridControl.ExportToText(tempPath);
                            break;
                        // Despite its label, this case exports only the chart, not the grid, as
                        // one PNG image at 300 dpi. A composite link holds a single landscape
                        // printable link that renders the chart.
                        case "JPG":

                            CompositeLink compositeLink = new CompositeLink(new PrintingSystem());
                            PrintableComponentLink printableComponentLink1 = new PrintableComponentLink(new PrintingSystem()) { Component = this.chartControl, VerticalContentSplitting = VerticalContentSplitting.Smart, Landscape = true };
                            compositeLink.Links.Add(printableComponentLink1);
                            compositeLink.CreateDocument();
                            ImageExportOptions options = new ImageExportOptions() { Resolution = 300, Format = System.Drawing.Imaging.ImageFormat.Png, ExportMode = ImageExportMode.SingleFile }; 
                            compositeLink.ExportToImage( tempPath, options );
                            break;


                    }
                    // The cursor is restored before the yes/no question, so the user does not see
                    // the wait cursor over the dialog.
                    Cursor.Current = tempKursor;
                    try
                    {
                        if ( MSG.Pytanie( "Czy chcesz otworzyć plik ?" ) == System.Windows.Forms.DialogResult.Yes )
                        {
                            // Process.Start with a file path opens it in the application the shell
                            // associates with it. A Win32Exception, for example when no
                            // application is associated, is shown as an error.
                            Process.Start( tempPath );
                        }
                    }
                    catch(Win32Exception e)
                    {
                        MSG.Blad(e.Message);
                    }

                }
            }


            /// <summary>
            /// Tylko dla grida
            /// </summary>
            /// <param name="printConfiguration"></param>
            public void PrintDlg( PrintConfiguration printConfiguration )
            {
                // W przypadku grid defaultowa konfiguracjia wykorzystywana
                gridControl.PrintDialog();
            }

            /// <summary>
            /// Opens the grid's own print preview with the library's default settings. The chart is
            /// not included.
            /// </summary>
            public void ShowPreviewDlg(PrintConfiguration printConfiguration)
            {
                // W przypadku grid defaultowa konfiguracjia wykorzystywana
                gridControl.ShowPrintPreview();
            }

            /// <summary>
            /// Serializes the full grid layout and the chart into memory streams, reads both back
            /// as text, and sends them to the save procedure with the given user's id and the
            /// analysis id. Any return value other than 1 is raised as an exception, and all errors
            /// reach the caller.
            /// </summary>
            public void SaveUserConfiguration( BI_UZYTKOWNIK user )
            {
                Stream tempDataViewLayout = new MemoryStream();
                Stream tempChartLayout = new MemoryStream();

                gridView.SaveLayoutToStream( tempDataViewLayout, DevExpress.Utils.OptionsLayoutBase.FullLayout );
                chartControl.SaveToStream( tempChartLayout );

                // Saving leaves each stream positioned at its end. Without rewinding, the readers
                // would return empty strings.
                tempDataViewLayout.Seek( 0, SeekOrigin.Begin );
                tempChartLayout.Seek( 0, SeekOrigin.Begin );

                StreamReader tempStreamReader = new StreamReader( tempDataViewLayout );
                // The chart text is read explicitly as UTF-8. LoadCurrentLogInUserConfiguration
                // re-encodes both texts as UTF-8 when restoring them.
                StreamReader tempStreamReader2 = new StreamReader( tempChartLayout, Encoding.UTF8 );
                try
                {
                    //Zapic widoku grida oraz wykresu do bazy
                    SqlConnection tempConnection = new SqlConnection( ((RalsavelDatabase)ApplicationLaunching.Data.MainDB).ConnectionString );
                    SqlCommand tempCommand = new SqlCommand( "[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", tempConnection );
                    tempCommand.Parameters.Add( new SqlParameter( "@IdUzytkownika", user.ID_UZYTKOWNIKA ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@konf", tempStreamReader.ReadToEnd().ToString() ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@konfWykres", tempStreamReader2.ReadToEnd().ToString() ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@return_value", SqlDbType.Int ) ).Direction = ParameterDirection.ReturnValue;

                    tempCommand.CommandType = CommandType.StoredProcedure;

                    tempConnection.Open();
                    tempCommand.ExecuteNonQuery();
                    tempConnection.Close();

                    // The return value is only available after ExecuteNonQuery. A value other than
                    // 1 becomes a generic exception that the catch below passes on to the caller
                    // unchanged.
                    if ( (int) tempCommand.Parameters[ "@return_value" ].Value != 1 )
                    {
                        throw new Exception("Wystąpił błąd podczas zapisu konfigracji.");
                    }
                }
                catch
                {
                    throw;
                }
            }

            public void SaveUsersConfiguration(IList<ListUserDostep> listUserDostep)
            {
            }

            /// <summary>
            /// Reads the saved layouts for the logged-in user from ApplicationLaunching.Data.User,
            /// not for a user passed in. Nothing is restored unless the procedure returns 1.
            /// </summary>
            public void LoadCurrentLogInUserConfiguration()
            {
                try
                {
                    SqlConnection tempConnection = new SqlConnection(((RalsavelDatabase)ApplicationLaunching.Data.MainDB).ConnectionString);
                    SqlCommand tempCommand = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiAnalizy]", tempConnection);
                    tempCommand.CommandType = CommandType.StoredProcedure;
                    tempCommand.Parameters.Add( new SqlParameter( "@IdUzytkownika", ApplicationLaunching.Data.User.ID_UZYTKOWNIKA ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@konf", SqlDbType.VarChar, -1) ).Direction = ParameterDirection.Output;
                    tempCommand.Parameters.Add( new SqlParameter( "@konfWykres", SqlDbType.VarChar, -1) ).Direction = ParameterDirection.Output;
                    tempCommand.Parameters.Add( new SqlParameter( "@return_value", SqlDbType.Int ) ).Direction = ParameterDirection.ReturnValue;
                    
                    
                    tempConnection.Open();
                    tempCommand.ExecuteNonQuery();
                    if ( (int)tempCommand.Parameters[ "@return_value" ].Value == 1 )
                    {
                        // DBNull.ToString() gives an empty string, so this check skips both a NULL
                        // and an empty grid layout.
                        if ( !String.IsNullOrEmpty( tempCommand.Parameters[ "@konf" ].Value.ToString() ) )
                        {
                            Stream tempStream = new MemoryStream( System.Text.Encoding.UTF8.GetBytes( tempCommand.Parameters[ "@konf" ].Value.ToString() ) );
                            tempStream.Seek( 0, SeekOrigin.Begin );
                            gridView.RestoreLayoutFromStream( tempStream, DevExpress.Utils.OptionsLayoutBase.FullLayout );
                        }
                        if ( tempCommand.Parameters[ "@konfWykres" ].Value != DBNull.Value )
                        {
                            Stream tempStream = new MemoryStream( System.Text.Encoding.UTF8.GetBytes( tempCommand.Parameters[ "@konfWykres" ].Value.ToString() ) );
                            tempStream.Seek( 0, SeekOrigin.Begin );
                            chartControl.LoadFromStream( tempStream );
                            // Assigning the data source after loading keeps the chart bound to the
                            // same source Init gave it.
                            chartControl.DataSource = XPServerCollectionSource;
                        }
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            public void SaveDockManagerLayout()
            {
                Stream tempStream = new MemoryStream();
                dockManager.SaveLayoutToStream(tempStream);

                tempStream.Seek(0, SeekOrigin.Begin);

                //Xml do usunięcia deklaracji
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(tempStream);

                // ToList takes a snapshot first, because removing children while enumerating
                // ChildNodes directly would break the enumeration.
                xmlDoc.ChildNodes.OfType<XmlNode>().Where( x => x.NodeType == XmlNodeType.XmlDeclaration).ToList().ForEach( x=>
                {
                    xmlDoc.RemoveChild( x );
                });


                try
                {
                    SqlConnection tempConnection = new SqlConnection(((RalsavelDatabase)ApplicationLaunching.Data.MainDB).ConnectionString);
                    SqlCommand tempCommand = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeOkien]", tempConnection);
                    tempCommand.Parameters.Add( new SqlParameter( "@IdUzytkownika", ApplicationLaunching.Data.User.ID_UZYTKOWNIKA ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@konf", xmlDoc.OuterXml) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@return_value", SqlDbType.Int ) ).Direction = ParameterDirection.ReturnValue;

                    tempCommand.CommandType = CommandType.StoredProcedure;

                    tempConnection.Open();
                    tempCommand.ExecuteNonQuery();
                    tempConnection.Close();

                    if ( (int)tempCommand.Parameters[ "@return_value" ].Value != 1 )
                    {
                        MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }
                }
                catch (Exception)
                {
                    throw;
                }

            }

            /// <summary>
            /// Restores the dock layout from funkcje.OdczytKonfiguracjiPaneli. If that returns
            /// null, the current layout is kept.
            /// </summary>
            public void LoadDockManagerLayout()
            {
                Stream tempStream = funkcje.OdczytKonfiguracjiPaneli();
                if ( tempStream != null )
                {
                    dockManager.RestoreLayoutFromStream( tempStream );
                }
            }

            public void LoadDefaultDockManagerLayout()
            {
                try
                {
                    int IdUzytkownka = 0;
                    SqlConnection tempConnection = new SqlConnection(((RalsavelDatabase)ApplicationLaunching.Data.MainDB).ConnectionString);
                    SqlCommand tempCommand = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiOkien]", tempConnection)
                    {
                        CommandType = CommandType.StoredProcedure
                    };
                    tempCommand.Parameters.Add( new SqlParameter( "@IdUzytkownika", IdUzytkownka ) ).Direction = ParameterDirection.Input;
                    tempCommand.Parameters.Add( new SqlParameter( "@konf", SqlDbType.Xml, 1 ) ).Direction = ParameterDirection.Output;
                    tempCommand.Parameters.Add( new SqlParameter( "@return_value", SqlDbType.Int ) ).Direction = ParameterDirection.ReturnValue;
                    tempConnection.Open();
                    tempCommand.ExecuteNonQuery();
                    if ( (int)tempCommand.Parameters[ "@return_value" ].Value == 1 && tempCommand.Parameters[ "@konf" ].Value != DBNull.Value )
                    {
                        // A new MemoryStream starts at position 0, so no Seek is needed before
                        // restoring.
                        Stream tempStream = new MemoryStream( System.Text.Encoding.UTF8.GetBytes( tempCommand.Parameters[ "@konf" ].Value.ToString() ) );
                        dockManager.RestoreLayoutFromStream( tempStream );
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            #endregion

            /// <summary>
            /// The saved user layout is restored first. BestFitMaxRowCount limits width measurement
            /// to 200 rows, and BeginInvoke defers the best-fit until the pending window messages
            /// have been handled after Load.
            /// </summary>
            private void AnalizaGridControl_Load( object sender, EventArgs e )
            {
                LoadCurrentLogInUserConfiguration();
                gridView.OptionsView.BestFitMaxRowCount = 200;
                BeginInvoke( new Action( () =>
                 {
                    gridView.BestFitColumns( true );
                 } ) );
            }

        /// <summary>
        /// components owns the dock manager, the bar controller and the image collection, which
        /// were created with it. The controls in the Controls tree are disposed by the base class.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates the grid, the chart and the dock panels, wraps the property setup in
        /// BeginInit/SuspendLayout and EndInit/ResumeLayout, and hooks Load. panelContainer1 is a
        /// tabbed container with the "Lista" grid tab active. Saved dock layouts find panels by
        /// their ID values, so changing those GUIDs would stop stored layouts from matching these
        /// panels.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalizaGridControl));
            gridControl = new DevExpress.XtraGrid.GridControl();
            gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            chartControl = new DevExpress.XtraCharts.ChartControl();
            dockManager = new DevExpress.XtraBars.Docking.DockManager(components);
            barAndDockingController = new DevExpress.XtraBars.BarAndDockingController(components);
            imageCollection = new DevExpress.Utils.ImageCollection(components);
            panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanelGrid = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            dockPanelChart = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel2_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            ((System.ComponentModel.ISupportInitialize)gridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chartControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dockManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barAndDockingController).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
            panelContainer1.SuspendLayout();
            dockPanelGrid.SuspendLayout();
            dockPanel1_Container.SuspendLayout();
            dockPanelChart.SuspendLayout();
            dockPanel2_Container.SuspendLayout();
            SuspendLayout();
            // 
            // gridControl
            // 
            gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            gridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            gridControl.Location = new System.Drawing.Point(0, 0);
            gridControl.MainView = gridView;
            gridControl.Margin = new System.Windows.Forms.Padding(4);
            gridControl.Name = "gridControl";
            gridControl.ShowOnlyPredefinedDetails = true;
            gridControl.Size = new System.Drawing.Size(931, 656);
            gridControl.TabIndex = 0;
            gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Appearance.FooterPanel.BorderColor = System.Drawing.Color.Transparent;
            gridView.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            gridView.Appearance.FooterPanel.Options.UseBorderColor = true;
            gridView.Appearance.FooterPanel.Options.UseFont = true;
            gridView.DetailHeight = 431;
            gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView.GridControl = gridControl;
            gridView.Name = "gridView";
            gridView.OptionsBehavior.Editable = false;
            gridView.OptionsFind.AlwaysVisible = true;
            gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView.OptionsView.ColumnAutoWidth = false;
            gridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            gridView.OptionsView.ShowAutoFilterRow = true;
            gridView.OptionsView.ShowFooter = true;
            // 
            // chartControl
            // 
            chartControl.Dock = System.Windows.Forms.DockStyle.Fill;
            chartControl.Legend.Name = "Default Legend";
            chartControl.Location = new System.Drawing.Point(0, 0);
            chartControl.Name = "chartControl";
            chartControl.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            chartControl.Size = new System.Drawing.Size(931, 656);
            chartControl.TabIndex = 0;
            // 
            // dockManager
            // 
            dockManager.Controller = barAndDockingController;
            dockManager.DockingOptions.FloatOnDblClick = false;
            dockManager.DockingOptions.ShowCloseButton = false;
            dockManager.Form = this;
            dockManager.Images = imageCollection;
            dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] { panelContainer1 });
            dockManager.TopZIndexControls.AddRange(new string[] {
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
            // barAndDockingController
            // 
            barAndDockingController.PaintStyleName = "Skin";
            barAndDockingController.PropertiesBar.AllowLinkLighting = false;
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
            imageCollection.Images.SetKeyName(0, "FieldsCustomization.Icon.png");
            imageCollection.Images.SetKeyName(1, "ChartGeneralOptions.Icon.png");
            imageCollection.Images.SetKeyName(2, "OLAP.Icon.png");
            imageCollection.Images.SetKeyName(3, "analizy_ikona.ico");
            // 
            // panelContainer1
            // 
            panelContainer1.ActiveChild = dockPanelGrid;
            panelContainer1.Controls.Add(dockPanelGrid);
            panelContainer1.Controls.Add(dockPanelChart);
            panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            panelContainer1.ID = new System.Guid("e54bf96b-e236-410f-a448-d83dd3b5cc8c");
            panelContainer1.Location = new System.Drawing.Point(0, 0);
            panelContainer1.Name = "panelContainer1";
            panelContainer1.OriginalSize = new System.Drawing.Size(200, 200);
            panelContainer1.Size = new System.Drawing.Size(939, 724);
            panelContainer1.Tabbed = true;
            panelContainer1.Text = "panelContainer1";
            // 
            // dockPanelGrid
            // 
            dockPanelGrid.Controls.Add(dockPanel1_Container);
            dockPanelGrid.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            dockPanelGrid.FloatVertical = true;
            dockPanelGrid.ID = new System.Guid("8821ea4c-b8fd-4aae-ba04-0cbdd287e27d");
            dockPanelGrid.Location = new System.Drawing.Point(4, 32);
            dockPanelGrid.Name = "dockPanelGrid";
            dockPanelGrid.OriginalSize = new System.Drawing.Size(1065, 654);
            dockPanelGrid.Size = new System.Drawing.Size(931, 656);
            dockPanelGrid.Text = "Lista";
            // 
            // dockPanel1_Container
            // 
            dockPanel1_Container.Controls.Add(gridControl);
            dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            dockPanel1_Container.Name = "dockPanel1_Container";
            dockPanel1_Container.Size = new System.Drawing.Size(931, 656);
            dockPanel1_Container.TabIndex = 0;
            // 
            // dockPanelChart
            // 
            dockPanelChart.Controls.Add(dockPanel2_Container);
            dockPanelChart.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            dockPanelChart.ID = new System.Guid("0059f51c-040b-40e0-b552-02f4c7c9cafd");
            dockPanelChart.Location = new System.Drawing.Point(4, 32);
            dockPanelChart.Name = "dockPanelChart";
            dockPanelChart.OriginalSize = new System.Drawing.Size(1065, 654);
            dockPanelChart.Size = new System.Drawing.Size(931, 656);
            dockPanelChart.Text = "Wykres";
            // 
            // dockPanel2_Container
            // 
            dockPanel2_Container.Controls.Add(chartControl);
            dockPanel2_Container.Location = new System.Drawing.Point(0, 0);
            dockPanel2_Container.Name = "dockPanel2_Container";
            dockPanel2_Container.Size = new System.Drawing.Size(931, 656);
            dockPanel2_Container.TabIndex = 0;
            // 
            // AnalizaGridControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panelContainer1);
            Margin = new System.Windows.Forms.Padding(4);
            Name = "AnalizaGridControl";
            Size = new System.Drawing.Size(939, 724);
            Load += new System.EventHandler(AnalizaGridControl_Load);
            ((System.ComponentModel.ISupportInitialize)gridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)chartControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)dockManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)barAndDockingController).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
            panelContainer1.ResumeLayout(false);
            dockPanelGrid.ResumeLayout(false);
            dockPanel1_Container.ResumeLayout(false);
            dockPanelChart.ResumeLayout(false);
            dockPanel2_Container.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
