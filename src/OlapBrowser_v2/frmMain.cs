/*
 * Main ribbon window that hosts OLAP analyses as MDI child AzForm windows. It also fills the chart
 * option combos and checks whether a cube must be regenerated before an analysis opens. The
 * parameterless constructor runs an external login step and builds the shared AZBarControl, while
 * the PrgKod constructor only stores the program code. On Load, _program picks the startup: load
 * shows the navigation bar and opens a Start grid window, and loadProgram hides navigation and
 * opens the one analysis returned by funkcje.PobierzDaneAnalizy. Later uruchom calls and
 * uruchomProgram decide per analysis whether to regenerate the cube, ask the user or open it
 * directly.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;
using System.Threading;
using DevExpress.XtraGrid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraPivotGrid;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraPrinting;
using DevExpress.Data.Linq;
namespace OlapBrowser_v2
{
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {        
        #region Pola
        /// <summary>
        /// Shared bar control built on the ribbon's BarManager in the parameterless constructor and
        /// handed to the Start AzForm on the first uruchom call.
        /// </summary>
        private AZBarControl grid;
        /// <summary>
        /// Program code from the PrgKod constructor; frmMain_Load and UruchomMain both branch on
        /// it, with PrgKod.Mag selecting the single-analysis path and any other value the
        /// navigation-bar path.
        /// </summary>
        private AzEnum.PrgKod _program;
        private Thread thread;
        private bool stop;
        /// <summary>
        /// Counts uruchom calls: when it reaches 1 the Start window is opened, and every later
        /// value launches the row focused in the current form's grid instead, so the Start window
        /// is created only on the first call.
        /// </summary>
        int ctr = 0;
        PivotGridControl exportGrid = null; 
        private SortableBindingList<ListGrupyAnaliz> dataSourceGrupy = null;       
        private int _idGrupy = 0;
        private SortableBindingList<ListAnalizyUzytk> dataSourceAnalizyUzytk = null;
        private NavBarItemLink _lastLinkClick;
        #endregion

        #region Kontrolki
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageUruchom;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.XtraBars.BarButtonItem bRun;
        private DevExpress.Utils.ImageCollection imageNavBar;
        private DevExpress.XtraBars.BarCheckItem barCheckItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem3;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraBars.BarEditItem barEditItem2;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.XtraBars.BarButtonItem SaveConf;
        private DevExpress.XtraBars.BarButtonItem LoadConf;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageConf;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.Utils.ImageCollection smallImages;
        private DevExpress.Utils.ImageCollection largeImages;
        /// <summary>
        /// Chart type combo; InitCombo fills its repository item with ViewType values and selects
        /// ViewType.Bar.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem comboChartType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        /// <summary>
        /// Point label combo; its items are caption strings rather than PointView values, so code
        /// reading EditValue receives text.
        /// </summary>
        private DevExpress.XtraBars.BarEditItem comboPointViewType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox2;
        private DevExpress.XtraBars.BarEditItem TxtChartTitle;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarCheckItem ceChartDataVertical;
        private DevExpress.XtraBars.BarCheckItem ceSelectionOnly;
        private DevExpress.XtraBars.BarCheckItem checkShowPointLabels;
        private DevExpress.XtraBars.BarCheckItem ceShowRowGrandTotals;
        private DevExpress.XtraBars.BarCheckItem ceShowColumnGrandTotals;
        private DevExpress.XtraBars.BarCheckItem ceShowColumnTotals;
        private DevExpress.XtraBars.BarCheckItem ceShowRowTotals;
        private DevExpress.XtraBars.BarEditItem barEditItem4;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraBars.BarButtonItem barButtonUzytkownicy;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageAdmin;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarEditItem barEditItem7;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarEditItem barEditItem5;
        private DevExpress.XtraBars.BarEditItem barEditItem6;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit4;
        private DevExpress.XtraBars.BarEditItem barEditItem8;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit5;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem EksportPDF;
        private DevExpress.XtraBars.BarButtonItem EksportXLS;
        private DevExpress.XtraBars.BarButtonItem EksportXLSX;
        private DevExpress.XtraBars.BarButtonItem EksportHTML;
        private DevExpress.XtraBars.BarButtonItem EksportRTF;
        private DevExpress.XtraBars.BarButtonItem EksportTXT;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageEksportWydruk;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup9;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup10;
        private DevExpress.XtraBars.BarButtonItem Drukuj;
        private DevExpress.XtraBars.BarButtonItem PodgladDrukuj;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup11;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonDodaj;
        private DevExpress.XtraBars.BarButtonItem barButtonPopraw;
        private DevExpress.XtraBars.BarButtonItem barButtonUsun;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu appManuMain;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarButtonItem barButtonPowiel;
        private DevExpress.XtraBars.BarButtonItem barButtonTypWykresu;
        private DevExpress.XtraBars.BarEditItem seTop;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.BarButtonItem barButtonItem8;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup14;
        private DevExpress.XtraBars.BarCheckItem ceTopValuesShowOthers;
        private DevExpress.XtraBars.BarButtonItem bHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPagePomoc;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup15;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup16;
        private DevExpress.XtraBars.BarButtonItem bHelpZawartosc;
        private DevExpress.XtraBars.BarButtonItem bHelpSzukaj;
        private DevExpress.XtraBars.BarButtonItem bOProgramie;
        private DevExpress.XtraBars.BarButtonItem bWWW;
        private DevExpress.XtraBars.BarButtonItem bPrgDlaBiur;
        private DevExpress.XtraBars.BarButtonItem bHelpAnalizy;
        private DevExpress.XtraBars.BarButtonItem bHelpKonfiguracja;
        private DevExpress.XtraBars.BarButtonItem bHelpEksWydruk;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup17;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup18;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup19;
        private DevExpress.XtraBars.BarButtonItem bHelpAdmin;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup20;
        private DevExpress.XtraBars.BarEditItem seUpdateDelay;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit2;
        private DevExpress.XtraBars.BarButtonItem barButtonPublic;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageOkno;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup21;
        private DevExpress.XtraBars.BarButtonItem barButtonItem9;
        private DevExpress.XtraBars.BarButtonItem zapiszKonfOkna;
        private DevExpress.XtraBars.BarButtonItem odczytKonfOkna;
        private DevExpress.XtraBars.BarButtonItem ustawDomyslne;
        private DevExpress.XtraBars.BarButtonItem bHelpOkno;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup22;
        private DevExpress.XtraBars.BarButtonItem bConnect;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPageAnalysisServices;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup23;
        private DevExpress.XtraBars.BarButtonItem bCreateDataBase;
        private DevExpress.XtraBars.BarButtonItem bDeleteDatabase;
        private DevExpress.XtraBars.BarButtonItem bProcessCube;
        private DevExpress.XtraBars.BarButtonItem SaveConfAllUser;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarStaticItem barStaticTxtUser;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarStaticItem barStaticTxtSerwer;
        private DevExpress.XtraBars.BarStaticItem barStaticItem6;
        private DevExpress.XtraBars.BarStaticItem barStaticTxtBaza;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonFormatWarunk;
        private DevExpress.XtraBars.BarEditItem radioIloscTygodni;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
        private DevExpress.XtraBars.BarButtonItem EksportJPG;
        private DevExpress.XtraBars.BarEditItem barEditItem9;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit3;
        #endregion

        #region Konstruktory
        /// <summary>
        /// Constructor taking an explicit program code: it skips the login step and does not create
        /// grid, storing the code and preparing the window only.
        /// </summary>
        public frmMain(AzEnum.PrgKod prg)
        {
            _program = prg;
            // Centered, maximized startup is set before InitializeComponent; IsMdiContainer is set
            // afterwards so AzForm children can attach through MdiParent.
            StartPosition = FormStartPosition.CenterScreen;
            WindowState = FormWindowState.Maximized;            
            InitializeComponent();
            this.IsMdiContainer = true;
            ribbonControl1.ShowExpandCollapseButton = DefaultBoolean.True;
            ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            // The Analysis Services ribbon page is visible only when Glo.ONLINE is non-zero; 0
            // hides it.
            if (Glo.ONLINE == 0)
                ribbonPageAnalysisServices.Visible = false;
            else
                ribbonPageAnalysisServices.Visible = true;
        }

        /// <summary>
        /// Default constructor: performs the login handshake before any designer setup and ends the
        /// process with exit code 0 if the login entry point cannot be found or the login returns
        /// 1.
        /// </summary>
        public frmMain()
        {
            
            // The handle returned by LoadLibraryWew for the DLL in the startup folder is used to
            // look up the exported entry point named below.
            LoginWaproAdmin login = new LoginWaproAdmin();

            IntPtr pHandle = login.LoadLibraryWew(Application.StartupPath + @"\WaproAdmin.dll");
            IntPtr pAddress = login.GetProcAdressWew(pHandle, "Admin2Wapro");
            // A zero address means the entry point was not found, so an error is shown and
            // Environment.Exit ends the process before InitializeComponent ever runs.
            if (pAddress == IntPtr.Zero)
            {
                MSG.Blad("Błąd podczas uruchamiania modułu logowania.");
                Environment.Exit(0);
            }
            // The form's window handle is passed to the login call; in WinForms, reading Handle
            // creates the window handle if needed. A result of 1 ends the process, any other value
            // continues with normal initialization.
            int r = login.LogWaproAdmin(this.Handle);
            if (r == 1)
            {
                Environment.Exit(0);
            }
            else
            {               
                StartPosition = FormStartPosition.CenterScreen;
                WindowState = FormWindowState.Maximized;                
                InitializeComponent();
                this.IsMdiContainer = true;
                ribbonControl1.ShowExpandCollapseButton = DefaultBoolean.True;
                // grid is built from ribbonControl1.Manager, so it must come after
                // InitializeComponent has created the ribbon.
                grid = new AZBarControl(ribbonControl1.Manager);

                // The run handler is attached only when none is set yet, so this constructor never
                // adds bRun_ItemClick a second time.
                if(grid.bRunUserControlHandler == null)
                    grid.bRunUserControlHandler = new DevExpress.XtraBars.ItemClickEventHandler(bRun_ItemClick);
                if (Glo.ONLINE == 0)
                    ribbonPageAnalysisServices.Visible = false;
                else
                    ribbonPageAnalysisServices.Visible = true;
            }            
        }
        #endregion

        #region Obsługa programu
        /// <summary>
        /// Fills the status bar with login, server and database names, limits three numeric editors
        /// to digits, makes sure the documents folder exists, then dispatches on _program.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {         
            barStaticTxtUser.Caption = Glo.GetUserLogin;
            barStaticTxtSerwer.Caption = Glo.GetNazwaSerwera;
            barStaticTxtBaza.Caption = Glo.GetNazwaBazy;

            // The regex mask \d+ accepts digits only, so for example 12 is accepted while -3 or
            // 1.5 cannot be typed; the same mask is applied to both spin editors below.
            repositoryItemTextEdit2.Mask.EditMask = "\\d+";
            repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            repositoryItemSpinEdit1.Mask.EditMask = "\\d+";
            repositoryItemSpinEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            repositoryItemSpinEdit3.Mask.EditMask = "\\d+";
            repositoryItemSpinEdit3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;

            // Glo.MojeDokumenty is created when it does not exist yet.
            DirectoryInfo folderPath = new DirectoryInfo(Glo.MojeDokumenty);
            if (!folderPath.Exists)
            {
                folderPath.Create();	
            }

            // PrgKod.Mag runs the hidden single-analysis startup; every other code runs the full
            // startup with the navigation bar.
            switch (_program)
            {
                case AzEnum.PrgKod.Mag:
                    loadProgram();
                    break;  
                default:
                    load();
                    break;
            }
        }

        /// <summary>
        /// Hides the navigation bar, the run and admin ribbon pages and the about button, so no
        /// other analysis can be picked from the navigation bar in single-analysis mode.
        /// </summary>
        private void disableControlProgram()
        {
            navBarControl1.Visible = false;
            ribbonPageUruchom.Visible = false;
            ribbonPageAdmin.Visible = false;
            bOProgramie.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// The main window stays hidden while the splash screen is up and is shown again only after
        /// UruchomMain has finished its launch attempt.
        /// </summary>
        private void loadProgram()
        {
            this.Hide();
            SplashScreenManager.ShowForm(typeof(SplashScreen1),false,false);
            disableControlProgram();
            InitCombo();
            InitAktualnyZakresDat();
            InitWaznoscAnalizy();
            CheckPrgKod();            
            UruchomMain();
            
            SplashScreenManager.CloseForm();
            this.Show();
        }

        private void load()
        {
            // Same order of steps as loadProgram, except that the window stays visible and
            // CreateNavBarGroup runs before UruchomMain.
            SplashScreenManager.ShowForm(typeof(SplashScreen1),false,false);
            InitCombo();            
            InitAktualnyZakresDat();
            InitWaznoscAnalizy();
            CheckPrgKod();
            CreateNavBarGroup();
            UruchomMain();
            SplashScreenManager.CloseForm();
        }

        /// <summary>
        /// When called off the UI thread it re-invokes itself on the form's thread, so the
        /// repository items are only changed there.
        /// </summary>
        private void InitCombo()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(InitCombo));
            }
            else
            {
                // View types listed here are left out of the chart type combo; every other
                // ViewType value is added in enum order.
                ViewType[] types = new ViewType[] { ViewType.PolarArea, ViewType.PolarLine, ViewType.SideBySideGantt, ViewType.SideBySideRangeBar, ViewType.RangeBar,
                    ViewType.Gantt, ViewType.PolarPoint, ViewType.Stock, ViewType.CandleStick, ViewType.Bubble};
                // Only PointView.Undefined is excluded up front; the switch then adds captions
                // just for Argument, Values, ArgumentAndValues and SeriesName, so any other value
                // adds no item.
                PointView[] pointViews = new PointView[] { PointView.Undefined };

                foreach (ViewType type in Enum.GetValues(typeof(ViewType)))
                {
                    if (Array.IndexOf(types, type) >= 0)
                        continue;
                    repositoryItemComboBox1.Items.Add(type);
                }

                foreach (PointView pointView in Enum.GetValues(typeof(PointView)))
                {
                    if (Array.IndexOf(pointViews, pointView) >= 0)
                        continue;
                    switch (pointView)
                    {
                        case PointView.Argument:
                            repositoryItemComboBox2.Items.Add("Argument");
                            break;
                        case PointView.Values:
                            repositoryItemComboBox2.Items.Add("Wartość");
                            break;
                        case PointView.ArgumentAndValues:
                            repositoryItemComboBox2.Items.Add("Argument i wartość");
                            break;
                        case PointView.SeriesName:
                            repositoryItemComboBox2.Items.Add("Nazwa serii");
                            break;
                    }
                }
                // Defaults are ViewType.Bar and the caption added for PointView.Values; the second
                // combo's EditValue is that caption string, not the enum value.
                comboChartType.EditValue = ViewType.Bar;
                comboPointViewType.EditValue = "Wartość";
            }
            
        }

        /// <summary>
        /// Opens one analysis as a docked AzForm MDI child, marshalling to the UI thread like
        /// InitCombo. index only sets the caption: 0 or more uses NazwaAnalizy, a negative index
        /// leaves the title empty.
        /// </summary>
        private void UruchomAnalizeOlap(ListAnalizyUzytk wybranaAnaliza, int index)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { UruchomAnalizeOlap(wybranaAnaliza, index); }));
            }
            else
            {
                try
                {
                    AzForm azForm = new AzForm(Convert.ToInt16(frmMain.RodzajForm.dock));
                    if (index >= 0)
                        azForm.Text = wybranaAnaliza.NazwaAnalizy;
                    else
                        azForm.Text = "";
                    // Every child opened here shares f_FormClosing as its closing handler.
                    azForm.FormClosing += new FormClosingEventHandler(f_FormClosing);
                    azForm.MdiParent = this;
                    azForm.Show();

                }
                catch (Exception e)
                {
                    // Exceptions while building or showing the window are caught; the raw message
                    // is shown only when Glo.DEBUG is 1, and any other value gives a generic error
                    // text.
                    if (Glo.DEBUG == 1)
                        MSG.Blad(e.Message);
                    else
                        MSG.Blad("Wystąpił błąd podczas uruchamiania analizy");
                }
            }
        }

        /// <summary>
        /// Works like UruchomAnalizeOlap, but builds the AzForm in AnalysisServices mode with the
        /// given connection string and sets no caption; errors are reported in the same way.
        /// </summary>
        private void UruchomAnalysisServices(string _connection)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { UruchomAnalysisServices(_connection); }));
            }
            else
            {
                try
                {
                    AzForm azForm = new AzForm(Convert.ToInt16(frmMain.RodzajForm.AnalysisServices), _connection);
                    azForm.FormClosing += new FormClosingEventHandler(f_FormClosing);
                    azForm.MdiParent = this;
                    azForm.Show();

                }
                catch (Exception e)
                {
                    if (Glo.DEBUG == 1)
                        MSG.Blad(e.Message);
                    else
                        MSG.Blad("Wystąpił błąd podczas uruchamiania analizy");
                }
            }
        }

        /// <summary>
        /// Second dispatch on _program, called last by both startup methods.
        /// </summary>
        private void UruchomMain()
        {
            switch (_program)
            {
                case AzEnum.PrgKod.Mag:
                    uruchomProgram();
                    break;       
                default:
                    uruchom();
                    break;
            }            
        }

        /// <summary>
        /// Public entry point for launching analyses. The first call opens the Start grid window.
        /// Each later call takes the focused row of the current form's grid, refreshes validity
        /// days, cube path and generation date from the server, then regenerates the cube, asks the
        /// user or opens it directly.
        /// </summary>
        public void uruchom()
        {            
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { uruchom(); }));
            }
            else
            {
                ctr++;
                if (ctr == 1)
                {
                    AzForm azForm = new AzForm(grid, Convert.ToInt16(frmMain.RodzajForm.grid));
                    azForm.Text = "Start"; 
                    azForm.FormClosing += new FormClosingEventHandler(f_FormClosing);
                    azForm.MdiParent = this;
                    azForm.Show();
                }
                else
                {
                    // GetFocusedDataSourceRowIndex returns the row's index in the data source, so
                    // data[index] is the same ListAnalizyUzytk the user focused even when the grid
                    // is sorted.
                    SortableBindingList<ListAnalizyUzytk> data = CurrentForm.GridControl.DataSource as SortableBindingList<ListAnalizyUzytk>;
                    int index = CurrentGridView.GetFocusedDataSourceRowIndex();
                    
                    barEditItem7.EditValue = funkcje.GetWaznoscAnalizySerwer();

                    // A path returned by the server replaces the stored cube path; null keeps the
                    // existing one.
                    string newSciezka = funkcje.PobiezSciezkeSerwer(data[index].IdUzytkAnalizy);
                    if (newSciezka != null)
                        data[index].CubSciezka = newSciezka;

                    // Validity period in days, read after barEditItem7 was refreshed from the
                    // server just above.
                    double iloscDni = Convert.ToDouble(barEditItem7.EditValue);
                    data[index].DataGeneracji = funkcje.GetDataGeneracjiSerwer(data[index].IdUzytkAnalizy);
                    // DataGeneracji is stored as a string and parsed here for the age check
                    // further down.
                    var dt = Convert.ToDateTime(data[index].DataGeneracji);
                    var idAnalizy = CurrentForm.BarControl.GetSelectedIdAnalizy();

                    // CzyWidok 0 takes the cube-file path with lock, directory and age checks; any
                    // other value takes the row-count branch at the end.
                    if (data[index].CzyWidok == 0)
                    {
                        // An empty path is filled from funkcje.UstawSciezkeAnalizy; a null result
                        // leaves it empty.
                        if (data[index].CubSciezka.Length == 0)
                        {
                            var sciezka = funkcje.UstawSciezkeAnalizy(data[index]);
                            if (sciezka != null)                        
                                data[index].CubSciezka = sciezka;
                        }
                        FileInfo fi = new FileInfo(data[index].CubSciezka);
                        // A locked cube file stops the launch with a message and returns without
                        // opening a window; this check runs before the directory and existence
                        // tests.
                        if (IsFileLocked(fi))
                        {
                            MSG.Informacja("Nie można uruchomić analizy już uruchomionej.\nProszę zamknąć poprzednią analizę i ponowić próbę uruchomienia.");
		                    return;
                        }

                        // A missing directory stops the launch as well, before any regeneration is
                        // tried.
                        if (!IsDictionaryExists(fi))
                        {
                            MSG.Informacja("Podana ścieżka (katalog) w definicji analizy nie istnieje. Proszę poprawić definicję analizy!");
                            return;
                        }

                        // A missing cube file is always regenerated; the window opens only when
                        // GenCube.StartGenCube returns 1, and the generation date is updated
                        // before it opens.
                        if (!fi.Exists)
                        {
                            if (GenCube.StartGenCube() == 1)
                            {
                                SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);

                                funkcje.ZaktualizujDateGeneracji(data[index]);
                                UruchomAnalizeOlap(data[index], index);

                                SplashScreenManager.CloseForm();
                            }
                        }
                        else
                        {
                            // A validity of 0 days, or a generation date equal to the literal
                            // string compared here, forces regeneration even though the file
                            // exists.
                            if (iloscDni == 0 || data[index].DataGeneracji == "1800-12-28 00:00:00")
                            {
                                if (GenCube.StartGenCube() == 1)
                                {
                                    SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);

                                    funkcje.ZaktualizujDateGeneracji(data[index]);
                                    UruchomAnalizeOlap(data[index], index);

                                    SplashScreenManager.CloseForm();
                                }
                            }
                            else
                            {
                                // Age is measured from the parsed generation date to today: with 7
                                // validity days, a cube dated midnight 10 days ago gives 10 > 7
                                // and the user is asked; one dated exactly 7 days ago opens as it
                                // is.
                                if ((DateTime.Today - dt).TotalDays > iloscDni)
                                {
                                    // Yes regenerates; No opens the existing file if it is still
                                    // on disk, and otherwise falls back to regeneration.
                                    var result = MSG.Pytanie("Upłynął termin ważności analizy zdefiniowany w konfiguracji programu. Czy odświeżyć dane analizy?");
                                    if (result == DialogResult.Yes)
                                    {
                                        if (GenCube.StartGenCube() == 1)
                                        {
                                            SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);

                                            funkcje.ZaktualizujDateGeneracji(data[index]);
                                            UruchomAnalizeOlap(data[index], index);

                                            SplashScreenManager.CloseForm();
                                        }
                                    }
                                    else if (File.Exists(data[index].CubSciezka))
                                    {
                                        SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);
                                        UruchomAnalizeOlap(data[index], index);
                                        SplashScreenManager.CloseForm();
                                    }
                                    else
                                    {
                                        if (GenCube.StartGenCube() == 1)
                                        {
                                            SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);

                                            funkcje.ZaktualizujDateGeneracji(data[index]);
                                            UruchomAnalizeOlap(data[index], index);

                                            SplashScreenManager.CloseForm();
                                        }
                                    }
                                }
                                else
                                {
                                    // A cube still inside its validity period opens directly
                                    // behind the wait form.
                                    SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);
                                    UruchomAnalizeOlap(data[index], index);
                                    SplashScreenManager.CloseForm();

                                }
                            }
                        }
                    }
                    else
                    {
                        // The view's rows are counted first: more than 100 000 rows, e.g. 150 000,
                        // needs a Yes before loading, while 100 000 or fewer opens straight away.
                        if (funkcje.GetViewRowCout(data[index])> 100000)
                        {
                            DialogResult result = MSG.Pytanie("Analiza zawiera więcej niż 100 000 wierszy co może powodować długi czas ładowania danych.\nCzy kontynuować ładowanie danych?");
                            if (result == DialogResult.Yes)
                            {
                                SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);
                                UruchomAnalizeOlap(data[index], index);
                                SplashScreenManager.CloseForm();

                            }
                        }
                        else
                        {
                            SplashScreenManager.ShowForm(typeof(WaitForm1), false, false);
                            UruchomAnalizeOlap(data[index], index);
                            SplashScreenManager.CloseForm();
                        }
                    }
                    
                }
            }
            
        }

        /// <summary>
        /// Launch path for PrgKod.Mag. It loads the single analysis from funkcje.PobierzDaneAnalizy
        /// and applies the same cube rules as uruchom, but shows no wait form of its own. When the
        /// file is locked or its directory is missing it ends the application instead of just
        /// returning.
        /// </summary>
        private void uruchomProgram()
        {
            // Uses whatever barEditItem7 holds at this point; unlike uruchom, the value is not
            // refreshed from the server here.
            double iloscDni = Convert.ToDouble(barEditItem7.EditValue);
            // The new instance is replaced at once by the result of PobierzDaneAnalizy.
            ListAnalizyUzytk data = new ListAnalizyUzytk();
            data = funkcje.PobierzDaneAnalizy();
            // The parsed generation date feeds the age check below, as in uruchom.
            var dt = Convert.ToDateTime(data.DataGeneracji);
            // A fixed non-negative index makes UruchomAnalizeOlap title the window with
            // NazwaAnalizy.
            int index = 1;

            if (data.CzyWidok == 0)
            {
                if (data.CubSciezka.Length == 0)
                {
                    var sciezka = funkcje.UstawSciezkeAnalizy(data);
                    if (sciezka != null)
                        data.CubSciezka = sciezka;
                }
                FileInfo fi = new FileInfo(data.CubSciezka);
                if (IsFileLocked(fi))
                {
                    MSG.Informacja("Nie można uruchomić analizy już uruchomionej.\nProszę zamknąć poprzednią analizę i ponowić próbę uruchomienia.");
                    // Application.Exit followed by return ends the single-analysis startup, since
                    // no other analysis can be chosen in this mode.
                    Application.Exit();
                    return;
                }

                if (!IsDictionaryExists(fi))
                {
                    MSG.Informacja("Podana ścieżka (katalog) w definicji analizy nie istnieje. Proszę poprawić definicję analizy!");
                    Application.Exit();
                    return;
                }

                // A missing cube file is regenerated, and the analysis opens only when
                // GenCube.StartGenCube returns 1.
                if (!fi.Exists)
                {
                    if (GenCube.StartGenCube() == 1)
                    {
                        funkcje.ZaktualizujDateGeneracji(data);
                        UruchomAnalizeOlap(data, index);
                    }
                }
                else
                {
                    // Same forced-regeneration rule as in uruchom: 0 validity days or the literal
                    // date string.
                    if (iloscDni == 0 || data.DataGeneracji == "1800-12-28 00:00:00")
                    {
                        if (GenCube.StartGenCube() == 1)
                        {
                            funkcje.ZaktualizujDateGeneracji(data);
                            UruchomAnalizeOlap(data, index);
                        }
                    }
                    else
                    {
                        // Same age rule as in uruchom: more whole days than the validity period
                        // asks the user, otherwise the analysis opens directly.
                        if ((DateTime.Today - dt).TotalDays > iloscDni)
                        {
                            var result = MSG.Pytanie("Upłynął termin ważności analizy zdefiniowany w konfiguracji programu. Czy odświeżyć dane analizy?");
                            if (result == DialogResult.Yes)
                            {
                                if (GenCube.StartGenCube() == 1)
                                {
                                    funkcje.ZaktualizujDateGeneracji(data);
                                    UruchomAnalizeOlap(data, index);
                                }
                            }
                            else if (File.Exists(data.CubSciezka))
                            {
                                UruchomAnalizeOlap(data, index);
                            }
                            else
                            {
                                if (GenCube.StartGenCube() == 1)
                                {
                                    funkcje.ZaktualizujDateGeneracji(data);
                                    UruchomAnalizeOlap(data, index);
                                }
                            }
                        }
                        else
                        {
                            UruchomAnalizeOlap(data, index);
                        }
                    }
                }
            }
            else
            {
                // The row count is taken for Glo.GetIdUzytkAnalizy rather than for the data
                // object, with the same 100 000-row threshold as uruchom.
                if (funkcje.GetViewRowCout(Glo.GetIdUzytkAnalizy) > 100000)
                {
                    DialogResult result = MSG.Pytanie("Analiza zawiera więcej niż 100 000 wierszy co może powodować długi czas ładowania danych.\nCzy kontynuować ładowanie danych?");
                    if (result == DialogResult.Yes)
                    {
                        UruchomAnalizeOlap(data, index);

                    }
                }
                else
                {
                    UruchomAnalizeOlap(data, index);
                }
            }
        }
        #endregion
    }
}
