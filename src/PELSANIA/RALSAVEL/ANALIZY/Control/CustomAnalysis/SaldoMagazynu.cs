/*
 * Shows a stock balance for one company, warehouse and year in a grid and a chart, placed as two
 * tabs of one dock container, and fills both from the stored procedure pr_bi_SaldoMagazynu. The
 * constructor builds a row type from the procedure's result set and creates grid columns from it.
 * It then fills the year list and picks the first company; the company change handler fills the
 * warehouse list, and a first load runs if both are chosen. The Aktualizuj button reloads with the
 * current filter, and each load binds the chart to the grid's data source. The other public
 * members export, print, and save or restore grid, chart and dock layouts through stored
 * procedures keyed by user and analysis ids.
 */
using PELSANIA.RALSAVEL.ANALIZY.Common;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers;
using TelveMex = PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Extensions;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace PELSANIA.RALSAVEL.ANALIZY.Control.CustomAnalysis
{
    public partial class SaldoMagazynu : BaseAnalysisControl, IAnalysisFormType
    {
        /// <summary>
        /// Controls created, placed and wired to their event handlers by InitializeComponent;
        /// xpCollectionFirma and dockManager are also added to the components container, so Dispose
        /// releases them.
        /// </summary>
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.Xpo.XPCollection xpCollectionFirma;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEditFirma;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEditFirmaView;
        private DevExpress.XtraEditors.SimpleButton simpleButtonAktualizuj;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEditMagazyn;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEditMagazynView;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditRok;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.LabelControl labelControlRok;
        private DevExpress.XtraEditors.LabelControl labelControlMagazyn;
        private DevExpress.XtraEditors.LabelControl labelControlFirma;
        private DevExpress.XtraBars.Docking.DockManager dockManager;
        private DevExpress.XtraBars.Docking.DockPanel panelContainer1;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelData;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private DevExpress.XtraBars.Docking.DockPanel dockPanelChart;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel2_Container;
        private DevExpress.XtraCharts.ChartControl chartControl;

        /// <summary>
        /// XPO class metadata wrapping the row type built from the procedure's result set; LoadData
        /// passes its BaseClass so rows are materialized as that type.
        /// </summary>
        private DevExpress.Xpo.Metadata.XPClassInfo ClassInfo { get; set; }

        /// <summary>
        /// Unit of work opened by ConnectToDatabase and cleared by DisconnectFromDatabase; LoadData
        /// reads through it, so it can only run while it is set.
        /// </summary>
        public DevExpress.Xpo.Session Session { get; private set; }

        public DevExpress.Xpo.XPCollection XPCollection { get; set; }

        /// <summary>
        /// Order matters: the columns and year list must exist before the first load, and setting
        /// the company value raises searchLookUpEditFirma_EditValueChanged, which fills the
        /// warehouse list and selects its first entry before the check below.
        /// </summary>
        public SaldoMagazynu(BI_UZYTK_ANALIZA analiza)
            : base(analiza)
        {
            InitializeComponent();

            ApplicationLaunching.Data.MainDB.Register(this);

            CreateClassInfoAndPopulateColumns();
            LoadRok();

            // FirstOrDefault yields null when the collection holds no company, and then the check
            // below skips the first load.
            searchLookUpEditFirma.EditValue = xpCollectionFirma.OfType<TelveMex.FIRMA>().FirstOrDefault();

            if (searchLookUpEditFirma.EditValue is TelveMex.FIRMA && searchLookUpEditMagazyn.EditValue is TelveMex.MAGAZYN)
            {
                // Arguments go in the order company, warehouse, year; Convert.ToInt32 turns a null
                // year value into 0.
                LoadData((decimal)(searchLookUpEditFirma.EditValue as TelveMex.FIRMA).ID_FIRMY,
                         (decimal)(searchLookUpEditMagazyn.EditValue as TelveMex.MAGAZYN).ID_MAGAZYNU,
                         Convert.ToInt32(lookUpEditRok.EditValue));
            }
        }

        public DevExpress.XtraCharts.ChartControl ChartControl
        {
            get
            {
                return chartControl;
            }
        }

        /// <summary>
        /// Reports the grid form type to the host.
        /// </summary>
        public FormType Type
        {
            get
            {
                return FormType.Grid;
            }
        }

        /// <summary>
        /// Writes to the path chosen in the save dialog; an empty path means the dialog was
        /// cancelled, and then nothing happens. Every branch except JPG exports the grid; JPG
        /// renders the chart.
        /// </summary>
        public void ExportTo(string title, string filter, string exportFormat, PrintConfiguration printConfiguration)
        {
            string lokalizacja = funkcje.ShowSaveFileDialog(title, filter);

            if (lokalizacja != "")
            {
                // The previous cursor is restored after the switch, whichever branch ran.
                Cursor tmp = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                switch (exportFormat)
                {
                    case "HTML":
                        gridControl.ExportToHtml(lokalizacja);
                        break;
                    case "MHT":
                        gridControl.ExportToMht(lokalizacja);
                        break;
                    case "PDF":
                        gridControl.ExportToPdf(lokalizacja);
                        break;
                    case "XLS":
                        try
                        {
                            // RawDataMode and TextExportMode.Value write cell values rather than
                            // display text.
                            var options = new XlsExportOptions
                            {
                                ShowGridLines = true,
                                TextExportMode = TextExportMode.Value,
                                ExportMode = XlsExportMode.SingleFile,
                                RawDataMode = true
                            };

                            gridControl.ExportToXls(lokalizacja, options);
                        }
                        catch (OutOfMemoryException)
                        {
                            MSG.Informacja("Brak pamięci aby kontynuować eksport danych.");
                        }
                        break;
                    case "XLSX":
                        try
                        {
                            var options = new XlsxExportOptions
                            {
                                ShowGridLines = true,
                                TextExportMode = TextExportMode.Value,
                                RawDataMode = true
                            };

                            gridControl.ExportToXlsx(lokalizacja, options);
                        }
                        catch (OutOfMemoryException)
                        {
                            MSG.Informacja("Brak pamięci aby kontynuować eksport danych.");
                        }
                        break;
                    case "RTF":
                        gridControl.ExportToRtf(lokalizacja);
                        break;
                    case "TXT":
                        gridControl.ExportToText(lokalizacja);
                        break;
                    case "JPG":
                        // The chart goes through a printing link so it is laid out as a landscape
                        // page, then the document is written to one image at 300 dpi with the
                        // format named in the options below.
                        var compositeLink = new CompositeLink(new PrintingSystem()); ;
                        var c = new PrintableComponentLink(new PrintingSystem())
                        {
                            Component = chartControl,
                            VerticalContentSplitting = VerticalContentSplitting.Smart,
                            Landscape = true
                        };

                        compositeLink.Links.Add(c);
                        compositeLink.CreateDocument();

                        var e = new ImageExportOptions
                        {
                            Resolution = 300,
                            Format = ImageFormat.Png,
                            ExportMode = ImageExportMode.SingleFile
                        };

                        compositeLink.ExportToImage(lokalizacja, e);
                        break;
                    default:
                        break;
                }
                Cursor.Current = tmp;

                // Process.Start is given the saved path; a Win32Exception from it, for instance
                // when it cannot be started, is shown as an error message instead of escaping.
                try
                {
                    if (MSG.Pytanie("Czy chcesz otworzyć plik ?") == DialogResult.Yes)
                    {
                        Process.Start(lokalizacja);
                    }
                }
                catch (Win32Exception ex)
                {
                    MSG.Blad(ex.Message);
                }
            }
        }

        /// <summary>
        /// Reads this user's saved grid and chart layouts for this analysis; size -1 declares both
        /// outputs as varchar(max). Only a return value of 1 applies anything, and otherwise the
        /// layouts stay as they are. Exceptions go to the caller.
        /// </summary>
        public void LoadCurrentLogInUserConfiguration()
        {
            try
            {
                using (var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
                {
                    var com = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiAnalizy]", conn);
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.Add(new SqlParameter("@IdUzytkownika", ApplicationLaunching.Data.User.ID_UZYTKOWNIKA)).Direction = ParameterDirection.Input;
                    com.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY)).Direction = ParameterDirection.Input;
                    com.Parameters.Add(new SqlParameter("@konf", SqlDbType.VarChar, -1)).Direction = ParameterDirection.Output;
                    com.Parameters.Add(new SqlParameter("@konfWykres", SqlDbType.VarChar, -1)).Direction = ParameterDirection.Output;
                    com.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;
                    conn.Open();

                    com.ExecuteNonQuery();

                    if ((int)com.Parameters["@return_value"].Value == 1)
                    {
                        // A DBNull output turns into an empty string under ToString, so this test
                        // skips both a null and an empty grid layout.
                        if (!string.IsNullOrEmpty(com.Parameters["@konf"].Value.ToString()))
                        {
                            // The text is turned back into UTF-8 bytes, which is how
                            // SaveUserConfiguration reads the chart layout; the new stream already
                            // starts at position 0.
                            Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(com.Parameters["@konf"].Value.ToString()));
                            stream.Seek(0, SeekOrigin.Begin);

                            gridView.RestoreLayoutFromStream(stream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                        }

                        if(com.Parameters["@konfWykres"].Value != DBNull.Value)
                        {
                            Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(com.Parameters["@konfWykres"].Value.ToString()));
                            stream.Seek(0, SeekOrigin.Begin);

                            chartControl.LoadFromStream(stream);
                            // The chart shares the grid's current data source. A later LoadData
                            // call sets the same new source on both.
                            chartControl.DataSource = gridControl.DataSource;
                        }      
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the dock layout stored under user id 0, not the logged-in user's id that
        /// SaveDockManagerLayout writes, and applies it only when the procedure returns 1 and the
        /// XML is not null.
        /// </summary>
        public void LoadDefaultDockManagerLayout()
        {
            try
            {
                int id = 0;

                using (var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
                {
                    var com = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiOkien]", conn) { CommandType = CommandType.StoredProcedure };
                    com.Parameters.Add(new SqlParameter("@IdUzytkownika", id)).Direction = ParameterDirection.Input;
                    com.Parameters.Add(new SqlParameter("@konf", SqlDbType.Xml, 1)).Direction = ParameterDirection.Output;
                    com.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;
                    conn.Open();

                    com.ExecuteNonQuery();

                    if ((int)com.Parameters["@return_value"].Value == 1)
                    {
                        if (com.Parameters["@konf"].Value != DBNull.Value)
                        {
                            Stream stream = new MemoryStream(Encoding.UTF8.GetBytes(com.Parameters["@konf"].Value.ToString()));
                            dockManager.RestoreLayoutFromStream(stream);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Uses the panel layout stream from funkcje; a null stream leaves the current layout
        /// untouched.
        /// </summary>
        public void LoadDockManagerLayout()
        {
            Stream stream = funkcje.OdczytKonfiguracjiPaneli();

            if (stream != null)
                dockManager.RestoreLayoutFromStream(stream);
        }

        /// <summary>
        /// Saves the dock layout under the logged-in user's id. The layout is first parsed as XML
        /// so its declaration can be removed, and the procedure receives only the element tree as a
        /// string.
        /// </summary>
        public void SaveDockManagerLayout()
        {
            Stream stream = new MemoryStream();
            dockManager.SaveLayoutToStream(stream);

            // The stream must be rewound after writing, or XmlDocument.Load would start reading at
            // its end.
            stream.Seek(0, SeekOrigin.Begin);

            XmlDocument doc = new XmlDocument();
            doc.Load(stream);

            // ToList copies the matching nodes first, because removing children while enumerating
            // ChildNodes would change the collection during the loop.
            doc.ChildNodes.OfType<XmlNode>()
                          .Where(x => x.NodeType == XmlNodeType.XmlDeclaration)
                          .ToList()
                          .ForEach(x => doc.RemoveChild(x));

            try
            {
                using (SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
                {
                    SqlCommand command = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeOkien]", connection);
                    command.Parameters.Add(new SqlParameter("@IdUzytkownika", ApplicationLaunching.Data.User.ID_UZYTKOWNIKA)).Direction = ParameterDirection.Input;
                    command.Parameters.Add(new SqlParameter("@konf", doc.OuterXml)).Direction = ParameterDirection.Input;
                    command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;
                    command.CommandType = CommandType.StoredProcedure;
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();

                    // A return value other than 1 here only shows a message box, while
                    // SaveUserConfiguration throws in the same case.
                    if ((int)command.Parameters["@return_value"].Value != 1)
                    {
                        MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Stores the grid layout and chart settings as two strings under the given user's id and
        /// the analysis id; LoadCurrentLogInUserConfiguration reads them back for the logged-in
        /// user.
        /// </summary>
        public void SaveUserConfiguration(BI_UZYTKOWNIK user)
        {
            Stream streamRozmiarSiatki = new MemoryStream();
            Stream streamWykres = new MemoryStream();

            gridView.SaveLayoutToStream(streamRozmiarSiatki, DevExpress.Utils.OptionsLayoutBase.FullLayout);
            chartControl.SaveToStream(streamWykres);

            // Both streams are rewound after writing, or the readers would return empty strings.
            streamRozmiarSiatki.Seek(0, SeekOrigin.Begin);
            streamWykres.Seek(0, SeekOrigin.Begin);

            StreamReader srgridSetting = new StreamReader(streamRozmiarSiatki);
            StreamReader srchartSetting = new StreamReader(streamWykres, Encoding.UTF8);

            try
            {
                using (SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
                {
                    SqlCommand command = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", connection);
                    command.Parameters.Add(new SqlParameter("@IdUzytkownika", user.ID_UZYTKOWNIKA)).Direction = ParameterDirection.Input;
                    command.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Analiza.ID_UZYTK_ANALIZY)).Direction = ParameterDirection.Input;
                    command.Parameters.Add(new SqlParameter("@konf", srgridSetting.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                    command.Parameters.Add(new SqlParameter("@konfWykres", srchartSetting.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                    command.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;
                    command.CommandType = CommandType.StoredProcedure;
                    connection.Open();
                    command.ExecuteNonQuery();
                    connection.Close();

                    // A return value other than 1 becomes an exception, which the bare catch below
                    // passes on to the caller unchanged.
                    if ((int)command.Parameters["@return_value"].Value != 1)
                    {
                        throw new Exception("Wystąpił błąd podczas zapisu konfigracji.");
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Prints and previews the grid only; the print configuration is not read.
        /// </summary>
        public void PrintDlg(PrintConfiguration printConfiguration)
        {
            gridControl.PrintDialog();
        }

        public void ShowPreviewDlg(PrintConfiguration printConfiguration)
        {
            gridControl.ShowPrintPreview();
        }

        public void ConnectToDatabase(Administrator.RalsavelXPDatabase db)
        {
            // Each connect opens a new unit of work with optimistic locking, and the company
            // lookup's collection queries through it too.
            Session = db.GetNewUnitOfWork(null, DevExpress.Xpo.LockingOption.Optimistic);
            xpCollectionFirma.Session = Session;
        }

        public void DisconnectFromDatabase(Administrator.RalsavelXPDatabase db)
        {
            Session = null;
        }

        /// <summary>
        /// Builds a CLR type from the procedure's result-set definition, wraps it in XPO class info
        /// for LoadData, and creates grid columns from its properties, so the columns exist before
        /// any row is loaded.
        /// </summary>
        private void CreateClassInfoAndPopulateColumns()
        {
            var resultsetType = ResultSetTypeBuilder.BuildResultSetType(new StoredProcedureDefinition("pr_bi_SaldoMagazynu").DbStoredProcedure);
            var resultsetTypeDictionary = new DevExpress.Xpo.Metadata.ReflectionDictionary();
            ClassInfo = new DevExpress.Xpo.Metadata.XPDataObjectClassInfo(resultsetTypeDictionary.GetClassInfo(resultsetType), resultsetType.Name, Array.Empty<Attribute>());
            gridView.PopulateColumns(resultsetType);
        }

        /// <summary>
        /// Parameters go to the procedure in the order analysis id, company id, warehouse id, year.
        /// The chart is given the grid's source so both show the same rows.
        /// </summary>
        private void LoadData(decimal id_firmy, decimal id_magazynu, decimal rok)
        {
            gridControl.DataSource = Session.GetObjectsFromSproc(ClassInfo.BaseClass, "PR_BI_SaldoMagazynu", new OperandValue(Analiza.ID_UZYTK_ANALIZY), 
                new OperandValue(id_firmy), new OperandValue(id_magazynu), new OperandValue(rok));
            chartControl.DataSource = gridControl.DataSource;
        }

        private void LoadRok()
        {
            // Lists the distinct years that have warehouse history rows, joined to the time
            // dimension by date, newest first; NOLOCK reads without taking shared locks.
            string query = "SELECT DISTINCT YEAR(c.YEAR) AS ROK FROM HISTORIA_MAGAZYNU h WITH(NOLOCK) INNER JOIN ANAL_WYMIAR_CZASU c WITH(NOLOCK) ON h.DATA = c.PK_ClarionDate ORDER BY YEAR(c.YEAR) DESC";

            using (var sqlConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
            {
                sqlConnection.Open();

                SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(new SqlCommand(query, sqlConnection));
                var dataTbale = new DataTable();
                sqlDataAdapter.Fill(dataTbale);

                lookUpEditRok.Properties.DisplayMember = "ROK";
                lookUpEditRok.Properties.ValueMember = "ROK";
                lookUpEditRok.Properties.DataSource = dataTbale;
                // The default is the current year, whether or not that year appears among the
                // returned rows.
                lookUpEditRok.EditValue = DateTime.Now.Year;
            }
        }

        /// <summary>
        /// Checks the company first and then the warehouse, showing one message and stopping at the
        /// first one missing. The year is not checked, so an empty year reaches LoadData as 0.
        /// </summary>
        private void simpleButtonAktualizuj_Click(object sender, EventArgs e)
        {
            if (!(searchLookUpEditFirma.EditValue is TelveMex.FIRMA))
            {
                MSG.Informacja("Proszę wybrać firmę.");
                return;
            }

            if (!(searchLookUpEditMagazyn.EditValue is TelveMex.MAGAZYN))
            {
                MSG.Informacja("Proszę wybrać magazyn.");
                return;
            }

            LoadData((decimal)(searchLookUpEditFirma.EditValue as TelveMex.FIRMA).ID_FIRMY,
                     (decimal)(searchLookUpEditMagazyn.EditValue as TelveMex.MAGAZYN).ID_MAGAZYNU,
                     Convert.ToInt32(lookUpEditRok.EditValue));
        }

        /// <summary>
        /// A cleared company, where EditValue is null, returns early and leaves the previous
        /// warehouse list in place.
        /// </summary>
        private void searchLookUpEditFirma_EditValueChanged(object sender, EventArgs e)
        {
            var firma = searchLookUpEditFirma.EditValue as TelveMex.FIRMA;
            if (firma == null) return;

            searchLookUpEditMagazyn.Properties.DisplayMember = "NAZWA";
            // ValueMember "This" makes EditValue the MAGAZYN object itself, which the is-checks
            // and casts in the constructor and click handler need.
            searchLookUpEditMagazyn.Properties.ValueMember = "This";
            searchLookUpEditMagazyn.Properties.DataSource = firma.MAGAZYNs;
            // A company with no warehouses gives null here, so loading is refused until a
            // warehouse is chosen.
            searchLookUpEditMagazyn.EditValue = firma.MAGAZYNs.FirstOrDefault();
        }

        /// <summary>
        /// Disposing the components container releases the members the designer put in it, before
        /// the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
