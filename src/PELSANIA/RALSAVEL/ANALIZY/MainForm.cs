/*
 * Runs the main window of a ribbon-driven analysis application, hosting each analysis as a TabForm
 * MDI tab and acting on whichever tab is active. On load it fills the status bar, reads the
 * date-range caption and the validity-days setting straight from SQL, and then takes one of two
 * paths. In the BI_UZYTK_ANALIZA_SERVER product mode it hides the list pages and opens one
 * published analysis, regenerating its cube file when needed. Otherwise it opens a main list tab
 * whose list buttons are wired to MainControl. When the active tab changes, tab_SelectionChanged
 * copies that tab's pivot and chart settings into the ribbon, and the ribbon's edit handlers push
 * changes back to that tab through the CurrentForm family of properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Class;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers.Repository;
using PELSANIA.RALSAVEL.ANALIZY.Properties;
using PELSANIA.RALSAVEL.RD.Base;
using WAPRO;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using DevExpress.XtraTabbedMdi;

namespace PELSANIA.RALSAVEL.ANALIZY;

/// <summary>
/// Ribbon MDI container; IsMdiContainer is set both in InitializeComponent and again in the
/// constructor, and KeyPreview is enabled so MainForm_KeyDown sees keys before child tabs do.
/// </summary>
public class MainForm : RibbonForm
{
	private IContainer components;

	private RibbonControl ribbonControl;

	private RibbonPage ribbonPageUruchom;

	private RibbonPageGroup ribbonPageGroup1;

	private XtraTabbedMdiManager xtraTabbedMdiManager;

	private BarButtonItem bRun;

	private BarCheckItem barCheckItem1;

	private BarEditItem barEditItem2;

	private BarEditItem barEditItem1;

	private BarButtonItem SaveConf;

	private BarButtonItem LoadConf;

	private RibbonPage ribbonPageConf;

	private RibbonPageGroup ribbonPageGroup3;

	private RibbonPageGroup ribbonPageGroupChartConf;

	private RibbonPageGroup ribbonPageGroupPivot;

	private RibbonPageGroup ribbonPageGroup4;

	private BarEditItem comboPointViewType;

	private RepositoryItemComboBox repositoryItemComboBox2;

	private BarEditItem TxtChartTitle;

	private RepositoryItemTextEdit repositoryItemTextEdit1;

	private BarCheckItem ceChartDataVertical;

	private BarCheckItem ceSelectionOnly;

	private BarCheckItem checkShowPointLabels;

	private BarCheckItem ceShowRowGrandTotals;

	private BarCheckItem ceShowColumnGrandTotals;

	private BarCheckItem ceShowColumnTotals;

	private BarCheckItem ceShowRowTotals;

	/// <summary>
	/// Radio group whose items carry the bool values false ("Pełny") and true ("Kompaktowy");
	/// IsCompactLayout unboxes its EditValue, which the designer initialises to false.
	/// </summary>
	private BarEditItem barEditItem4;

	private RepositoryItemRadioGroup repositoryItemRadioGroup2;

	private BarButtonItem barButtonUzytkownicy;

	private RibbonPage ribbonPageAdmin;

	private RibbonPageGroup ribbonPageGroup2;

	private RepositoryItemDateEdit repositoryItemDateEdit1;

	private RibbonPageGroup ribbonPageGroup7;

	private BarButtonItem barButtonItem1;

	/// <summary>
	/// Holds the analysis validity in days. InitWaznoscAnalizy loads it from ANAL_INI_KONFIGURACJA
	/// row ID_KONF = 1, each change writes it back, and UruchomOpublikowanaAnalize compares cube
	/// age against it, with 0 meaning regenerate on every start.
	/// </summary>
	private BarEditItem barEditItem7;

	private RepositoryItemTextEdit repositoryItemTextEdit2;

	private BarStaticItem barStaticItem1;

	private RibbonPageGroup ribbonPageGroup8;

	private BarEditItem barEditItem5;

	/// <summary>
	/// Start date of the time-dimension range; barButtonItem1_ItemClick formats it as yyyyMMdd
	/// together with barEditItem8, which holds the end date.
	/// </summary>
	private BarEditItem barEditItem6;

	private RepositoryItemDateEdit repositoryItemDateEdit4;

	private BarEditItem barEditItem8;

	private RepositoryItemDateEdit repositoryItemDateEdit5;

	private BarStaticItem barStaticItem2;

	private BarButtonItem EksportPDF;

	private BarButtonItem EksportXLS;

	private BarButtonItem EksportXLSX;

	private BarButtonItem EksportHTML;

	private BarButtonItem EksportRTF;

	private BarButtonItem EksportTXT;

	private RibbonPage ribbonPageEksportWydruk;

	private RibbonPageGroup ribbonPageGroup9;

	private RibbonPageGroup ribbonPageGroup10;

	private BarButtonItem Drukuj;

	private BarButtonItem PodgladDrukuj;

	private BarButtonItem barButtonDodajDoUlu;

	private BarButtonItem barButtonUsunZUlu;

	private RibbonPageGroup ribbonPageGroup11;

	private BarButtonItem barButtonItem4;

	private BarButtonItem barButtonPopraw;

	private BarButtonItem barButtonUsun;

	private RibbonPageGroup ribbonPageGroup12;

	private ApplicationMenu appManuMain;

	private BarButtonItem barButtonItem5;

	private BarButtonItem barButtonItem6;

	private BarButtonItem barButtonPowiel;

	private BarButtonItem barButtonTypWykresu;

	/// <summary>
	/// Number of top values kept for the first row-area pivot field; SetFieldTop applies it and
	/// caps the spinner's maximum at that field's unique-value count.
	/// </summary>
	private BarEditItem seTop;

	private RepositoryItemSpinEdit repositoryItemSpinEdit1;

	private RibbonPageGroup ribbonPageGroupTop;

	private BarButtonItem barButtonItemUnboundField;

	private BarCheckItem ceTopValuesShowOthers;

	private BarButtonItem bHelp;

	private RibbonPage ribbonPagePomoc;

	private RibbonPageGroup ribbonPageGroup15;

	private RibbonPageGroup ribbonPageGroup16;

	private BarButtonItem bHelpZawartosc;

	private BarButtonItem bHelpSzukaj;

	private BarButtonItem bOProgramie;

	private BarButtonItem bWWW;

	private BarButtonItem bPrgDlaBiur;

	private BarButtonItem bHelpAnalizy;

	private BarButtonItem bHelpKonfiguracja;

	private BarButtonItem bHelpEksWydruk;

	private RibbonPageGroup ribbonPageGroup17;

	private RibbonPageGroup ribbonPageGroup18;

	private RibbonPageGroup ribbonPageGroup19;

	private BarButtonItem bHelpAdmin;

	private RibbonPageGroup ribbonPageGroup20;

	/// <summary>
	/// Chart update delay shown in seconds; the pivot control stores it in milliseconds, so values
	/// are scaled by 1000 in both directions.
	/// </summary>
	private BarEditItem seUpdateDelay;

	private RepositoryItemSpinEdit repositoryItemSpinEdit2;

	private BarButtonItem barButtonPublic;

	private RibbonPage ribbonPageOkno;

	private RibbonPageGroup ribbonPageGroup21;

	private BarButtonItem barButtonItem9;

	private BarButtonItem zapiszKonfOkna;

	private BarButtonItem odczytKonfOkna;

	private BarButtonItem ustawDomyslne;

	private BarButtonItem bHelpOkno;

	private RibbonPageGroup ribbonPageGroup22;

	private BarButtonItem bConnect;

	private RibbonPage ribbonPageAnalysisServices;

	private RibbonPageGroup ribbonPageGroup23;

	private BarButtonItem bCreateDataBase;

	private BarButtonItem bDeleteDatabase;

	private BarButtonItem bProcessCube;

	private BarButtonItem SaveConfAllUser;

	private RibbonStatusBar ribbonStatusBar1;

	private BarStaticItem barStaticItem3;

	private BarStaticItem barStaticTxtUser;

	private BarStaticItem barStaticItem4;

	private BarStaticItem barStaticTxtSerwer;

	private BarStaticItem barStaticItem6;

	private BarStaticItem barStaticTxtBaza;

	private BarButtonItem barButtonFormatWarunk;

	/// <summary>
	/// Carries short 1 (ISO weeks) or short 0 (more than 52 weeks) and is passed to the
	/// time-dimension procedure as czyISOweek.
	/// </summary>
	private BarEditItem radioIloscTygodni;

	private RepositoryItemRadioGroup repositoryItemRadioGroup3;

	private BarButtonItem EksportJPG;

	private BarEditItem barEditItem9;

	private RepositoryItemSpinEdit repositoryItemSpinEdit3;

	private BarButtonItem barButtonKPI;

	private RibbonPageGroup ribbonPageGroup24;

	private BarButtonItem RaportWizard;

	private BarCheckItem barCheckItemIloscStron;

	private BarCheckItem barCheckItemDataCzasWydruk;

	private RibbonPageGroup ribbonPageGroup25;

	/// <summary>
	/// Print header text; PrintConfiguration casts its EditValue to string and passes it as the
	/// last constructor argument.
	/// </summary>
	private BarEditItem barEditItemNazwaWydruku;

	private RepositoryItemMemoExEdit repositoryItemMemoExEdit2;

	private BarCheckItem barCheckItemInformacjaOFiltrach;

	private BarCheckItem barCheckItemPokazNaglowkiKolumn;

	private BarCheckItem barCheckItemPokażNaglowkiWierszy;

	private BarCheckItem barCheckItemPokażNaglowkiDanych;

	private BarCheckItem barCheckItemPokażNaglowkiFiltrow;

	private BarCheckItem barCheckItemDrukujWykres;

	private BarButtonItem barButtonDodaj;

	private PELSANIA.RALSAVEL.Classes.SkinManager skinManager;

	private BarButtonItem bPrgMojeKonto;

	private RibbonPageGroup ribbonPageGroupChart;

	/// <summary>
	/// Returns null when there is no MDI child. Otherwise a floating tab reported by the tabbed MDI
	/// manager wins over the docked active child, and the as-cast yields null for any child that is
	/// not a TabForm.
	/// </summary>
	private TabForm CurrentForm
	{
		get
		{
			if (base.ActiveMdiChild == null)
			{
				return null;
			}
			return ((xtraTabbedMdiManager.ActiveFloatForm == null) ? base.ActiveMdiChild : xtraTabbedMdiManager.ActiveFloatForm) as TabForm;
		}
	}

	/// <summary>
	/// Each of these chains from CurrentForm, so it is null when no tab is active or when the tab's
	/// type object does not implement the requested interface. For example, the main list tab
	/// yields a non-null CurrentFormType whose Type is FormType.Main.
	/// </summary>
	private IFormType CurrentFormType => CurrentForm?.TabFormType;

	private IAnalysisFormType CurrentAnalysisFormType => CurrentFormType as IAnalysisFormType;

	public IPivotAnalysisFormType CurrentPivotAnalysisFormType => CurrentFormType as IPivotAnalysisFormType;

	/// <summary>
	/// A direct unboxing cast, so it relies on barEditItem4 holding a bool, which both the designer
	/// default and the radio items provide.
	/// </summary>
	private bool IsCompactLayout => (bool)barEditItem4.EditValue;

	/// <summary>
	/// InitializeComponent must run first because the following lines touch ribbon members it
	/// creates; the Analysis Services page is shown only when the parameters grant that access.
	/// </summary>
	public MainForm()
	{
		InitializeComponent();
		ribbonPageAnalysisServices.Visible = Singleton<ApplicationParameters>.Instance.AccessToAnalysisServices;
		base.IsMdiContainer = true;
		base.StartPosition = FormStartPosition.CenterScreen;
		base.WindowState = FormWindowState.Maximized;
		ribbonControl.ShowExpandCollapseButton = DefaultBoolean.True;
		base.Icon = Resources.Al;
		// In SysAdmin start-up mode the application button, and with it the menu holding password
		// change and exit, is hidden.
		if (Singleton<ApplicationParameters>.Instance.StartUpMode == StartUpMode.SysAdmin)
		{
			ribbonControl.ShowApplicationButton = DefaultBoolean.False;
		}
	}

	/// <summary>
	/// Order matters here: the validity value must be loaded by InitWaznoscAnalizy before
	/// ProgramLoad, because UruchomOpublikowanaAnalize reads barEditItem7 to decide whether to
	/// regenerate the cube.
	/// </summary>
	private void MainForm_Load(object sender, EventArgs e)
	{
		barStaticTxtUser.Caption = Data.User.IDENTYFIKATOR;
		barStaticTxtSerwer.Caption = WaproAdmin.Parametry.Server;
		barStaticTxtBaza.Caption = WaproAdmin.Parametry.Database;
		// The RegEx mask \d+ restricts these editors to digits only, so the validity field and the
		// two spin editors cannot take signs or decimals.
		repositoryItemTextEdit2.Mask.EditMask = "\\d+";
		repositoryItemTextEdit2.Mask.MaskType = MaskType.RegEx;
		repositoryItemSpinEdit1.Mask.EditMask = "\\d+";
		repositoryItemSpinEdit1.Mask.MaskType = MaskType.RegEx;
		repositoryItemSpinEdit3.Mask.EditMask = "\\d+";
		repositoryItemSpinEdit3.Mask.MaskType = MaskType.RegEx;
		// Ensures the program's working folder exists; DirectoryInfo.Create does nothing when the
		// folder is already there.
		DirectoryInfo directoryInfo = new DirectoryInfo(Singleton<ApplicationParameters>.Instance.PlikuProgramu);
		directoryInfo.Create();
		InitCombo();
		InitAktualnyZakresDat();
		InitWaznoscAnalizy();
		if (Singleton<ApplicationParameters>.Instance.ProductCodeId == ProductCodeId.BI_UZYTK_ANALIZA_SERVER)
		{
			ProgramLoad();
		}
		else
		{
			MainLoad();
		}
		if (Data.ProgramAccess.Mag)
		{
			funkcje.AktualizujWymiaryMag();
		}
	}

	/// <summary>
	/// F1 works on every page. F2, Insert and Delete trigger the list buttons only while the
	/// "Analizy" page is selected, and PerformClick runs whatever handlers MainLoad attached from
	/// MainControl.
	/// </summary>
	private void MainForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.F1)
		{
			bHelpZawartosc.PerformClick();
		}
		if (e.KeyCode == Keys.F2 && ribbonControl.SelectedPage == ribbonPageUruchom)
		{
			barButtonPopraw.PerformClick();
		}
		if (e.KeyCode == Keys.Insert && ribbonControl.SelectedPage == ribbonPageUruchom)
		{
			barButtonDodaj.PerformClick();
		}
		if (e.KeyCode == Keys.Delete && ribbonControl.SelectedPage == ribbonPageUruchom)
		{
			barButtonUsun.PerformClick();
		}
	}

	/// <summary>
	/// Closes without a prompt on Windows shutdown and when the MDI parent closes a child.
	/// Application.Exit, as used when a published analysis cannot start, and server mode both close
	/// the database without a prompt. Other closes show the Koniec dialog: OK closes the database
	/// and allows the close, Cancel keeps the window, and any other result leaves e.Cancel as it
	/// was.
	/// </summary>
	protected override void OnFormClosing(FormClosingEventArgs e)
	{
		base.OnFormClosing(e);
		if (e.CloseReason == CloseReason.WindowsShutDown)
		{
			return;
		}
		if (e.CloseReason == CloseReason.MdiFormClosing)
		{
			return;
		}
		if (e.CloseReason == CloseReason.ApplicationExitCall)
		{
			if (Data.MainDB.IsOpened)
			{
				Data.MainDB.Close();
			}
			return;
		}
		if (Singleton<ApplicationParameters>.Instance.ProductCodeId == ProductCodeId.BI_UZYTK_ANALIZA_SERVER)
		{
			if (Data.MainDB.IsOpened)
			{
				Data.MainDB.Close();
			}
			e.Cancel = false;
			return;
		}
		Koniec koniec = new Koniec();
		switch (koniec.ShowDialog())
		{
		case DialogResult.OK:
			if (Data.MainDB.IsOpened)
			{
				Data.MainDB.Close();
			}
			e.Cancel = false;
			break;
		case DialogResult.Cancel:
			e.Cancel = true;
			break;
		}
	}

	/// <summary>
	/// Server mode shows only the published analysis, so the list page and the admin page are
	/// hidden.
	/// </summary>
	private void disableControlProgram()
	{
		ribbonPageUruchom.Visible = false;
		ribbonPageAdmin.Visible = false;
	}

	/// <summary>
	/// No main list tab is created in this mode; the published analysis becomes the only tab.
	/// </summary>
	private void ProgramLoad()
	{
		disableControlProgram();
		UruchomOpublikowanaAnalize();
	}

	/// <summary>
	/// The list operations live in MainControl, which shares the ribbon's bar manager. Its handlers
	/// are attached to the list buttons here, so those buttons do nothing in server mode, where
	/// this method never runs.
	/// </summary>
	private void MainLoad()
	{
		SplashScreenManager.ShowForm(typeof(SplashScreen), useFadeIn: false, useFadeOut: false);
		MainControl mainControl = new MainControl(ribbonControl.Manager);
		barButtonDodaj.ItemClick += mainControl.barButtonDodaj_ItemClick;
		barButtonPopraw.ItemClick += mainControl.barButtonPopraw_ItemClick;
		barButtonUsun.ItemClick += mainControl.barButtonUsun_ItemClick;
		barButtonPowiel.ItemClick += mainControl.barButtonPowiel_ItemClick;
		barButtonPublic.ItemClick += mainControl.barButtonPublic_ItemClick;
		barButtonDodajDoUlu.ItemClick += mainControl.barButtonDodajDoUlu_ItemClick;
		barButtonUsunZUlu.ItemClick += mainControl.barButtonUsunZUlu_ItemClick;
		TabForm tabForm = new TabForm(mainControl);
		// Routing FormClosing to f_FormClosing keeps the main list tab from being closed.
		tabForm.FormClosing += f_FormClosing;
		tabForm.MdiParent = this;
		tabForm.Show();
		SplashScreenManager.CloseForm();
	}

	/// <summary>
	/// InvokeRequired marshals the call onto the UI thread. PointView.Undefined is skipped, and
	/// enum values without a case get no combo item.
	/// </summary>
	private void InitCombo()
	{
		if (base.InvokeRequired)
		{
			Invoke((DevExpress.XtraGrid.Views.Base.MethodIntInvoker)delegate
			{
				InitCombo();
			});
			return;
		}
		PointView[] array = new PointView[1] { PointView.Undefined };
		foreach (PointView pointView in Enum.GetValues(typeof(PointView)))
		{
			if (Array.IndexOf(array, pointView) >= 0)
			{
				continue;
			}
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
		// The default caption maps to the pattern {A}:{V:N2} in
		// comboPointViewType_EditValueChanged; at load no analysis tab exists, so that handler
		// returns early.
		comboPointViewType.EditValue = "Argument i wartość";
	}

	/// <summary>
	/// The factory receives this form as the parent; a null result opens nothing. Any exception is
	/// reported with a fixed prefix instead of propagating.
	/// </summary>
	private void UruchomAnalize(BI_UZYTK_ANALIZA wybranaAnaliza)
	{
		try
		{
			TabForm tabForm = AnalysisFormFactory.CreateForm(wybranaAnaliza, this);
			if (tabForm != null)
			{
				tabForm.FormClosing += f_FormClosing;
				tabForm.Show();
			}
		}
		catch (Exception ex)
		{
			MSG.Blad("UruchomAnalizeOlap: " + ex.Message);
		}
	}

	private void UruchomAnalysisServices(string _connection)
	{
	}

	/// <summary>
	/// Opens the published analysis chosen through BiInterRaport. For a cube-file analysis
	/// (CzyWidok 0) it checks the folder and lock state and regenerates the file when it is
	/// missing, when validity is 0, when the stored generation value equals a fixed literal, or
	/// when the file is older than the validity days. For a view analysis it only warns about row
	/// counts above 100000.
	/// </summary>
	private void UruchomOpublikowanaAnalize()
	{
		try
		{
			double num = Convert.ToDouble(barEditItem7.EditValue);
			BI_UZYTK_ANALIZA bI_UZYTK_ANALIZA = funkcje.PobierzDaneAnalizy(funkcje.GetIdUzytkAnalizyFromBiInterRaport());
			// DataGeneracji is a string parsed here before either branch runs, so a value that
			// cannot be parsed raises an exception that ends in the catch at the bottom.
			DateTime dateTime = Convert.ToDateTime(bI_UZYTK_ANALIZA.DataGeneracji);
			if (bI_UZYTK_ANALIZA.CzyWidok == 0)
			{
				// An empty cube path is filled from UstawSciezkeAnalizy; a null result leaves the
				// path empty.
				if (bI_UZYTK_ANALIZA.CubSciezka.Length == 0)
				{
					string text = funkcje.UstawSciezkeAnalizy(bI_UZYTK_ANALIZA);
					if (text != null)
					{
						bI_UZYTK_ANALIZA.CubSciezka = text;
					}
				}
				FileInfo fileInfo = new FileInfo(bI_UZYTK_ANALIZA.CubSciezka);
				// Application.Exit ends the program. OnFormClosing then takes its
				// ApplicationExitCall branch and closes the database without the exit dialog.
				if (!fileInfo.Directory.Exists)
				{
					MSG.Informacja("Podana ścieżka (katalog) w definicji analizy nie istnieje. Proszę poprawić definicję analizy!");
					Application.Exit();
					return;
				}
				// A locked cube file is treated as an analysis already open elsewhere, so this
				// instance exits instead of opening a second copy.
				if (FileInfoEx.IsLocked(fileInfo))
				{
					MSG.Informacja("Nie można uruchomić analizy już uruchomionej.\nProszę zamknąć poprzednią analizę i ponowić próbę uruchomienia.");
					Application.Exit();
					return;
				}
				if (!fileInfo.Exists)
				{
					// The cube file does not exist yet, so it is generated once. The call must
					// return 1 before the generation date is stored and the analysis opens. If it
					// fails, nothing opens and no message is shown here.
					if (GenCube.StartGenCube(bI_UZYTK_ANALIZA) == 1)
					{
						funkcje.ZaktualizujDateGeneracji(bI_UZYTK_ANALIZA);
						UruchomAnalize(bI_UZYTK_ANALIZA);
					}
				}
				else if (num == 0.0 || bI_UZYTK_ANALIZA.DataGeneracji == "1800-12-28 00:00:00")
				{
					if (GenCube.StartGenCube(bI_UZYTK_ANALIZA) == 1)
					{
						funkcje.ZaktualizujDateGeneracji(bI_UZYTK_ANALIZA);
						UruchomAnalize(bI_UZYTK_ANALIZA);
					}
				}
				else if ((DateTime.Today - dateTime).TotalDays > num)
				{
					if (MSG.Pytanie("Upłynął termin ważności analizy zdefiniowany w konfiguracji programu. Czy odświeżyć dane analizy?") == DialogResult.Yes)
					{
						if (GenCube.StartGenCube(bI_UZYTK_ANALIZA) == 1)
						{
							funkcje.ZaktualizujDateGeneracji(bI_UZYTK_ANALIZA);
							UruchomAnalize(bI_UZYTK_ANALIZA);
						}
					}
					else if (File.Exists(bI_UZYTK_ANALIZA.CubSciezka))
					{
						UruchomAnalize(bI_UZYTK_ANALIZA);
					}
					else if (GenCube.StartGenCube(bI_UZYTK_ANALIZA) == 1)
					{
						funkcje.ZaktualizujDateGeneracji(bI_UZYTK_ANALIZA);
						UruchomAnalize(bI_UZYTK_ANALIZA);
					}
				}
				else
				{
					UruchomAnalize(bI_UZYTK_ANALIZA);
				}
			}
			else if (funkcje.GetViewRowCout(bI_UZYTK_ANALIZA) > 100000)
			{
				if (MSG.Pytanie("Analiza zawiera więcej niż 100 000 wierszy co może powodować długi czas ładowania danych.\nCzy kontynuować ładowanie danych?") == DialogResult.Yes)
				{
					UruchomAnalize(bI_UZYTK_ANALIZA);
				}
			}
			else
			{
				UruchomAnalize(bI_UZYTK_ANALIZA);
			}
		}
		catch (Exception ex)
		{
			MSG.Informacja(ex.Message);
		}
	}

	/// <summary>
	/// Activation refreshes the ribbon at once from the newly focused floating tab.
	/// </summary>
	private void xtraTabbedMdiManager1_FloatMDIChildActivated(object sender, EventArgs e)
	{
		ChangeActiveForm();
	}

	/// <summary>
	/// BeginInvoke defers the refresh until the current message finishes, so CurrentForm is read
	/// after the deactivation has taken effect.
	/// </summary>
	private void xtraTabbedMdiManager1_FloatMDIChildDeactivated(object sender, EventArgs e)
	{
		BeginInvoke(new MethodInvoker(ChangeActiveForm));
	}

	private void ChangeActiveForm()
	{
		tab_SelectionChanged(null, EventArgs.Empty);
	}

	/// <summary>
	/// Also wired to MdiChildActivate. For analysis tabs it re-enables the configuration and window
	/// groups and shows "Pole kalkulowane" only for view analyses. It shows or hides the pivot, top
	/// and chart groups for Pivot or Grid tabs, selects the matching page, and then copies the
	/// tab's pivot and chart settings into the ribbon editors.
	/// </summary>
	private void tab_SelectionChanged(object sender, EventArgs e)
	{
		if (CurrentFormType == null)
		{
			return;
		}
		if (CurrentFormType.Type != FormType.Main)
		{
			foreach (RibbonPageGroup item in ribbonPageConf.Groups)
			{
				ToggleRibbonPageGroupItems(item, enableButtons: true);
			}
			foreach (RibbonPageGroup item2 in ribbonPageOkno.Groups)
			{
				ToggleRibbonPageGroupItems(item2, enableButtons: true);
			}
			barButtonItemUnboundField.Visibility = ((CurrentAnalysisFormType.Analiza.CzyWidok == 1) ? BarItemVisibility.Always : BarItemVisibility.Never);
		}
		// Form types other than Pivot and Grid leave the three groups as they were.
		switch (CurrentFormType.Type)
		{
		case FormType.Pivot:
			ribbonPageGroupPivot.Visible = true;
			ribbonPageGroupTop.Visible = true;
			ribbonPageGroupChartConf.Visible = true;
			break;
		case FormType.Grid:
			ribbonPageGroupPivot.Visible = false;
			ribbonPageGroupTop.Visible = false;
			ribbonPageGroupChartConf.Visible = false;
			break;
		}
		// Changing SelectedPage raises SelectedPageChanged, which outside server mode runs
		// ToggleRibbonPageGroup and adjusts enabled states for the page just selected.
		if (CurrentFormType.Type == FormType.Main)
		{
			ribbonControl.SelectedPage = ribbonPageUruchom;
		}
		else
		{
			ribbonControl.SelectedPage = ribbonPageConf;
		}
		if (CurrentPivotAnalysisFormType != null)
		{
			barEditItem4.EditValue = CurrentPivotAnalysisFormType.PivotGridControl.OptionsView.RowTotalsLocation == PivotRowTotalsLocation.Tree;
			ceSelectionOnly.Checked = CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.SelectionOnly;
			ceShowRowGrandTotals.Checked = CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideRowGrandTotals;
			ceShowColumnGrandTotals.Checked = CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideColumnGrandTotals;
			ceShowColumnTotals.Checked = CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideColumnTotals;
			ceShowRowTotals.Checked = CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideRowTotals;
			ceChartDataVertical.Checked = CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideDataByColumns;
			// The pivot keeps the delay in milliseconds, so for example 1500 becomes 1.5 in the
			// seconds editor.
			seUpdateDelay.EditValue = (decimal)CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.UpdateDelay / 1000m;
		}
		if (CurrentAnalysisFormType != null && CurrentAnalysisFormType.ChartControl != null)
		{
			if (CurrentAnalysisFormType.ChartControl.Titles.Count > 0)
			{
				// Only the first chart title is shown; a chart with no titles clears the editor.
				TxtChartTitle.EditValue = CurrentAnalysisFormType.ChartControl.Titles[0].Text;
			}
			else
			{
				TxtChartTitle.EditValue = "";
			}
			checkShowPointLabels.Checked = CurrentAnalysisFormType.ChartControl.SeriesTemplate.ActualLabelsVisibility;
		}
	}

	/// <summary>
	/// This checks the closing tab. Every tab is uncloseable in published mode, and the main tab
	/// is uncloseable otherwise.
	/// </summary>
	private void f_FormClosing(object sender, CancelEventArgs e)
	{
		if (Singleton<ApplicationParameters>.Instance.ProductCodeId == ProductCodeId.BI_UZYTK_ANALIZA_SERVER)
		{
			e.Cancel = true;
		}
		else if ((sender as TabForm)?.TabFormType.Type == FormType.Main)
		{
			e.Cancel = true;
		}
	}

	/// <summary>
	/// Replaces every chart title with a single new one, so an empty editor still leaves one title
	/// with empty text.
	/// </summary>
	private void TxtChartTitle_EditValueChanged(object sender, EventArgs e)
	{
		if (CurrentAnalysisFormType != null && CurrentAnalysisFormType.ChartControl != null)
		{
			ChartTitle item = new ChartTitle
			{
				Text = (string)TxtChartTitle.EditValue
			};
			CurrentAnalysisFormType.ChartControl.Titles.Clear();
			CurrentAnalysisFormType.ChartControl.Titles.Add(item);
		}
	}

	/// <summary>
	/// Compact layout puts totals in a tree with control-level horizontal scrolling; full layout
	/// puts totals at the far end and scrolls only the cells area.
	/// </summary>
	private void barEditItem4_EditValueChanged(object sender, EventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			if (IsCompactLayout)
			{
				CurrentPivotAnalysisFormType.PivotGridControl.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Tree;
				CurrentPivotAnalysisFormType.PivotGridControl.OptionsBehavior.HorizontalScrolling = PivotGridScrolling.Control;
			}
			else
			{
				CurrentPivotAnalysisFormType.PivotGridControl.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Far;
				CurrentPivotAnalysisFormType.PivotGridControl.OptionsBehavior.HorizontalScrolling = PivotGridScrolling.CellsArea;
			}
		}
	}

	/// <summary>
	/// Posting the editor commits the radio choice at once, so barEditItem4_EditValueChanged fires
	/// without waiting for the editor to lose focus.
	/// </summary>
	private void repositoryItemRadioGroup2_EditValueChanged(object sender, EventArgs e)
	{
		ribbonControl.Manager.ActiveEditItemLink.PostEditor();
	}

	private void ceSelectionOnly_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.SelectionOnly = ceSelectionOnly.Checked;
		}
	}

	private void checkShowPointLabels_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentAnalysisFormType != null && CurrentAnalysisFormType.ChartControl != null)
		{
			CurrentAnalysisFormType.ChartControl.SeriesTemplate.LabelsVisibility = (checkShowPointLabels.Checked ? DefaultBoolean.True : DefaultBoolean.False);
		}
	}

	private void ceShowRowGrandTotals_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideRowGrandTotals = ceShowRowGrandTotals.Checked;
		}
	}

	private void ceShowColumnGrandTotals_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideColumnGrandTotals = ceShowColumnGrandTotals.Checked;
		}
	}

	private void ceShowColumnTotals_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideColumnTotals = ceShowColumnTotals.Checked;
		}
	}

	private void ceShowRowTotals_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideRowTotals = ceShowRowTotals.Checked;
		}
	}

	private void ceChartDataVertical_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType != null)
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.ProvideDataByColumns = ceChartDataVertical.Checked;
		}
	}

	/// <summary>
	/// Maps the combo caption to a chart label pattern: {A} is the argument, {V:N2} the value with
	/// two decimals, and {S} the series name. An unrecognised caption leaves the current pattern
	/// unchanged.
	/// </summary>
	private void comboPointViewType_EditValueChanged(object sender, EventArgs e)
	{
		if (CurrentAnalysisFormType == null || CurrentAnalysisFormType.ChartControl == null)
		{
			return;
		}
		string text = comboPointViewType.EditValue.ToString();
		if (!(text == "Argument"))
		{
			if (!(text == "Wartość"))
			{
				if (text == "Argument i wartość")
				{
					CurrentAnalysisFormType.ChartControl.SeriesTemplate.Label.TextPattern = "{A}:{V:N2}";
				}
				else if (text == "Nazwa serii")
				{
					CurrentAnalysisFormType.ChartControl.SeriesTemplate.Label.TextPattern = "{S}";
				}
			}
			else
			{
				CurrentAnalysisFormType.ChartControl.SeriesTemplate.Label.TextPattern = "{V:N2}";
			}
		}
		else
		{
			CurrentAnalysisFormType.ChartControl.SeriesTemplate.Label.TextPattern = "{A}";
		}
	}

	/// <summary>
	/// Runs in three passes. First, on the "Analizy" page it focuses the main tab and stops.
	/// Second, it sets the configuration and window groups. Third, it sets the configuration and
	/// export groups, and this last pass decides the configuration page. For example, with the main
	/// tab active on the "Okno" page, pass two disables the window groups and pass three disables
	/// configuration and export; on the "Pomoc" page, pass two enables the window groups while pass
	/// three still disables configuration and export.
	/// </summary>
	private void ToggleRibbonPageGroup()
	{
		if (ribbonControl.SelectedPage == ribbonPageUruchom)
		{
			foreach (TabForm mdiChild in base.MdiChildren)
			{
				if (mdiChild.TabFormType.Type == FormType.Main)
				{
					mdiChild.Focus();
					return;
				}
			}
		}
		if (CurrentFormType?.Type == FormType.Main && (ribbonControl.SelectedPage == ribbonPageConf || ribbonControl.SelectedPage == ribbonPageOkno))
		{
			foreach (RibbonPageGroup item in ribbonPageConf.Groups)
			{
				ToggleRibbonPageGroupItems(item, enableButtons: false);
			}
			foreach (RibbonPageGroup item2 in ribbonPageOkno.Groups)
			{
				ToggleRibbonPageGroupItems(item2, enableButtons: false);
			}
		}
		else
		{
			foreach (RibbonPageGroup item3 in ribbonPageConf.Groups)
			{
				ToggleRibbonPageGroupItems(item3, enableButtons: true);
			}
			foreach (RibbonPageGroup item4 in ribbonPageOkno.Groups)
			{
				ToggleRibbonPageGroupItems(item4, enableButtons: true);
			}
		}
		if (CurrentFormType?.Type == FormType.Main && ribbonControl.SelectedPage != ribbonPageUruchom)
		{
			foreach (RibbonPageGroup item5 in ribbonPageConf.Groups)
			{
				ToggleRibbonPageGroupItems(item5, enableButtons: false);
			}
			foreach (RibbonPageGroup item6 in ribbonPageEksportWydruk.Groups)
			{
				ToggleRibbonPageGroupItems(item6, enableButtons: false);
			}
			return;
		}
		foreach (RibbonPageGroup item7 in ribbonPageConf.Groups)
		{
			ToggleRibbonPageGroupItems(item7, enableButtons: true);
		}
		foreach (RibbonPageGroup item8 in ribbonPageEksportWydruk.Groups)
		{
			ToggleRibbonPageGroupItems(item8, enableButtons: true);
		}
	}

	/// <summary>
	/// Skipped in server mode, where the list and admin pages are hidden and the main tab never
	/// exists.
	/// </summary>
	private void ribbonControl1_SelectedPageChanged(object sender, EventArgs e)
	{
		if (Singleton<ApplicationParameters>.Instance.ProductCodeId != ProductCodeId.BI_UZYTK_ANALIZA_SERVER)
		{
			ToggleRibbonPageGroup();
		}
	}

	/// <summary>
	/// Enabled is set on the item, not the link, so an item that also appears in another group
	/// changes there too. Button groups are descended one level to reach their inner items.
	/// </summary>
	public static void ToggleRibbonPageGroupItems(RibbonPageGroup pageGroup, bool enableButtons)
	{
		foreach (BarItemLink itemLink in pageGroup.ItemLinks)
		{
			itemLink.Item.Enabled = enableButtons;
			if (itemLink.Item is BarButtonGroup buttonGroup)
			{
				ToggleRibbonButtonGroupItems(buttonGroup, enableButtons);
			}
		}
	}

	private static void ToggleRibbonButtonGroupItems(BarButtonGroup buttonGroup, bool enableButtons)
	{
		foreach (BarItemLink itemLink in buttonGroup.ItemLinks)
		{
			itemLink.Item.Enabled = enableButtons;
		}
	}

	/// <summary>
	/// Only administrators reach the users dialog; it opens modally, owned by this form, and stays
	/// out of the taskbar.
	/// </summary>
	private void barButtonUzytkownicy_ItemClick(object sender, ItemClickEventArgs e)
	{
		if (Data.User.IsAdmin)
		{
			new UsersForm
			{
				ShowInTaskbar = false
			}.ShowDialog(this);
		}
		else
		{
			MSG.Informacja("Tylko administrator programu ma dostęp do konfiguracji uprawnień użytkowników.");
		}
	}

	/// <summary>
	/// Reads the minimum and maximum PK_Date, excluding PK_ClarionDate values 0 and 99999. Convert
	/// style 120 yields a yyyy-mm-dd hh:mi:ss string, and the substring keeps its first ten
	/// characters, the date part. An empty table yields NULLs, which ToString turns into empty text
	/// in the caption. Any failure only shows a message.
	/// </summary>
	private void InitAktualnyZakresDat()
	{
		if (base.InvokeRequired)
		{
			Invoke((DevExpress.XtraGrid.Views.Base.MethodIntInvoker)delegate
			{
				InitAktualnyZakresDat();
			});
			return;
		}
		try
		{
			SqlConnection selectConnection = new SqlConnection(Data.MainDB.ConnectionString);
			string cmdText = "select substring(convert(varchar(10),min(PK_Date),120),1,10),substring(convert(varchar(10),MAX(PK_Date),120),1,10) from ANAL_WYMIAR_CZASU where PK_ClarionDate not in (0,99999)";
			string arg = "";
			string arg2 = "";
			SqlCommand sqlCommand = new SqlCommand(cmdText, selectConnection);
			selectConnection.Open();
			using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
			{
				while (sqlDataReader.Read())
				{
					arg = sqlDataReader[0].ToString();
					arg2 = sqlDataReader[1].ToString();
				}
			}
			selectConnection.Close();
			barStaticItem1.Caption = $"Aktualny zakres dat: od {arg} do {arg2}";
		}
		catch
		{
			MSG.Blad("Wystąpił problem podczas pobierania aktualnego zakresu dat");
		}
	}

	/// <summary>
	/// Reads the single validity setting; if no row exists the value stays 0, which later means
	/// regenerate on every start.
	/// </summary>
	private void InitWaznoscAnalizy()
	{
		if (base.InvokeRequired)
		{
			Invoke((DevExpress.XtraGrid.Views.Base.MethodIntInvoker)delegate
			{
				InitWaznoscAnalizy();
			});
			return;
		}
		try
		{
			SqlConnection selectConnection = new SqlConnection(Data.MainDB.ConnectionString);
			string cmdText = "select WARTOSC from dbo.ANAL_INI_KONFIGURACJA where ID_KONF = 1";
			int num = 0;
			SqlCommand sqlCommand = new SqlCommand(cmdText, selectConnection);
			selectConnection.Open();
			using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
			{
				while (sqlDataReader.Read())
				{
					num = Convert.ToInt32(sqlDataReader[0]);
				}
			}
			selectConnection.Close();
			// Assigning EditValue raises barEditItem7_EditValueChanged, so the value just read is
			// immediately written back by UpdateWaznoscAnalizy.
			barEditItem7.EditValue = num;
		}
		catch
		{
			MSG.Blad("Wystąpił problem podczas pobierania parametru 'ważności analizy'");
		}
	}

	private void barEditItem7_EditValueChanged(object sender, EventArgs e)
	{
		UpdateWaznoscAnalizy();
	}

	/// <summary>
	/// Writes the validity days through a typed Int parameter. The digits mask and MaxLength 3 keep
	/// the entered value within 0 to 999. Failures surface only as an error message, and the editor
	/// keeps its new value.
	/// </summary>
	private void UpdateWaznoscAnalizy()
	{
		try
		{
			SqlConnection updateConnection = new SqlConnection(Data.MainDB.ConnectionString);
			SqlCommand updateCommand = new SqlCommand("update dbo.ANAL_INI_KONFIGURACJA set wartosc = @waznosc\r\n                              where ID_KONF = 1", updateConnection)
			{
				Parameters = { { "waznosc", SqlDbType.Int } }
			};
			updateCommand.Parameters["waznosc"].Value = Convert.ToInt32(barEditItem7.EditValue);
			updateConnection.Open();
			updateCommand.ExecuteNonQuery();
			updateConnection.Close();
		}
		catch
		{
			MSG.Blad("Wystąpił problem podczas aktualizacji ważności analizy");
		}
	}

	/// <summary>
	/// After the chart designer closes, any 3D diagram is made rotatable, zoomable and scrollable
	/// at run time, and XY 3D charts get antialiased X-axis labels at -30 degrees; this runs after
	/// every designer session, since the designer can replace the diagram.
	/// </summary>
	private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
	{
		ChartDesigner chartDesigner = new ChartDesigner(CurrentAnalysisFormType.ChartControl);
		chartDesigner.ShowDialog();
		if (CurrentAnalysisFormType.ChartControl.Diagram is Diagram3D)
		{
			Diagram3D diagram3D = (Diagram3D)CurrentAnalysisFormType.ChartControl.Diagram;
			diagram3D.RuntimeRotation = true;
			diagram3D.RuntimeZooming = true;
			diagram3D.RuntimeScrolling = true;
			if (diagram3D is XYDiagram3D)
			{
				XYDiagram3D xYDiagram3D = (XYDiagram3D)diagram3D;
				xYDiagram3D.AxisX.Label.Angle = -30;
				xYDiagram3D.AxisX.Label.EnableAntialiasing = DefaultBoolean.True;
			}
		}
	}

	/// <summary>
	/// The print options are read from the ribbon at click time, so export, print and preview all
	/// use the current state of the "Eksport / Wydruk" checkboxes.
	/// </summary>
	private void ExportTo(string title, string filter, string exportFormat)
	{
		CurrentAnalysisFormType.ExportTo(title, filter, exportFormat, PrintConfiguration());
	}

	private void EksportPDF_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument PDF", "Plik PDF|*.pdf", "PDF");
	}

	private void EksportXLS_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument Microsoft Excel", "Microsoft Excel|*.xls", "XLS");
	}

	private void EksportXLSX_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument Microsoft Excel 2007", "Microsoft Excel 2007|*.xlsx", "XLSX");
	}

	private void EksportHTML_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument HTML", "Plik HTML|*.html", "HTML");
	}

	private void EksportRTF_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument RTF", "Plik RTF|*.rtf", "RTF");
	}

	private void EksportTXT_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument txt", "Plik txt|*.txt", "TXT");
	}

	/// <summary>
	/// Wired to the EksportJPG button in InitializeComponent; it exports in JPG format.
	/// </summary>
	private void EksportMHT_ItemClick(object sender, ItemClickEventArgs e)
	{
		ExportTo("Dokument jpg", "Plik jpg|*.jpg", "JPG");
	}

	private void Drukuj_ItemClick(object sender, ItemClickEventArgs e)
	{
		CurrentAnalysisFormType.PrintDlg(PrintConfiguration());
	}

	private void PodgladDrukuj_ItemClick(object sender, ItemClickEventArgs e)
	{
		CurrentAnalysisFormType.ShowPreviewDlg(PrintConfiguration());
	}

	/// <summary>
	/// Collects nine ribbon values; the argument order must match the PrintConfiguration
	/// constructor, because most of them are plain bools that the compiler cannot tell apart.
	/// </summary>
	private PrintConfiguration PrintConfiguration()
	{
		return new PrintConfiguration(barCheckItemPokazNaglowkiKolumn.Checked, barCheckItemPokażNaglowkiDanych.Checked, barCheckItemPokażNaglowkiFiltrow.Checked, barCheckItemPokażNaglowkiWierszy.Checked, barCheckItemInformacjaOFiltrach.Checked, barCheckItemIloscStron.Checked, barCheckItemDataCzasWydruk.Checked, barCheckItemDrukujWykres.Checked, (string)barEditItemNazwaWydruku.EditValue);
	}

	private void SaveConf_ItemClick(object sender, ItemClickEventArgs e)
	{
		try
		{
			if (CurrentAnalysisFormType != null)
			{
				CurrentAnalysisFormType.SaveUserConfiguration(Data.User);
			}
		}
		catch (Exception ex)
		{
			MSG.Blad(ex.Message);
		}
	}

	private void LoadConf_ItemClick(object sender, ItemClickEventArgs e)
	{
		try
		{
			if (CurrentAnalysisFormType != null)
			{
				CurrentAnalysisFormType.LoadCurrentLogInUserConfiguration();
			}
		}
		catch (Exception ex)
		{
			MSG.Blad(ex.Message);
		}
	}

	/// <summary>
	/// Lets the user pick which users receive the configuration for this analysis id; nothing is
	/// saved unless the dialog returns OK.
	/// </summary>
	private void SaveConfAllUser_ItemClick(object sender, ItemClickEventArgs e)
	{
		if (CurrentAnalysisFormType == null)
		{
			return;
		}
		AZSaveUserConf aZSaveUserConf = new AZSaveUserConf(CurrentAnalysisFormType.Analiza.ID_UZYTK_ANALIZY)
		{
			ShowInTaskbar = false
		};
		if (aZSaveUserConf.ShowDialog(this) == DialogResult.OK)
		{
			CurrentAnalysisFormType.SaveUsersConfiguration(aZSaveUserConf.RetUserDostep);
		}
	}

	/// <summary>
	/// Both dates are sent as yyyyMMdd strings, and the radio value arrives as a boxed short (1 or
	/// 0) before conversion.
	/// </summary>
	private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
	{
		short czyISOweek = Convert.ToInt16(radioIloscTygodni.EditValue);
		DateTime dateTime = Convert.ToDateTime(barEditItem6.EditValue);
		DateTime dateTime2 = Convert.ToDateTime(barEditItem8.EditValue);
		GenerujZakresDat(dateTime.ToString("yyyyMMdd"), dateTime2.ToString("yyyyMMdd"), czyISOweek);
	}

	/// <summary>
	/// Calls the stored procedure with the start date, the end date and the ISO-week flag as
	/// TinyInt. Only after it succeeds is the "Aktualny zakres dat" caption re-read; on failure the
	/// caption keeps the old range.
	/// </summary>
	private void GenerujZakresDat(string data_od, string data_do, int czyISOweek)
	{
		try
		{
			using (SqlConnection sqlConnection = new SqlConnection(Data.MainDB.ConnectionString))
			{
				SqlCommand sqlCommand = new SqlCommand("pr_bi_GenWymiarCzasu", sqlConnection)
				{
					CommandType = CommandType.StoredProcedure,
					Parameters = { { "startDate", SqlDbType.VarChar } }
				};
				sqlCommand.Parameters["startDate"].Value = data_od;
				sqlCommand.Parameters.Add("endDate", SqlDbType.VarChar);
				sqlCommand.Parameters["endDate"].Value = data_do;
				sqlCommand.Parameters.Add("czyISOweek", SqlDbType.TinyInt);
				sqlCommand.Parameters["czyISOweek"].Value = czyISOweek;
				sqlConnection.Open();
				sqlCommand.ExecuteNonQuery();
				sqlConnection.Close();
			}
			InitAktualnyZakresDat();
		}
		catch
		{
			MSG.Blad("Wystąpił problem podczas generowania wymiaru czasu");
		}
	}

	/// <summary>
	/// Close goes through OnFormClosing with a user close reason, so the Koniec confirmation dialog
	/// still applies.
	/// </summary>
	private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
	{
		Close();
	}

	/// <summary>
	/// Dodaj is always enabled. Publikuj is enabled only when enabling and the program has Mag or
	/// Fakir access; for example, enabling without either access leaves Publikuj disabled while the
	/// other four buttons turn on.
	/// </summary>
	private void DisableEnableButton(bool enableButtons)
	{
		barButtonDodaj.Enabled = true;
		bRun.Enabled = enableButtons;
		barButtonPopraw.Enabled = enableButtons;
		barButtonUsun.Enabled = enableButtons;
		barButtonPowiel.Enabled = enableButtons;
		if (enableButtons)
		{
			if (!Data.ProgramAccess.Mag && !Data.ProgramAccess.Fakir)
			{
				barButtonPublic.Enabled = false;
			}
			else
			{
				barButtonPublic.Enabled = enableButtons;
			}
		}
		else
		{
			barButtonPublic.Enabled = enableButtons;
		}
	}

	/// <summary>
	/// ChangeUserPassword may replace the hash through the ref argument; the result is copied back
	/// onto the current user and persisted through the repository.
	/// </summary>
	private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
	{
		RepositoryUser repositoryUser = new RepositoryUser();
		string HASLOS = Data.User.HASLOS;
		Data.WaproAdmin.ChangeUserPassword(Data.User.IDENTYFIKATOR, Data.User.ID_UZYTKOWNIKA, ref HASLOS);
		Data.User.HASLOS = HASLOS;
		repositoryUser.Update(Data.User);
	}

	private void seTop_EditValueChanged(object sender, EventArgs e)
	{
		SetFieldTop();
	}

	private void repositoryItemSpinEdit1_EditValueChanged(object sender, EventArgs e)
	{
		ribbonControl.Manager.ActiveEditItemLink.PostEditor();
	}

	/// <summary>
	/// Acts on the first row-area field only; with no row field nothing changes. For example, a
	/// field with 12 unique values caps the spinner at 12, and seTop 5 keeps the top five, with the
	/// rest grouped into one extra row when "Pokaż wartość pozostałych" is checked.
	/// </summary>
	private void SetFieldTop()
	{
		PivotGridField fieldByArea = CurrentPivotAnalysisFormType.PivotGridControl.GetFieldByArea(PivotArea.RowArea, 0);
		if (fieldByArea != null)
		{
			repositoryItemSpinEdit1.MaxValue = ((object[])fieldByArea.GetUniqueValues()).Length;
			fieldByArea.TopValueCount = Convert.ToInt32(seTop.EditValue);
			fieldByArea.TopValueShowOthers = ceTopValuesShowOthers.Checked;
		}
	}

	private void ceTopValuesShowOthers_CheckedChanged(object sender, ItemClickEventArgs e)
	{
		SetFieldTop();
	}

	/// <summary>
	/// A value below the spinner minimum is reset to that minimum, which re-enters this handler
	/// with a valid value. Otherwise seconds become whole milliseconds, for example 1.5 becomes
	/// 1500.
	/// </summary>
	private void seUpdateDelay_EditValueChanged(object sender, EventArgs e)
	{
		decimal num = (decimal)seUpdateDelay.EditValue;
		if (num < repositoryItemSpinEdit2.MinValue)
		{
			seUpdateDelay.EditValue = repositoryItemSpinEdit2.MinValue;
		}
		else
		{
			CurrentPivotAnalysisFormType.PivotGridControl.OptionsChartDataSource.UpdateDelay = (int)(num * 1000m);
		}
	}

	/// <summary>
	/// The calculated-field dialog edits the active pivot directly and is disposed when it closes.
	/// </summary>
	private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
	{
		using (AZNewField aZNewField = new AZNewField())
		{
			aZNewField.PivotGrid = CurrentPivotAnalysisFormType.PivotGridControl;
			aZNewField.ShowDialog();
		}
	}

	/// <summary>
	/// Every help button opens analizy.chm from the executable's folder; the topic variants below
	/// pass a fixed page name inside that file.
	/// </summary>
	private void bHelpZawartosc_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.TableOfContents);
	}

	private void bHelpSzukaj_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.Find, "");
	}

	/// <summary>
	/// Opens the vendor site in the default browser through the shell.
	/// </summary>
	private void bWWW_ItemClick(object sender, ItemClickEventArgs e)
	{
		Process.Start("http://www.erp-vendor.example");
	}

	private void bPrgDlaBiur_ItemClick(object sender, ItemClickEventArgs e)
	{
		Process.Start("http://www.erp-vendor.example/biura-rachunkowe");
	}

	private void bHelp_ItemClick(object sender, ItemClickEventArgs e)
	{
		bHelpZawartosc.PerformClick();
	}

	private void bHelpAnalizy_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.Topic, "03_01_01_okno_glowne_programu.html");
	}

	private void bHelpKonfiguracja_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.Topic, "konfiguracja.html");
	}

	private void bHelpEksWydruk_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.Topic, "eksport_wydruk.html");
	}

	private void bHelpAdmin_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.Topic, "administracja.html");
	}

	private void bHelpOkno_ItemClick(object sender, ItemClickEventArgs e)
	{
		Help.ShowHelp(this, Application.StartupPath + "\\analizy.chm", HelpNavigator.Topic, "okno.html");
	}

	private void bOProgramie_ItemClick(object sender, ItemClickEventArgs e)
	{
		new AZoProgramie
		{
			ShowInTaskbar = false
		}.ShowDialog(this);
	}

	/// <summary>
	/// The three window-layout buttons act on the active analysis tab's dock layout: save, reload,
	/// and reset to defaults.
	/// </summary>
	private void zapiszKonfOkna_ItemClick(object sender, ItemClickEventArgs e)
	{
		CurrentAnalysisFormType.SaveDockManagerLayout();
	}

	private void odczytKonfOkna_ItemClick(object sender, ItemClickEventArgs e)
	{
		CurrentAnalysisFormType.LoadDockManagerLayout();
	}

	private void ustawDomyslne_ItemClick(object sender, ItemClickEventArgs e)
	{
		CurrentAnalysisFormType.LoadDefaultDockManagerLayout();
	}

	/// <summary>
	/// The connection string is passed on only when the user confirms the OLAP designer with OK.
	/// </summary>
	private void bConnect_ItemClick(object sender, ItemClickEventArgs e)
	{
		using OLAPConnectionDesigner oLAPConnectionDesigner = new OLAPConnectionDesigner();
		if (oLAPConnectionDesigner.ShowDialog() == DialogResult.OK)
		{
			UruchomAnalysisServices(oLAPConnectionDesigner.ConnectionString);
		}
	}

	private void bCreateDataBase_ItemClick(object sender, ItemClickEventArgs e)
	{
	}

	/// <summary>
	/// Sends an XMLA Delete command for the database with ID NewCube through AnalysisServices.
	/// </summary>
	private void bDeleteDatabase_ItemClick(object sender, ItemClickEventArgs e)
	{
		AnalysisServices analysisServices = new AnalysisServices();
		string command = "<Delete xmlns=\"http://schemas.microsoft.com/analysisservices/2003/engine\">\r\n                                  <Object>\r\n                                    <DatabaseID>NewCube</DatabaseID>\r\n                                  </Object>\r\n                                </Delete>";
		analysisServices.DeletedDatabase(command);
	}

	/// <summary>
	/// Sends an XMLA batch that fully processes (ProcessFull) the NewCube database and reuses any
	/// existing writeback table.
	/// </summary>
	private void bProcessCube_ItemClick(object sender, ItemClickEventArgs e)
	{
		AnalysisServices analysisServices = new AnalysisServices();
		string command = "<Batch xmlns=\"http://schemas.microsoft.com/analysisservices/2003/engine\">\r\n                                  <Parallel>\r\n                                    <Process xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:ddl2=\"http://schemas.microsoft.com/analysisservices/2003/engine/2\" xmlns:ddl2_2=\"http://schemas.microsoft.com/analysisservices/2003/engine/2/2\" xmlns:ddl100_100=\"http://schemas.microsoft.com/analysisservices/2008/engine/100/100\" xmlns:ddl200=\"http://schemas.microsoft.com/analysisservices/2010/engine/200\" xmlns:ddl200_200=\"http://schemas.microsoft.com/analysisservices/2010/engine/200/200\">\r\n                                      <Object>\r\n                                        <DatabaseID>NewCube</DatabaseID>\r\n                                      </Object>\r\n                                      <Type>ProcessFull</Type>\r\n                                      <WriteBackTableCreation>UseExisting</WriteBackTableCreation>\r\n                                    </Process>\r\n                                  </Parallel>\r\n                                </Batch>";
		analysisServices.ProcessCube(command);
	}

	/// <summary>
	/// Conditional formatting applies to the first data-area field; if none is placed there, the
	/// user is told to add one.
	/// </summary>
	private void barButtonFormatWarunk_ItemClick(object sender, ItemClickEventArgs e)
	{
		if (CurrentPivotAnalysisFormType.PivotGridControl.GetFieldByArea(PivotArea.DataArea, 0) != null)
		{
			frmStyleConditions frmStyleConditions = new frmStyleConditions(FormStartPosition.CenterScreen, CurrentPivotAnalysisFormType.PivotGridControl.GetFieldByArea(PivotArea.DataArea, 0));
			frmStyleConditions.ShowDialog();
		}
		else
		{
			MSG.Informacja("W obszarze danych nie umieszczono żadnego pola.\nProszę wybrać przynajmniej jedno pole.");
		}
	}

	private void barButtonKPI_ItemClick(object sender, ItemClickEventArgs e)
	{
		AzKPIForm azKPIForm = new AzKPIForm();
		azKPIForm.ShowDialog();
	}

	/// <summary>
	/// Opens the report designer on a new report whose detail band holds an empty pivot grid; the
	/// button that triggers this is hidden by default.
	/// </summary>
	private void RaportWizard_ItemClick(object sender, ItemClickEventArgs e)
	{
		new ReportDesignTool(new XtraReport
		{
			Bands = 
			{
				new PageHeaderBand(),
				new DetailBand
				{
					Controls = { new XRPivotGrid() }
				},
				new PageFooterBand()
			}
		}).ShowDesignerDialog();
	}

	/// <summary>
	/// Looks for the MojeKonto executable under Common Program Files (x86). The GetNipRejStr value
	/// is passed as a command-line argument only when it is not blank, and any launch failure is
	/// shown with its message.
	/// </summary>
	private void bPrgMojeKonto_ItemClick(object sender, ItemClickEventArgs e)
	{
		try
		{
			string text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFilesX86), "RALSAVEL\\RALSAVEL ERP Moje konto\\MojeKonto.exe");
			if (!File.Exists(text))
			{
				MSG.Informacja("Brak pliku do uruchomienia modułu 'Moje konto RALSAVEL ERP'");
				return;
			}
			string nipRejStr = Data.WaproAdmin.GetNipRejStr("");
			if (!string.IsNullOrWhiteSpace(nipRejStr))
			{
				Process.Start(text, nipRejStr);
			}
			else
			{
				Process.Start(text);
			}
		}
		catch (Exception ex)
		{
			MSG.Blad("Wystąpił błąd podczas próby uruchomienia modułu 'Moje konto RALSAVEL ERP'\n" + ex.Message);
		}
	}

	/// <summary>
	/// Disposes the designer container, which owns the application menu and the tabbed MDI manager,
	/// before the base form cleans up.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Designer-built layout: it creates every ribbon item, page and group, wires most event
	/// handlers, including Load, MdiChildActivate to tab_SelectionChanged and KeyDown, and sets
	/// defaults such as the checked print options; the BeginInit and EndInit calls bracket the
	/// setup so the components apply all properties together.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		SplashScreenManager splashScreenManager = new SplashScreenManager(this, (Type)null, true, true);
		System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
		DevExpress.Utils.SuperToolTip superToolTip = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
		DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
		DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
		ribbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
		appManuMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu(components);
		barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
		barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
		bRun = new DevExpress.XtraBars.BarButtonItem();
		barCheckItem1 = new DevExpress.XtraBars.BarCheckItem();
		SaveConf = new DevExpress.XtraBars.BarButtonItem();
		LoadConf = new DevExpress.XtraBars.BarButtonItem();
		comboPointViewType = new DevExpress.XtraBars.BarEditItem();
		repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
		TxtChartTitle = new DevExpress.XtraBars.BarEditItem();
		repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		ceChartDataVertical = new DevExpress.XtraBars.BarCheckItem();
		ceSelectionOnly = new DevExpress.XtraBars.BarCheckItem();
		checkShowPointLabels = new DevExpress.XtraBars.BarCheckItem();
		ceShowRowGrandTotals = new DevExpress.XtraBars.BarCheckItem();
		ceShowColumnGrandTotals = new DevExpress.XtraBars.BarCheckItem();
		ceShowColumnTotals = new DevExpress.XtraBars.BarCheckItem();
		ceShowRowTotals = new DevExpress.XtraBars.BarCheckItem();
		barEditItem4 = new DevExpress.XtraBars.BarEditItem();
		repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
		barButtonUzytkownicy = new DevExpress.XtraBars.BarButtonItem();
		barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
		barEditItem7 = new DevExpress.XtraBars.BarEditItem();
		repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
		barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
		barEditItem6 = new DevExpress.XtraBars.BarEditItem();
		repositoryItemDateEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
		barEditItem8 = new DevExpress.XtraBars.BarEditItem();
		repositoryItemDateEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
		barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
		EksportPDF = new DevExpress.XtraBars.BarButtonItem();
		EksportXLS = new DevExpress.XtraBars.BarButtonItem();
		EksportXLSX = new DevExpress.XtraBars.BarButtonItem();
		EksportHTML = new DevExpress.XtraBars.BarButtonItem();
		EksportRTF = new DevExpress.XtraBars.BarButtonItem();
		EksportTXT = new DevExpress.XtraBars.BarButtonItem();
		Drukuj = new DevExpress.XtraBars.BarButtonItem();
		PodgladDrukuj = new DevExpress.XtraBars.BarButtonItem();
		barButtonDodajDoUlu = new DevExpress.XtraBars.BarButtonItem();
		barButtonUsunZUlu = new DevExpress.XtraBars.BarButtonItem();
		barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
		barButtonDodaj = new DevExpress.XtraBars.BarButtonItem();
		barButtonPopraw = new DevExpress.XtraBars.BarButtonItem();
		barButtonUsun = new DevExpress.XtraBars.BarButtonItem();
		barButtonPowiel = new DevExpress.XtraBars.BarButtonItem();
		barButtonTypWykresu = new DevExpress.XtraBars.BarButtonItem();
		seTop = new DevExpress.XtraBars.BarEditItem();
		repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
		barButtonItemUnboundField = new DevExpress.XtraBars.BarButtonItem();
		ceTopValuesShowOthers = new DevExpress.XtraBars.BarCheckItem();
		bHelp = new DevExpress.XtraBars.BarButtonItem();
		bHelpZawartosc = new DevExpress.XtraBars.BarButtonItem();
		bHelpSzukaj = new DevExpress.XtraBars.BarButtonItem();
		bOProgramie = new DevExpress.XtraBars.BarButtonItem();
		bWWW = new DevExpress.XtraBars.BarButtonItem();
		bPrgDlaBiur = new DevExpress.XtraBars.BarButtonItem();
		bHelpAnalizy = new DevExpress.XtraBars.BarButtonItem();
		bHelpKonfiguracja = new DevExpress.XtraBars.BarButtonItem();
		bHelpEksWydruk = new DevExpress.XtraBars.BarButtonItem();
		bHelpAdmin = new DevExpress.XtraBars.BarButtonItem();
		seUpdateDelay = new DevExpress.XtraBars.BarEditItem();
		repositoryItemSpinEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
		barButtonPublic = new DevExpress.XtraBars.BarButtonItem();
		zapiszKonfOkna = new DevExpress.XtraBars.BarButtonItem();
		odczytKonfOkna = new DevExpress.XtraBars.BarButtonItem();
		ustawDomyslne = new DevExpress.XtraBars.BarButtonItem();
		bHelpOkno = new DevExpress.XtraBars.BarButtonItem();
		bConnect = new DevExpress.XtraBars.BarButtonItem();
		bCreateDataBase = new DevExpress.XtraBars.BarButtonItem();
		bDeleteDatabase = new DevExpress.XtraBars.BarButtonItem();
		bProcessCube = new DevExpress.XtraBars.BarButtonItem();
		SaveConfAllUser = new DevExpress.XtraBars.BarButtonItem();
		barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
		barStaticTxtUser = new DevExpress.XtraBars.BarStaticItem();
		barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
		barStaticTxtSerwer = new DevExpress.XtraBars.BarStaticItem();
		barStaticItem6 = new DevExpress.XtraBars.BarStaticItem();
		barStaticTxtBaza = new DevExpress.XtraBars.BarStaticItem();
		barButtonFormatWarunk = new DevExpress.XtraBars.BarButtonItem();
		radioIloscTygodni = new DevExpress.XtraBars.BarEditItem();
		repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
		EksportJPG = new DevExpress.XtraBars.BarButtonItem();
		barEditItem9 = new DevExpress.XtraBars.BarEditItem();
		repositoryItemSpinEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
		barButtonKPI = new DevExpress.XtraBars.BarButtonItem();
		RaportWizard = new DevExpress.XtraBars.BarButtonItem();
		barCheckItemIloscStron = new DevExpress.XtraBars.BarCheckItem();
		barCheckItemDataCzasWydruk = new DevExpress.XtraBars.BarCheckItem();
		barEditItemNazwaWydruku = new DevExpress.XtraBars.BarEditItem();
		repositoryItemMemoExEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
		barCheckItemInformacjaOFiltrach = new DevExpress.XtraBars.BarCheckItem();
		barCheckItemPokazNaglowkiKolumn = new DevExpress.XtraBars.BarCheckItem();
		barCheckItemPokażNaglowkiWierszy = new DevExpress.XtraBars.BarCheckItem();
		barCheckItemPokażNaglowkiDanych = new DevExpress.XtraBars.BarCheckItem();
		barCheckItemPokażNaglowkiFiltrow = new DevExpress.XtraBars.BarCheckItem();
		barCheckItemDrukujWykres = new DevExpress.XtraBars.BarCheckItem();
		bPrgMojeKonto = new DevExpress.XtraBars.BarButtonItem();
		ribbonPageUruchom = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageConf = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroupChart = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroupChartConf = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroupPivot = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroupTop = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageEksportWydruk = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup25 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup19 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageAdmin = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup24 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup20 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageOkno = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup21 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup22 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPagePomoc = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		ribbonPageAnalysisServices = new DevExpress.XtraBars.Ribbon.RibbonPage();
		ribbonPageGroup23 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
		ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
		xtraTabbedMdiManager = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(components);
		barEditItem2 = new DevExpress.XtraBars.BarEditItem();
		barEditItem1 = new DevExpress.XtraBars.BarEditItem();
		ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
		barEditItem5 = new DevExpress.XtraBars.BarEditItem();
		barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
		skinManager = new PELSANIA.RALSAVEL.Classes.SkinManager();
		((System.ComponentModel.ISupportInitialize)ribbonControl).BeginInit();
		((System.ComponentModel.ISupportInitialize)appManuMain).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemComboBox2).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemRadioGroup2).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit2).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit4).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit4.CalendarTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit5).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit5.CalendarTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit2).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemRadioGroup3).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit3).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemMemoExEdit2).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1).BeginInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1.CalendarTimeProperties).BeginInit();
		((System.ComponentModel.ISupportInitialize)xtraTabbedMdiManager).BeginInit();
		SuspendLayout();
		ribbonControl.ApplicationButtonDropDownControl = appManuMain;
		ribbonControl.ApplicationButtonText = "System";
		ribbonControl.ApplicationCaption = "RALSAVEL Analizy";
		ribbonControl.AutoSizeItems = true;
		ribbonControl.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
		ribbonControl.ExpandCollapseItem.Id = 0;
		ribbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[]
		{
			ribbonControl.ExpandCollapseItem, ribbonControl.SearchEditItem, bRun, barCheckItem1, SaveConf, LoadConf, comboPointViewType, TxtChartTitle, ceChartDataVertical, ceSelectionOnly,
			checkShowPointLabels, ceShowRowGrandTotals, ceShowColumnGrandTotals, ceShowColumnTotals, ceShowRowTotals, barEditItem4, barButtonUzytkownicy, barButtonItem1, barEditItem7, barStaticItem1,
			barEditItem6, barEditItem8, barStaticItem2, EksportPDF, EksportXLS, EksportXLSX, EksportHTML, EksportRTF, EksportTXT, Drukuj,
			PodgladDrukuj, barButtonDodajDoUlu, barButtonUsunZUlu, barButtonItem4, barButtonDodaj, barButtonPopraw, barButtonUsun, barButtonItem5, barButtonItem6, barButtonPowiel,
			barButtonTypWykresu, seTop, barButtonItemUnboundField, ceTopValuesShowOthers, bHelp, bHelpZawartosc, bHelpSzukaj, bOProgramie, bWWW, bPrgDlaBiur,
			bHelpAnalizy, bHelpKonfiguracja, bHelpEksWydruk, bHelpAdmin, seUpdateDelay, barButtonPublic, zapiszKonfOkna, odczytKonfOkna, ustawDomyslne, bHelpOkno,
			bConnect, bCreateDataBase, bDeleteDatabase, bProcessCube, SaveConfAllUser, barStaticItem3, barStaticTxtUser, barStaticItem4, barStaticTxtSerwer, barStaticItem6,
			barStaticTxtBaza, barButtonFormatWarunk, radioIloscTygodni, EksportJPG, barEditItem9, barButtonKPI, RaportWizard, barCheckItemIloscStron, barCheckItemDataCzasWydruk, barEditItemNazwaWydruku,
			barCheckItemInformacjaOFiltrach, barCheckItemPokazNaglowkiKolumn, barCheckItemPokażNaglowkiWierszy, barCheckItemPokażNaglowkiDanych, barCheckItemPokażNaglowkiFiltrow, barCheckItemDrukujWykres, bPrgMojeKonto
		});
		ribbonControl.Location = new System.Drawing.Point(0, 0);
		ribbonControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		ribbonControl.MaxItemId = 167;
		ribbonControl.Name = "ribbonControl";
		ribbonControl.OptionsMenuMinWidth = 440;
		ribbonControl.OptionsPageCategories.Alignment = DevExpress.XtraBars.Ribbon.RibbonPageCategoryAlignment.Right;
		ribbonControl.PageHeaderItemLinks.Add(bHelp);
		ribbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[7] { ribbonPageUruchom, ribbonPageConf, ribbonPageEksportWydruk, ribbonPageAdmin, ribbonPageOkno, ribbonPagePomoc, ribbonPageAnalysisServices });
		ribbonControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[12]
		{
			repositoryItemComboBox2, repositoryItemTextEdit1, repositoryItemRadioGroup2, repositoryItemDateEdit1, repositoryItemTextEdit2, repositoryItemDateEdit4, repositoryItemDateEdit5, repositoryItemSpinEdit1, repositoryItemSpinEdit2, repositoryItemRadioGroup3,
			repositoryItemSpinEdit3, repositoryItemMemoExEdit2
		});
		ribbonControl.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
		ribbonControl.ShowToolbarCustomizeItem = false;
		ribbonControl.Size = new System.Drawing.Size(1939, 203);
		ribbonControl.StatusBar = ribbonStatusBar1;
		ribbonControl.Toolbar.ShowCustomizeItem = false;
		ribbonControl.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
		ribbonControl.TransparentEditorsMode = DefaultBoolean.True;
		ribbonControl.SelectedPageChanged += new System.EventHandler(ribbonControl1_SelectedPageChanged);
		appManuMain.ItemLinks.Add(barButtonItem5);
		appManuMain.ItemLinks.Add(barButtonItem6);
		appManuMain.MenuDrawMode = DevExpress.XtraBars.MenuDrawMode.LargeImagesText;
		appManuMain.Name = "appManuMain";
		appManuMain.Ribbon = ribbonControl;
		barButtonItem5.Caption = "Zmiana hasła";
		barButtonItem5.Id = 58;
		barButtonItem5.ImageOptions.LargeImage = _32x32.ZmianaHasla;
		barButtonItem5.Name = "barButtonItem5";
		barButtonItem5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem5_ItemClick);
		barButtonItem6.Caption = "Koniec pracy";
		barButtonItem6.Id = 59;
		barButtonItem6.ImageOptions.LargeImage = (System.Drawing.Image)componentResourceManager.GetObject("barButtonItem6.ImageOptions.LargeImage");
		barButtonItem6.ImageOptions.LargeImageIndex = 41;
		barButtonItem6.Name = "barButtonItem6";
		barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem6_ItemClick);
		bRun.Caption = "Uruchom";
		bRun.Id = 1;
		bRun.ImageOptions.LargeImage = _32x32.uruchom;
		bRun.ImageOptions.LargeImageIndex = 20;
		bRun.Name = "bRun";
		barCheckItem1.Caption = "barCheckItem1";
		barCheckItem1.Id = 2;
		barCheckItem1.Name = "barCheckItem1";
		SaveConf.Caption = "Zapisz konfigurację";
		SaveConf.Id = 4;
		SaveConf.ImageOptions.LargeImage = _32x32.zapisz;
		SaveConf.ImageOptions.LargeImageIndex = 12;
		SaveConf.Name = "SaveConf";
		toolTipItem.Text = "Opcja pozwala na zapis ustawień wymiarów i miar w tabeli przestawnej oraz wyglądu wykresu.";
		superToolTip.Items.Add(toolTipItem);
		SaveConf.SuperTip = superToolTip;
		SaveConf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveConf_ItemClick);
		LoadConf.Caption = "Odczyt konfiguracji";
		LoadConf.Id = 5;
		LoadConf.ImageOptions.LargeImage = _32x32.odczyt;
		LoadConf.ImageOptions.LargeImageIndex = 11;
		LoadConf.Name = "LoadConf";
		toolTipItem2.Text = "Opcja pozwala na odczyt ustawień wymiarów i miar tabeli przestawnej i wyglądu wykresu.";
		superToolTip2.Items.Add(toolTipItem2);
		LoadConf.SuperTip = superToolTip2;
		LoadConf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(LoadConf_ItemClick);
		comboPointViewType.Caption = "Opis etykiet";
		comboPointViewType.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		comboPointViewType.CaptionToEditorIndent = 10;
		comboPointViewType.Edit = repositoryItemComboBox2;
		comboPointViewType.EditWidth = 163;
		comboPointViewType.Id = 8;
		comboPointViewType.Name = "comboPointViewType";
		comboPointViewType.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		comboPointViewType.EditValueChanged += new System.EventHandler(comboPointViewType_EditValueChanged);
		repositoryItemComboBox2.Appearance.Options.UseTextOptions = true;
		repositoryItemComboBox2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		repositoryItemComboBox2.AutoHeight = false;
		repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		repositoryItemComboBox2.Name = "repositoryItemComboBox2";
		repositoryItemComboBox2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
		TxtChartTitle.Caption = "Nazwa wykresu";
		TxtChartTitle.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		TxtChartTitle.CaptionToEditorIndent = 10;
		TxtChartTitle.Edit = repositoryItemTextEdit1;
		TxtChartTitle.EditWidth = 146;
		TxtChartTitle.Id = 9;
		TxtChartTitle.Name = "TxtChartTitle";
		TxtChartTitle.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		TxtChartTitle.EditValueChanged += new System.EventHandler(TxtChartTitle_EditValueChanged);
		repositoryItemTextEdit1.Appearance.Options.UseTextOptions = true;
		repositoryItemTextEdit1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		repositoryItemTextEdit1.AutoHeight = false;
		repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
		ceChartDataVertical.Caption = "Serie danych wg kolumn";
		ceChartDataVertical.Id = 10;
		ceChartDataVertical.Name = "ceChartDataVertical";
		ceChartDataVertical.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		ceChartDataVertical.SmallWithTextWidth = 165;
		ceChartDataVertical.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceChartDataVertical_CheckedChanged);
		ceSelectionOnly.BindableChecked = true;
		ceSelectionOnly.Caption = "Pokaż wybrane pozycje z tabeli";
		ceSelectionOnly.Checked = true;
		ceSelectionOnly.Id = 11;
		ceSelectionOnly.Name = "ceSelectionOnly";
		ceSelectionOnly.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		ceSelectionOnly.SmallWithTextWidth = 165;
		ceSelectionOnly.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceSelectionOnly_CheckedChanged);
		checkShowPointLabels.BindableChecked = true;
		checkShowPointLabels.Caption = "Pokaż etykiety";
		checkShowPointLabels.Checked = true;
		checkShowPointLabels.Id = 12;
		checkShowPointLabels.Name = "checkShowPointLabels";
		checkShowPointLabels.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		checkShowPointLabels.SmallWithTextWidth = 165;
		checkShowPointLabels.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(checkShowPointLabels_CheckedChanged);
		ceShowRowGrandTotals.BindableChecked = true;
		ceShowRowGrandTotals.Caption = "Pokaż wiersz \"Suma końcowa\"";
		ceShowRowGrandTotals.Checked = true;
		ceShowRowGrandTotals.Id = 13;
		ceShowRowGrandTotals.Name = "ceShowRowGrandTotals";
		ceShowRowGrandTotals.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		ceShowRowGrandTotals.SmallWithTextWidth = 170;
		ceShowRowGrandTotals.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceShowRowGrandTotals_CheckedChanged);
		ceShowColumnGrandTotals.BindableChecked = true;
		ceShowColumnGrandTotals.Caption = "Pokaż kolumnę \"Suma końcowa\"";
		ceShowColumnGrandTotals.Checked = true;
		ceShowColumnGrandTotals.Id = 14;
		ceShowColumnGrandTotals.Name = "ceShowColumnGrandTotals";
		ceShowColumnGrandTotals.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		ceShowColumnGrandTotals.SmallWithTextWidth = 170;
		ceShowColumnGrandTotals.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceShowColumnGrandTotals_CheckedChanged);
		ceShowColumnTotals.BindableChecked = true;
		ceShowColumnTotals.Caption = "Pokaż kolumnę \"Razem\"";
		ceShowColumnTotals.Checked = true;
		ceShowColumnTotals.Id = 15;
		ceShowColumnTotals.Name = "ceShowColumnTotals";
		ceShowColumnTotals.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		ceShowColumnTotals.SmallWithTextWidth = 125;
		ceShowColumnTotals.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceShowColumnTotals_CheckedChanged);
		ceShowRowTotals.BindableChecked = true;
		ceShowRowTotals.Caption = "Pokaż wiersz \"Razem\"";
		ceShowRowTotals.Checked = true;
		ceShowRowTotals.Id = 16;
		ceShowRowTotals.Name = "ceShowRowTotals";
		ceShowRowTotals.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		ceShowRowTotals.SmallWithTextWidth = 125;
		ceShowRowTotals.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceShowRowTotals_CheckedChanged);
		barEditItem4.Edit = repositoryItemRadioGroup2;
		barEditItem4.EditHeight = 55;
		barEditItem4.EditValue = false;
		barEditItem4.EditWidth = 100;
		barEditItem4.Id = 17;
		barEditItem4.Name = "barEditItem4";
		barEditItem4.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
		barEditItem4.EditValueChanged += new System.EventHandler(barEditItem4_EditValueChanged);
		repositoryItemRadioGroup2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
		repositoryItemRadioGroup2.Columns = 1;
		repositoryItemRadioGroup2.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[2]
		{
			new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Pełny"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Kompaktowy")
		});
		repositoryItemRadioGroup2.Name = "repositoryItemRadioGroup2";
		repositoryItemRadioGroup2.EditValueChanged += new System.EventHandler(repositoryItemRadioGroup2_EditValueChanged);
		barButtonUzytkownicy.Caption = "Użytkownicy";
		barButtonUzytkownicy.Id = 19;
		barButtonUzytkownicy.ImageOptions.LargeImage = _32x32.uzytkownicy;
		barButtonUzytkownicy.ImageOptions.LargeImageIndex = 33;
		barButtonUzytkownicy.Name = "barButtonUzytkownicy";
		barButtonUzytkownicy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonUzytkownicy_ItemClick);
		barButtonItem1.Caption = "Generuj";
		barButtonItem1.Id = 22;
		barButtonItem1.ImageOptions.LargeImage = _32x32.generuj;
		barButtonItem1.ImageOptions.LargeImageIndex = 30;
		barButtonItem1.Name = "barButtonItem1";
		toolTipItem3.Text = "Generuj tabelę wymiaru czasu.";
		superToolTip3.Items.Add(toolTipItem3);
		barButtonItem1.SuperTip = superToolTip3;
		barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem1_ItemClick);
		barEditItem7.Caption = "Ważność analizy (ilość dni)";
		barEditItem7.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		barEditItem7.CaptionToEditorIndent = 10;
		barEditItem7.Edit = repositoryItemTextEdit2;
		barEditItem7.EditWidth = 190;
		barEditItem7.Id = 23;
		barEditItem7.Name = "barEditItem7";
		barEditItem7.EditValueChanged += new System.EventHandler(barEditItem7_EditValueChanged);
		repositoryItemTextEdit2.Appearance.Options.UseTextOptions = true;
		repositoryItemTextEdit2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		repositoryItemTextEdit2.AutoHeight = false;
		repositoryItemTextEdit2.MaxLength = 3;
		repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
		barStaticItem1.Caption = "Aktualny zakres dat:";
		barStaticItem1.Id = 26;
		barStaticItem1.Name = "barStaticItem1";
		barEditItem6.Caption = "od";
		barEditItem6.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		barEditItem6.CaptionToEditorIndent = 10;
		barEditItem6.Edit = repositoryItemDateEdit4;
		barEditItem6.EditValue = new System.DateTime(2002, 1, 1, 11, 9, 46, 0);
		barEditItem6.EditWidth = 85;
		barEditItem6.Id = 29;
		barEditItem6.Name = "barEditItem6";
		repositoryItemDateEdit4.Appearance.Options.UseTextOptions = true;
		repositoryItemDateEdit4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		repositoryItemDateEdit4.AutoHeight = false;
		repositoryItemDateEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		((RepositoryItemButtonEdit)repositoryItemDateEdit4.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemDateEdit4.Name = "repositoryItemDateEdit4";
		barEditItem8.Caption = "do";
		barEditItem8.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		barEditItem8.CaptionToEditorIndent = 10;
		barEditItem8.Edit = repositoryItemDateEdit5;
		barEditItem8.EditValue = new System.DateTime(2025, 12, 31, 0, 0, 0, 0);
		barEditItem8.EditWidth = 85;
		barEditItem8.Id = 30;
		barEditItem8.Name = "barEditItem8";
		repositoryItemDateEdit5.Appearance.Options.UseTextOptions = true;
		repositoryItemDateEdit5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
		repositoryItemDateEdit5.AutoHeight = false;
		repositoryItemDateEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		((RepositoryItemButtonEdit)repositoryItemDateEdit5.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemDateEdit5.Name = "repositoryItemDateEdit5";
		barStaticItem2.Caption = "Wpisanie wartości zero powoduje każdorazowe generowanie analizy";
		barStaticItem2.Id = 31;
		barStaticItem2.Name = "barStaticItem2";
		EksportPDF.Caption = "Eksport do PDF";
		EksportPDF.Id = 32;
		EksportPDF.ImageOptions.LargeImage = _32x32.export_pdf_32x32;
		EksportPDF.ImageOptions.LargeImageIndex = 2;
		EksportPDF.Name = "EksportPDF";
		EksportPDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportPDF_ItemClick);
		EksportXLS.Caption = "Eksport do XLS";
		EksportXLS.Id = 33;
		EksportXLS.ImageOptions.LargeImage = _32x32.export_xls_32x32;
		EksportXLS.ImageOptions.LargeImageIndex = 15;
		EksportXLS.Name = "EksportXLS";
		EksportXLS.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportXLS_ItemClick);
		EksportXLSX.Caption = "Eksport do XLSX";
		EksportXLSX.Id = 34;
		EksportXLSX.ImageOptions.LargeImage = _32x32.export_xlsx_32x32;
		EksportXLSX.ImageOptions.LargeImageIndex = 16;
		EksportXLSX.Name = "EksportXLSX";
		EksportXLSX.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportXLSX_ItemClick);
		EksportHTML.Caption = "Eksport do HTML";
		EksportHTML.Id = 35;
		EksportHTML.ImageOptions.LargeImage = _32x32.export_html_32x32;
		EksportHTML.ImageOptions.LargeImageIndex = 8;
		EksportHTML.Name = "EksportHTML";
		EksportHTML.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportHTML_ItemClick);
		EksportRTF.Caption = "Eksport do RTF";
		EksportRTF.Id = 36;
		EksportRTF.ImageOptions.LargeImage = _32x32.export_rtf_32x32;
		EksportRTF.ImageOptions.LargeImageIndex = 9;
		EksportRTF.Name = "EksportRTF";
		EksportRTF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportRTF_ItemClick);
		EksportTXT.Caption = "Eksport do TXT";
		EksportTXT.Id = 37;
		EksportTXT.ImageOptions.LargeImage = _32x32.export_txt_32x32;
		EksportTXT.ImageOptions.LargeImageIndex = 7;
		EksportTXT.Name = "EksportTXT";
		EksportTXT.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportTXT_ItemClick);
		Drukuj.Caption = "&Drukuj";
		Drukuj.Id = 38;
		Drukuj.ImageOptions.LargeImage = _32x32.drukuj;
		Drukuj.ImageOptions.LargeImageIndex = 0;
		Drukuj.Name = "Drukuj";
		Drukuj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(Drukuj_ItemClick);
		PodgladDrukuj.Caption = "Podgląd wydruku";
		PodgladDrukuj.Id = 39;
		PodgladDrukuj.ImageOptions.LargeImage = _32x32.podgladWydruku;
		PodgladDrukuj.ImageOptions.LargeImageIndex = 1;
		PodgladDrukuj.Name = "PodgladDrukuj";
		PodgladDrukuj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(PodgladDrukuj_ItemClick);
		barButtonDodajDoUlu.Caption = "Dodaj do ulubionych";
		barButtonDodajDoUlu.Id = 40;
		barButtonDodajDoUlu.ImageOptions.LargeImage = _32x32.ulubione;
		barButtonDodajDoUlu.ImageOptions.LargeImageIndex = 16;
		barButtonDodajDoUlu.Name = "barButtonDodajDoUlu";
		barButtonUsunZUlu.Caption = "Usuń z ulubionych";
		barButtonUsunZUlu.Id = 41;
		barButtonUsunZUlu.ImageOptions.LargeImage = _32x32.ulubioneUsun;
		barButtonUsunZUlu.ImageOptions.LargeImageIndex = 17;
		barButtonUsunZUlu.Name = "barButtonUsunZUlu";
		barButtonItem4.Caption = "barButtonItem4";
		barButtonItem4.Id = 42;
		barButtonItem4.Name = "barButtonItem4";
		barButtonDodaj.Caption = "Dodaj";
		barButtonDodaj.Id = 43;
		barButtonDodaj.ImageOptions.LargeImage = _32x32.dodaj;
		barButtonDodaj.ImageOptions.LargeImageIndex = 9;
		barButtonDodaj.Name = "barButtonDodaj";
		toolTipItem4.Text = "Skrót klawiszowy - Insert";
		superToolTip4.Items.Add(toolTipItem4);
		barButtonDodaj.SuperTip = superToolTip4;
		barButtonPopraw.Caption = "Popraw";
		barButtonPopraw.Id = 44;
		barButtonPopraw.ImageOptions.LargeImage = _32x32.popraw;
		barButtonPopraw.ImageOptions.LargeImageIndex = 27;
		barButtonPopraw.Name = "barButtonPopraw";
		toolTipItem5.Text = "Skrót klawiszowy - F2";
		superToolTip5.Items.Add(toolTipItem5);
		barButtonPopraw.SuperTip = superToolTip5;
		barButtonUsun.Caption = "Usuń";
		barButtonUsun.Id = 45;
		barButtonUsun.ImageOptions.LargeImage = _32x32.usun;
		barButtonUsun.ImageOptions.LargeImageIndex = 27;
		barButtonUsun.Name = "barButtonUsun";
		toolTipItem6.Text = "Skrót klawiszowy - Delete";
		superToolTip6.Items.Add(toolTipItem6);
		barButtonUsun.SuperTip = superToolTip6;
		barButtonPowiel.Caption = "Powiel";
		barButtonPowiel.Id = 60;
		barButtonPowiel.ImageOptions.LargeImage = _32x32.powiel;
		barButtonPowiel.ImageOptions.LargeImageIndex = 40;
		barButtonPowiel.Name = "barButtonPowiel";
		barButtonTypWykresu.Caption = "Typ wykresu";
		barButtonTypWykresu.Id = 61;
		barButtonTypWykresu.ImageOptions.LargeImage = _32x32.chart_conf;
		barButtonTypWykresu.ImageOptions.LargeImageIndex = 49;
		barButtonTypWykresu.Name = "barButtonTypWykresu";
		barButtonTypWykresu.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem7_ItemClick);
		seTop.Caption = "Pokaż pierwszych";
		seTop.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		seTop.CaptionToEditorIndent = 10;
		seTop.Edit = repositoryItemSpinEdit1;
		seTop.EditValue = 0;
		seTop.Id = 62;
		seTop.Name = "seTop";
		seTop.EditValueChanged += new System.EventHandler(seTop_EditValueChanged);
		repositoryItemSpinEdit1.AutoHeight = false;
		((RepositoryItemButtonEdit)repositoryItemSpinEdit1).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
		repositoryItemSpinEdit1.EditValueChanged += new System.EventHandler(repositoryItemSpinEdit1_EditValueChanged);
		barButtonItemUnboundField.Caption = "Pole kalkulowane";
		barButtonItemUnboundField.Id = 64;
		barButtonItemUnboundField.ImageOptions.LargeImage = _32x32.funkcja;
		barButtonItemUnboundField.ImageOptions.LargeImageIndex = 56;
		barButtonItemUnboundField.Name = "barButtonItemUnboundField";
		barButtonItemUnboundField.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonItem8_ItemClick);
		ceTopValuesShowOthers.Caption = "Pokaż wartość pozostałych";
		ceTopValuesShowOthers.Id = 65;
		ceTopValuesShowOthers.Name = "ceTopValuesShowOthers";
		ceTopValuesShowOthers.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(ceTopValuesShowOthers_CheckedChanged);
		bHelp.Caption = "Pomoc";
		bHelp.Id = 66;
		((DevExpress.XtraBars.BarItem)bHelp).ImageOptions.Image = (System.Drawing.Image)_16x16.pomoc16;
		((DevExpress.Utils.ImageCollectionImageOptions)((DevExpress.XtraBars.BarItem)bHelp).ImageOptions).ImageIndex = 6;
		bHelp.Name = "bHelp";
		bHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelp_ItemClick);
		bHelpZawartosc.Caption = "Zawartość";
		bHelpZawartosc.Id = 67;
		bHelpZawartosc.ImageOptions.LargeImage = _32x32.pomoc;
		bHelpZawartosc.ImageOptions.LargeImageIndex = 42;
		bHelpZawartosc.Name = "bHelpZawartosc";
		bHelpZawartosc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpZawartosc_ItemClick);
		bHelpSzukaj.Caption = "Szukaj";
		bHelpSzukaj.Id = 68;
		bHelpSzukaj.ImageOptions.LargeImage = _32x32.pomoc_szukaj;
		bHelpSzukaj.ImageOptions.LargeImageIndex = 44;
		bHelpSzukaj.Name = "bHelpSzukaj";
		bHelpSzukaj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpSzukaj_ItemClick);
		bOProgramie.Caption = "O programie";
		bOProgramie.Id = 69;
		bOProgramie.ImageOptions.LargeImage = _32x32.Analizy;
		bOProgramie.Name = "bOProgramie";
		bOProgramie.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bOProgramie_ItemClick);
		bWWW.Caption = "Strona RALSAVEL ERP";
		bWWW.Id = 70;
		bWWW.ImageOptions.LargeImage = _32x32.idz_do_www;
		bWWW.ImageOptions.LargeImageIndex = 45;
		bWWW.Name = "bWWW";
		bWWW.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bWWW_ItemClick);
		bPrgDlaBiur.Caption = "Znajdz biuro rachunkowe";
		bPrgDlaBiur.Id = 71;
		bPrgDlaBiur.ImageOptions.LargeImage = _32x32.ZnajdzBiuro;
		bPrgDlaBiur.ImageOptions.LargeImageIndex = 46;
		bPrgDlaBiur.Name = "bPrgDlaBiur";
		bPrgDlaBiur.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bPrgDlaBiur_ItemClick);
		bHelpAnalizy.Caption = "Pomoc";
		bHelpAnalizy.Id = 72;
		bHelpAnalizy.ImageOptions.LargeImage = _32x32.pomoc;
		bHelpAnalizy.ImageOptions.LargeImageIndex = 42;
		bHelpAnalizy.Name = "bHelpAnalizy";
		bHelpAnalizy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpAnalizy_ItemClick);
		bHelpKonfiguracja.Caption = "Pomoc";
		bHelpKonfiguracja.Id = 73;
		bHelpKonfiguracja.ImageOptions.LargeImage = _32x32.pomoc;
		bHelpKonfiguracja.ImageOptions.LargeImageIndex = 42;
		bHelpKonfiguracja.Name = "bHelpKonfiguracja";
		bHelpKonfiguracja.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpKonfiguracja_ItemClick);
		bHelpEksWydruk.Caption = "Pomoc";
		bHelpEksWydruk.Id = 74;
		bHelpEksWydruk.ImageOptions.LargeImage = _32x32.pomoc;
		bHelpEksWydruk.ImageOptions.LargeImageIndex = 42;
		bHelpEksWydruk.Name = "bHelpEksWydruk";
		bHelpEksWydruk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpEksWydruk_ItemClick);
		bHelpAdmin.Caption = "Pomoc";
		bHelpAdmin.Id = 75;
		bHelpAdmin.ImageOptions.LargeImage = _32x32.pomoc;
		bHelpAdmin.ImageOptions.LargeImageIndex = 42;
		bHelpAdmin.Name = "bHelpAdmin";
		bHelpAdmin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpAdmin_ItemClick);
		seUpdateDelay.Caption = "Aktualizacja danych (sekundy)";
		seUpdateDelay.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		seUpdateDelay.CaptionToEditorIndent = 10;
		seUpdateDelay.Edit = repositoryItemSpinEdit2;
		seUpdateDelay.EditValue = new decimal(new int[4] { 75, 0, 0, 131072 });
		seUpdateDelay.EditWidth = 75;
		seUpdateDelay.Id = 76;
		seUpdateDelay.Name = "seUpdateDelay";
		seUpdateDelay.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		seUpdateDelay.EditValueChanged += new System.EventHandler(seUpdateDelay_EditValueChanged);
		repositoryItemSpinEdit2.AutoHeight = false;
		((RepositoryItemButtonEdit)repositoryItemSpinEdit2).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemSpinEdit2.Increment = new decimal(new int[4] { 1, 0, 0, 65536 });
		repositoryItemSpinEdit2.Name = "repositoryItemSpinEdit2";
		barButtonPublic.Caption = "Publikuj";
		barButtonPublic.Id = 81;
		barButtonPublic.ImageOptions.LargeImage = _32x32.publikuj;
		barButtonPublic.ImageOptions.LargeImageIndex = 48;
		barButtonPublic.Name = "barButtonPublic";
		zapiszKonfOkna.Caption = "Zapisz konfigurację okna";
		zapiszKonfOkna.Id = 82;
		zapiszKonfOkna.ImageOptions.LargeImage = _32x32.zapiszOkno;
		zapiszKonfOkna.ImageOptions.LargeImageIndex = 12;
		zapiszKonfOkna.Name = "zapiszKonfOkna";
		zapiszKonfOkna.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(zapiszKonfOkna_ItemClick);
		odczytKonfOkna.Caption = "Odczytaj konfigurację okna";
		odczytKonfOkna.Id = 83;
		odczytKonfOkna.ImageOptions.LargeImage = _32x32.odtworzOkno;
		odczytKonfOkna.ImageOptions.LargeImageIndex = 11;
		odczytKonfOkna.Name = "odczytKonfOkna";
		odczytKonfOkna.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(odczytKonfOkna_ItemClick);
		ustawDomyslne.Caption = "Przywróć ustawienia\r\ndomyślne\r\n";
		ustawDomyslne.Id = 84;
		ustawDomyslne.ImageOptions.LargeImage = _32x32.PrzywrocDomyslne;
		ustawDomyslne.ImageOptions.LargeImageIndex = 13;
		ustawDomyslne.Name = "ustawDomyslne";
		ustawDomyslne.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(ustawDomyslne_ItemClick);
		bHelpOkno.Caption = "Pomoc";
		bHelpOkno.Id = 85;
		bHelpOkno.ImageOptions.LargeImage = _32x32.pomoc;
		bHelpOkno.ImageOptions.LargeImageIndex = 42;
		bHelpOkno.Name = "bHelpOkno";
		bHelpOkno.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bHelpOkno_ItemClick);
		bConnect.Caption = "Połącz z serwerem";
		bConnect.Id = 86;
		bConnect.Name = "bConnect";
		bConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bConnect_ItemClick);
		bCreateDataBase.Caption = "Utworz kostę na serwerze";
		bCreateDataBase.Id = 87;
		bCreateDataBase.Name = "bCreateDataBase";
		bCreateDataBase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bCreateDataBase_ItemClick);
		bDeleteDatabase.Caption = "Skasuj baze danych";
		bDeleteDatabase.Id = 88;
		bDeleteDatabase.Name = "bDeleteDatabase";
		bDeleteDatabase.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bDeleteDatabase_ItemClick);
		bProcessCube.Caption = "Przeprocesuj kostkę";
		bProcessCube.Id = 89;
		bProcessCube.Name = "bProcessCube";
		bProcessCube.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bProcessCube_ItemClick);
		SaveConfAllUser.Caption = "Zapisz konfigurację użytkownikom";
		SaveConfAllUser.Id = 90;
		SaveConfAllUser.ImageOptions.LargeImage = _32x32.zapiszUserom;
		SaveConfAllUser.ImageOptions.LargeImageIndex = 50;
		SaveConfAllUser.Name = "SaveConfAllUser";
		toolTipItem7.Text = "Opcja pozwala na zapisanie ustawień wymiarów i miar tabeli przestawnej i wyglądu wykresu innym użytkownikom.";
		superToolTip7.Items.Add(toolTipItem7);
		SaveConfAllUser.SuperTip = superToolTip7;
		SaveConfAllUser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(SaveConfAllUser_ItemClick);
		barStaticItem3.Caption = "Użytkownik";
		barStaticItem3.Id = 91;
		barStaticItem3.Name = "barStaticItem3";
		barStaticTxtUser.Id = 92;
		barStaticTxtUser.Name = "barStaticTxtUser";
		barStaticItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barStaticItem4.Caption = "Serwer";
		barStaticItem4.Id = 93;
		barStaticItem4.Name = "barStaticItem4";
		barStaticTxtSerwer.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barStaticTxtSerwer.Id = 94;
		barStaticTxtSerwer.Name = "barStaticTxtSerwer";
		barStaticItem6.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barStaticItem6.Caption = "Baza danych";
		barStaticItem6.Id = 95;
		barStaticItem6.Name = "barStaticItem6";
		barStaticTxtBaza.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
		barStaticTxtBaza.Id = 96;
		barStaticTxtBaza.Name = "barStaticTxtBaza";
		barButtonFormatWarunk.Caption = "Formatow.\r\nwarunk.";
		barButtonFormatWarunk.Id = 103;
		barButtonFormatWarunk.ImageOptions.LargeImage = _32x32.FormatowanieWarunkowe;
		barButtonFormatWarunk.ImageOptions.LargeImageIndex = 51;
		barButtonFormatWarunk.Name = "barButtonFormatWarunk";
		barButtonFormatWarunk.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonFormatWarunk_ItemClick);
		radioIloscTygodni.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		radioIloscTygodni.CaptionToEditorIndent = 10;
		radioIloscTygodni.Edit = repositoryItemRadioGroup3;
		radioIloscTygodni.EditHeight = 38;
		radioIloscTygodni.EditValue = (short)1;
		radioIloscTygodni.EditWidth = 275;
		radioIloscTygodni.Id = 111;
		radioIloscTygodni.Name = "radioIloscTygodni";
		repositoryItemRadioGroup3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
		repositoryItemRadioGroup3.Columns = 1;
		repositoryItemRadioGroup3.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[2]
		{
			new DevExpress.XtraEditors.Controls.RadioGroupItem((short)1, "tydzień w rozumieniu ISO (52 tygodnie w roku)"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem((short)0, "więcej niż 52 tygodnie w roku")
		});
		repositoryItemRadioGroup3.Name = "repositoryItemRadioGroup3";
		EksportJPG.Caption = "Eksport wykresu do JPG";
		EksportJPG.Id = 113;
		EksportJPG.ImageOptions.LargeImage = _32x32.export_jpg_32x32;
		EksportJPG.ImageOptions.LargeImageIndex = 52;
		EksportJPG.Name = "EksportJPG";
		EksportJPG.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(EksportMHT_ItemClick);
		barEditItem9.Caption = "Rozdzielczość (dpi)";
		barEditItem9.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		barEditItem9.CaptionToEditorIndent = 10;
		barEditItem9.Edit = repositoryItemSpinEdit3;
		barEditItem9.EditValue = 96;
		barEditItem9.Id = 114;
		barEditItem9.Name = "barEditItem9";
		barEditItem9.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		repositoryItemSpinEdit3.AutoHeight = false;
		((RepositoryItemButtonEdit)repositoryItemSpinEdit3).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemSpinEdit3.MaxValue = 9999m;
		repositoryItemSpinEdit3.MinValue = 96m;
		repositoryItemSpinEdit3.Name = "repositoryItemSpinEdit3";
		barButtonKPI.Caption = "KPI";
		barButtonKPI.Id = 116;
		barButtonKPI.ImageOptions.LargeImage = _32x32.KPI;
		barButtonKPI.ImageOptions.LargeImageIndex = 53;
		barButtonKPI.Name = "barButtonKPI";
		barButtonKPI.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barButtonKPI_ItemClick);
		RaportWizard.Caption = "Kreator wydruku";
		RaportWizard.Id = 125;
		RaportWizard.Name = "RaportWizard";
		RaportWizard.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		RaportWizard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(RaportWizard_ItemClick);
		barCheckItemIloscStron.BindableChecked = true;
		barCheckItemIloscStron.Caption = "Ilość stron (# z #)";
		barCheckItemIloscStron.Checked = true;
		barCheckItemIloscStron.Id = 129;
		barCheckItemIloscStron.Name = "barCheckItemIloscStron";
		barCheckItemIloscStron.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemIloscStron.SmallWithTextWidth = 110;
		barCheckItemDataCzasWydruk.BindableChecked = true;
		barCheckItemDataCzasWydruk.Caption = "Data i czas wydruku";
		barCheckItemDataCzasWydruk.Checked = true;
		barCheckItemDataCzasWydruk.Id = 130;
		barCheckItemDataCzasWydruk.Name = "barCheckItemDataCzasWydruk";
		barCheckItemDataCzasWydruk.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemDataCzasWydruk.SmallWithTextWidth = 110;
		barEditItemNazwaWydruku.Caption = "Nagłówek";
		barEditItemNazwaWydruku.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
		barEditItemNazwaWydruku.CaptionToEditorIndent = 10;
		barEditItemNazwaWydruku.Edit = repositoryItemMemoExEdit2;
		barEditItemNazwaWydruku.Id = 143;
		barEditItemNazwaWydruku.Name = "barEditItemNazwaWydruku";
		repositoryItemMemoExEdit2.AutoHeight = false;
		((RepositoryItemButtonEdit)repositoryItemMemoExEdit2).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		repositoryItemMemoExEdit2.Name = "repositoryItemMemoExEdit2";
		repositoryItemMemoExEdit2.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		barCheckItemInformacjaOFiltrach.Caption = "Informacja o filtrach";
		barCheckItemInformacjaOFiltrach.Id = 144;
		barCheckItemInformacjaOFiltrach.Name = "barCheckItemInformacjaOFiltrach";
		barCheckItemInformacjaOFiltrach.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemInformacjaOFiltrach.SmallWithTextWidth = 110;
		barCheckItemPokazNaglowkiKolumn.Caption = "Pokaż nagłówki kolumn";
		barCheckItemPokazNaglowkiKolumn.Id = 146;
		barCheckItemPokazNaglowkiKolumn.Name = "barCheckItemPokazNaglowkiKolumn";
		barCheckItemPokazNaglowkiKolumn.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemPokazNaglowkiKolumn.SmallWithTextWidth = 130;
		barCheckItemPokażNaglowkiWierszy.Caption = "Pokaż nagłówki wierszy";
		barCheckItemPokażNaglowkiWierszy.Id = 147;
		barCheckItemPokażNaglowkiWierszy.Name = "barCheckItemPokażNaglowkiWierszy";
		barCheckItemPokażNaglowkiWierszy.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemPokażNaglowkiWierszy.SmallWithTextWidth = 130;
		barCheckItemPokażNaglowkiDanych.Caption = "Pokaż nagłówki danych";
		barCheckItemPokażNaglowkiDanych.Id = 148;
		barCheckItemPokażNaglowkiDanych.Name = "barCheckItemPokażNaglowkiDanych";
		barCheckItemPokażNaglowkiDanych.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemPokażNaglowkiDanych.SmallWithTextWidth = 130;
		barCheckItemPokażNaglowkiFiltrow.Caption = "Pokaż nagłówki filtrów";
		barCheckItemPokażNaglowkiFiltrow.Id = 149;
		barCheckItemPokażNaglowkiFiltrow.Name = "barCheckItemPokażNaglowkiFiltrow";
		barCheckItemPokażNaglowkiFiltrow.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText;
		barCheckItemPokażNaglowkiFiltrow.SmallWithTextWidth = 130;
		barCheckItemDrukujWykres.BindableChecked = true;
		barCheckItemDrukujWykres.Caption = "Drukuj wykres";
		barCheckItemDrukujWykres.Checked = true;
		barCheckItemDrukujWykres.Id = 159;
		barCheckItemDrukujWykres.Name = "barCheckItemDrukujWykres";
		bPrgMojeKonto.Caption = "Moje konto RALSAVEL ERP";
		bPrgMojeKonto.Id = 166;
		bPrgMojeKonto.ImageOptions.LargeImage = (System.Drawing.Image)PELSANIA.RALSAVEL.ANALIZY.Properties.Resources.moje_konto;
		bPrgMojeKonto.Name = "bPrgMojeKonto";
		bPrgMojeKonto.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		bPrgMojeKonto.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bPrgMojeKonto_ItemClick);
		ribbonPageUruchom.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[4] { ribbonPageGroup1, ribbonPageGroup12, ribbonPageGroup11, ribbonPageGroup17 });
		ribbonPageUruchom.Name = "ribbonPageUruchom";
		ribbonPageUruchom.Text = "Analizy";
		ribbonPageGroup1.AllowTextClipping = false;
		ribbonPageGroup1.ItemLinks.Add(bRun, false, "", "", true);
		ribbonPageGroup1.Name = "ribbonPageGroup1";
		ribbonPageGroup1.Text = "Uruchom analizę";
		ribbonPageGroup12.ItemLinks.Add(barButtonDodaj);
		ribbonPageGroup12.ItemLinks.Add(barButtonPopraw);
		ribbonPageGroup12.ItemLinks.Add(barButtonUsun);
		ribbonPageGroup12.ItemLinks.Add(barButtonPowiel);
		ribbonPageGroup12.ItemLinks.Add(barButtonPublic);
		ribbonPageGroup12.Name = "ribbonPageGroup12";
		ribbonPageGroup12.Text = "Operacje";
		ribbonPageGroup11.ItemLinks.Add(barButtonDodajDoUlu);
		ribbonPageGroup11.ItemLinks.Add(barButtonUsunZUlu);
		ribbonPageGroup11.Name = "ribbonPageGroup11";
		ribbonPageGroup11.Text = "Ulubione";
		ribbonPageGroup17.ItemLinks.Add(bHelpAnalizy);
		ribbonPageGroup17.Name = "ribbonPageGroup17";
		ribbonPageConf.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[6] { ribbonPageGroup3, ribbonPageGroupChart, ribbonPageGroupChartConf, ribbonPageGroupPivot, ribbonPageGroupTop, ribbonPageGroup18 });
		ribbonPageConf.Name = "ribbonPageConf";
		ribbonPageConf.Text = "Konfiguracja";
		ribbonPageGroup3.CaptionButtonVisible = DefaultBoolean.False;
		ribbonPageGroup3.ItemLinks.Add(SaveConf);
		ribbonPageGroup3.ItemLinks.Add(LoadConf);
		ribbonPageGroup3.ItemLinks.Add(SaveConfAllUser);
		ribbonPageGroup3.Name = "ribbonPageGroup3";
		ribbonPageGroup3.Text = "Zapis / Odczyt konfiguracji";
		ribbonPageGroupChart.ItemLinks.Add(barButtonTypWykresu);
		ribbonPageGroupChart.Name = "ribbonPageGroupChart";
		ribbonPageGroupChart.Text = "Wykres";
		ribbonPageGroupChartConf.CaptionButtonVisible = DefaultBoolean.False;
		ribbonPageGroupChartConf.ItemLinks.Add(seUpdateDelay, beginGroup: true);
		ribbonPageGroupChartConf.ItemLinks.Add(comboPointViewType);
		ribbonPageGroupChartConf.ItemLinks.Add(TxtChartTitle);
		ribbonPageGroupChartConf.ItemLinks.Add(ceChartDataVertical, beginGroup: true);
		ribbonPageGroupChartConf.ItemLinks.Add(ceSelectionOnly);
		ribbonPageGroupChartConf.ItemLinks.Add(checkShowPointLabels);
		ribbonPageGroupChartConf.ItemLinks.Add(ceShowRowGrandTotals, beginGroup: true);
		ribbonPageGroupChartConf.ItemLinks.Add(ceShowColumnGrandTotals);
		ribbonPageGroupChartConf.ItemLinks.Add(ceShowRowTotals, beginGroup: true);
		ribbonPageGroupChartConf.ItemLinks.Add(ceShowColumnTotals);
		ribbonPageGroupChartConf.Name = "ribbonPageGroupChartConf";
		ribbonPageGroupChartConf.Text = "Konfiguracja wykresu";
		ribbonPageGroupPivot.CaptionButtonVisible = DefaultBoolean.False;
		ribbonPageGroupPivot.ItemLinks.Add(barButtonItemUnboundField);
		ribbonPageGroupPivot.ItemLinks.Add(barButtonFormatWarunk, beginGroup: true);
		ribbonPageGroupPivot.ItemLinks.Add(barEditItem4, beginGroup: true);
		ribbonPageGroupPivot.Name = "ribbonPageGroupPivot";
		ribbonPageGroupPivot.Text = "Tabela przestawna";
		ribbonPageGroupTop.ItemLinks.Add(seTop);
		ribbonPageGroupTop.ItemLinks.Add(ceTopValuesShowOthers);
		ribbonPageGroupTop.Name = "ribbonPageGroupTop";
		ribbonPageGroup18.ItemLinks.Add(bHelpKonfiguracja);
		ribbonPageGroup18.Name = "ribbonPageGroup18";
		ribbonPageEksportWydruk.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[4] { ribbonPageGroup25, ribbonPageGroup9, ribbonPageGroup10, ribbonPageGroup19 });
		ribbonPageEksportWydruk.Name = "ribbonPageEksportWydruk";
		ribbonPageEksportWydruk.Text = "Eksport / Wydruk";
		ribbonPageGroup25.ItemLinks.Add(barEditItemNazwaWydruku);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemIloscStron, beginGroup: true);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemDataCzasWydruk);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemInformacjaOFiltrach);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemPokazNaglowkiKolumn, beginGroup: true);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemPokażNaglowkiWierszy);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemPokażNaglowkiDanych, beginGroup: true);
		ribbonPageGroup25.ItemLinks.Add(barCheckItemPokażNaglowkiFiltrow);
		ribbonPageGroup25.Name = "ribbonPageGroup25";
		ribbonPageGroup25.Text = "Konfiguracja wydruku";
		ribbonPageGroup9.ItemLinks.Add(PodgladDrukuj);
		ribbonPageGroup9.ItemLinks.Add(Drukuj);
		ribbonPageGroup9.ItemLinks.Add(barCheckItemDrukujWykres);
		ribbonPageGroup9.Name = "ribbonPageGroup9";
		ribbonPageGroup9.Text = "Drukuj";
		ribbonPageGroup10.ItemLinks.Add(EksportPDF);
		ribbonPageGroup10.ItemLinks.Add(EksportXLS);
		ribbonPageGroup10.ItemLinks.Add(EksportXLSX);
		ribbonPageGroup10.ItemLinks.Add(EksportHTML);
		ribbonPageGroup10.ItemLinks.Add(EksportRTF);
		ribbonPageGroup10.ItemLinks.Add(EksportTXT);
		ribbonPageGroup10.ItemLinks.Add(EksportJPG, beginGroup: true);
		ribbonPageGroup10.ItemLinks.Add(barEditItem9);
		ribbonPageGroup10.Name = "ribbonPageGroup10";
		ribbonPageGroup10.Text = "Eksport";
		ribbonPageGroup19.ItemLinks.Add(RaportWizard);
		ribbonPageGroup19.ItemLinks.Add(bHelpEksWydruk);
		ribbonPageGroup19.Name = "ribbonPageGroup19";
		ribbonPageAdmin.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[5] { ribbonPageGroup2, ribbonPageGroup8, ribbonPageGroup7, ribbonPageGroup24, ribbonPageGroup20 });
		ribbonPageAdmin.Name = "ribbonPageAdmin";
		ribbonPageAdmin.Text = "Administracja";
		ribbonPageGroup2.ItemLinks.Add(barButtonUzytkownicy);
		ribbonPageGroup2.Name = "ribbonPageGroup2";
		ribbonPageGroup2.Text = "Użytkownicy";
		ribbonPageGroup8.ItemLinks.Add(barEditItem7);
		ribbonPageGroup8.ItemLinks.Add(barStaticItem2);
		ribbonPageGroup8.Name = "ribbonPageGroup8";
		ribbonPageGroup8.Text = "Ważność analizy";
		ribbonPageGroup7.ItemLinks.Add(barEditItem6);
		ribbonPageGroup7.ItemLinks.Add(barEditItem8);
		ribbonPageGroup7.ItemLinks.Add(radioIloscTygodni, beginGroup: true);
		ribbonPageGroup7.ItemLinks.Add(barStaticItem1);
		ribbonPageGroup7.ItemLinks.Add(barButtonItem1, beginGroup: true);
		ribbonPageGroup7.Name = "ribbonPageGroup7";
		ribbonPageGroup7.Text = "Generuj wymiar czasu";
		ribbonPageGroup24.ItemLinks.Add(barButtonKPI);
		ribbonPageGroup24.Name = "ribbonPageGroup24";
		ribbonPageGroup24.Text = "KPI";
		ribbonPageGroup20.ItemLinks.Add(bHelpAdmin);
		ribbonPageGroup20.Name = "ribbonPageGroup20";
		ribbonPageOkno.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[2] { ribbonPageGroup21, ribbonPageGroup22 });
		ribbonPageOkno.Name = "ribbonPageOkno";
		ribbonPageOkno.Text = "Okno";
		ribbonPageGroup21.ItemLinks.Add(zapiszKonfOkna);
		ribbonPageGroup21.ItemLinks.Add(odczytKonfOkna);
		ribbonPageGroup21.ItemLinks.Add(ustawDomyslne);
		ribbonPageGroup21.Name = "ribbonPageGroup21";
		ribbonPageGroup21.Text = "Zapis/Odczyt konfiguracji okna";
		ribbonPageGroup22.ItemLinks.Add(bHelpOkno);
		ribbonPageGroup22.Name = "ribbonPageGroup22";
		ribbonPagePomoc.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[2] { ribbonPageGroup15, ribbonPageGroup16 });
		ribbonPagePomoc.Name = "ribbonPagePomoc";
		ribbonPagePomoc.Text = "Pomoc";
		ribbonPageGroup15.ItemLinks.Add(bHelpZawartosc);
		ribbonPageGroup15.ItemLinks.Add(bHelpSzukaj);
		ribbonPageGroup15.ItemLinks.Add(bOProgramie);
		ribbonPageGroup15.Name = "ribbonPageGroup15";
		ribbonPageGroup15.Text = "Pomoc";
		ribbonPageGroup16.ItemLinks.Add(bWWW);
		ribbonPageGroup16.ItemLinks.Add(bPrgDlaBiur);
		ribbonPageGroup16.ItemLinks.Add(bPrgMojeKonto);
		ribbonPageGroup16.Name = "ribbonPageGroup16";
		ribbonPageGroup16.Text = "Informacje dodatkowe";
		ribbonPageAnalysisServices.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[1] { ribbonPageGroup23 });
		ribbonPageAnalysisServices.Name = "ribbonPageAnalysisServices";
		ribbonPageAnalysisServices.Text = "Analysis services";
		ribbonPageGroup23.ItemLinks.Add(bConnect);
		ribbonPageGroup23.ItemLinks.Add(bCreateDataBase);
		ribbonPageGroup23.ItemLinks.Add(bDeleteDatabase);
		ribbonPageGroup23.ItemLinks.Add(bProcessCube);
		ribbonPageGroup23.Name = "ribbonPageGroup23";
		ribbonPageGroup23.Text = "ribbonPageGroup23";
		repositoryItemDateEdit1.AutoHeight = false;
		repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
		((RepositoryItemButtonEdit)repositoryItemDateEdit1.CalendarTimeProperties).Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[1] { new DevExpress.XtraEditors.Controls.EditorButton() });
		repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
		ribbonStatusBar1.ItemLinks.Add(barStaticItem3);
		ribbonStatusBar1.ItemLinks.Add(barStaticTxtUser);
		ribbonStatusBar1.ItemLinks.Add(barStaticItem4);
		ribbonStatusBar1.ItemLinks.Add(barStaticTxtSerwer);
		ribbonStatusBar1.ItemLinks.Add(barStaticItem6, beginGroup: true);
		ribbonStatusBar1.ItemLinks.Add(barStaticTxtBaza);
		ribbonStatusBar1.Location = new System.Drawing.Point(0, 929);
		ribbonStatusBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		ribbonStatusBar1.Name = "ribbonStatusBar1";
		ribbonStatusBar1.Ribbon = ribbonControl;
		ribbonStatusBar1.Size = new System.Drawing.Size(1939, 28);
		xtraTabbedMdiManager.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InTabControlHeader;
		xtraTabbedMdiManager.MdiParent = this;
		xtraTabbedMdiManager.FloatMDIChildActivated += new System.EventHandler(xtraTabbedMdiManager1_FloatMDIChildActivated);
		xtraTabbedMdiManager.FloatMDIChildDeactivated += new System.EventHandler(xtraTabbedMdiManager1_FloatMDIChildDeactivated);
		barEditItem2.Edit = null;
		barEditItem2.EditHeight = 55;
		barEditItem2.EditValue = false;
		barEditItem2.EditWidth = 95;
		barEditItem2.Id = 110;
		barEditItem2.Name = "barEditItem2";
		barEditItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
		barEditItem1.Edit = null;
		barEditItem1.EditHeight = 55;
		barEditItem1.EditValue = false;
		barEditItem1.EditWidth = 95;
		barEditItem1.Id = 110;
		barEditItem1.Name = "barEditItem1";
		barEditItem1.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
		ribbonPageGroup4.CaptionButtonVisible = DefaultBoolean.False;
		ribbonPageGroup4.Name = "ribbonPageGroup4";
		ribbonPageGroup4.Text = "Zapis/Odczyt konfiguracji";
		barEditItem5.Caption = "  od   ";
		barEditItem5.Edit = repositoryItemDateEdit1;
		barEditItem5.EditValue = new System.DateTime(2002, 1, 1, 10, 54, 56, 0);
		barEditItem5.EditWidth = 85;
		barEditItem5.Id = 20;
		barEditItem5.Name = "barEditItem5";
		barButtonItem9.Caption = "Zapisz konfigurację";
		barButtonItem9.Id = 4;
		barButtonItem9.ImageOptions.LargeImageIndex = 12;
		barButtonItem9.Name = "barButtonItem9";
		base.AutoScaleDimensions = new System.Drawing.SizeF(8f, 19f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(1939, 957);
		base.Controls.Add(ribbonStatusBar1);
		base.Controls.Add(ribbonControl);
		base.IconOptions.Icon = (System.Drawing.Icon)componentResourceManager.GetObject("MainForm.IconOptions.Icon");
		base.IsMdiContainer = true;
		base.KeyPreview = true;
		base.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
		base.Name = "MainForm";
		base.Ribbon = ribbonControl;
		base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
		base.StatusBar = ribbonStatusBar1;
		Text = "RALSAVEL Analizy";
		base.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		MinimumSize = new System.Drawing.Size(800, 600);
		Load += new System.EventHandler(MainForm_Load);
		MdiChildActivate += new System.EventHandler(tab_SelectionChanged);
		KeyDown += new System.Windows.Forms.KeyEventHandler(MainForm_KeyDown);
		((System.ComponentModel.ISupportInitialize)ribbonControl).EndInit();
		((System.ComponentModel.ISupportInitialize)appManuMain).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemComboBox2).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit1).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemRadioGroup2).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemTextEdit2).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit4.CalendarTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit4).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit5.CalendarTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit5).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit1).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit2).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemRadioGroup3).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemSpinEdit3).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemMemoExEdit2).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1.CalendarTimeProperties).EndInit();
		((System.ComponentModel.ISupportInitialize)repositoryItemDateEdit1).EndInit();
		((System.ComponentModel.ISupportInitialize)xtraTabbedMdiManager).EndInit();
		ResumeLayout(false);
		PerformLayout();
	}
}
