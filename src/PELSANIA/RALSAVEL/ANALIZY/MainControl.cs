/*
 * Shows analysis groups in a navigation pane and the analyses of the chosen group in a grid, and
 * lets the user run, add, edit, duplicate, delete, publish and favourite them. The constructor
 * builds the popup menu and calls CreateNavBarGroup, which loads the groups and activates a
 * starting group through navBarControl_ActiveGroupChanged. That handler calls
 * navBarItem_LinkClicked, the single reload path: it sets _lastLinkClick and _idGrupy and binds a
 * fresh list to the grid. The toolbar handlers check permissions against RetLastClickIdGrupy, open
 * dialogs, then reload by passing _lastLinkClick back to navBarItem_LinkClicked, so a link must
 * have been loaded before they run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.Class;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraNavBar;
using DevExpress.XtraSplashScreen;

namespace PELSANIA.RALSAVEL.ANALIZY
{
	public partial class MainControl : UserControl, IFormType
	{
		#region Zmienne

		/// <summary>
		/// Shared bar manager passed in by the owner; the popup items are created on it, and every
		/// ItemClick it raises reaches barManager_ItemClick.
		/// </summary>
		private BarManager barManager;
		/// <summary>
		/// Group definitions loaded once in CreateNavBarGroup; navBarItem_LinkClicked looks up a
		/// clicked caption here to find the group id.
		/// </summary>
		private SortableBindingList<AnalDefGrupaAnaliz> dataSourceGrupy;
		/// <summary>
		/// List currently bound to the grid; it is replaced, not updated, on every link click.
		/// </summary>
		private SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk;
		/// <summary>
		/// Id of the group whose name matched the last loaded link; 0 until a match is found, and
		/// unchanged when no name matches.
		/// </summary>
		private int         _idGrupy;
		public int RetLastClickIdGrupy { get { return _idGrupy; } }
		/// <summary>
		/// Link whose list is in the grid; the toolbar handlers and UsunAnalizeOlap pass it back to
		/// navBarItem_LinkClicked to reload.
		/// </summary>
		private NavBarItemLink _lastLinkClick;
		public FormType Type { get { return FormType.Main; } }

		#endregion

		#region Konstruktor
		/// <summary>
		/// InitializeComponent must run first because ConfControl and the popup use the created
		/// controls, and CreateNavBarGroup runs last because it loads data into the grid.
		/// </summary>
		public MainControl(BarManager _barManager)
		{
			InitializeComponent();
			barManager = _barManager;
			barManager.ItemClick += barManager_ItemClick;
			ConfControl();
			// These captions are the keys barManager_ItemClick matches on, so a change here must
			// be made there too; the true on the second item starts a new group in the menu.
			popupMenu1.ItemLinks.Add(new BarButtonItem(barManager, "Uruchom")).UserGlyph = _16x16.uruchom16;
			popupMenu1.ItemLinks.Add(new BarButtonItem(barManager, "Dodaj do ulubionych"), true).UserGlyph = _16x16.Ulubione16;
			popupMenu1.ItemLinks.Add(new BarButtonItem(barManager, "Usuń z ulubionych")).UserGlyph = _16x16.UlubioneUsun16;
			CreateNavBarGroup();
		}
		#endregion

		#region GridView
		/// <summary>
		/// Turns off the grid's built-in menu for every hit and shows popupMenu1 only for row hits;
		/// e.Point is in grid-control coordinates, so it is converted to screen coordinates for
		/// ShowPopup.
		/// </summary>
		private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			e.Allow = false;
			GridView view = sender as GridView;
			if (e.MenuType == GridMenuType.Row)
			{
				popupMenu1.ShowPopup(barManager, view.GridControl.PointToScreen(e.Point));
			}
		}

		/// <summary>
		/// Dispatches by caption text only, so any item of the shared bar manager with one of these
		/// captions runs the matching action.
		/// </summary>
		void barManager_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (e.Item.Caption == "Dodaj do ulubionych")
				Ulu_ItemClick();
			if (e.Item.Caption == "Usuń z ulubionych")
				NieUlu_ItemClick();
			if (e.Item.Caption == "Uruchom")
				bRun_ItemClick(sender, e);
		}

		/// <summary>
		/// Records the focused analysis as a favourite of the current user; the if-not-exists guard
		/// makes a repeated call add nothing.
		/// </summary>
		void Ulu_ItemClick()
		{
			if (gridView == null) return;
			// Reads the list from the grid itself, which is the same list navBarItem_LinkClicked
			// bound.
			SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
			// The visible row handle is mapped to a list index because sorting or filtering
			// changes row order; a negative result, as with an empty grid, skips the database
			// call.
			int rowIndex = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

			if (rowIndex >= 0)
			{
				try
				{
					SqlConnection sCon = new SqlConnection(Data.MainDB.ConnectionString);

					SqlCommand cmd = new SqlCommand(@"if not exists (select 1 from dbo.bi_AnalizaUlubiona where IdAnalizy=@IdAnalizy and IdUzytkownika=@IdUzytkownika)
                                        insert into dbo.bi_AnalizaUlubiona (IdAnalizy,IdUzytkownika) values (@IdAnalizy,@IdUzytkownika)", sCon);
					cmd.Parameters.Add("IdAnalizy", SqlDbType.Int);
					cmd.Parameters["IdAnalizy"].Value = dataSourceAnalizyUzytk[rowIndex].ID_UZYTK_ANALIZY;
					cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
					cmd.Parameters["IdUzytkownika"].Value = Data.User.ID_UZYTKOWNIKA;
					sCon.Open();
					cmd.ExecuteNonQuery();
					sCon.Close();

					// The cell is updated only after the insert succeeds; value 1 is the one
					// ConfCell maps to image index 1.
					gridView.SetRowCellValue(gridView.FocusedRowHandle, "UIdAnalizy", 1);
					gridView.RefreshRow(gridView.FocusedRowHandle);
				}
				catch
				{
					// Any exception, including a failure to connect, ends in this single message
					// and the cell keeps its old value.
					MSG.Blad("Wystąpił problem podczas dodawania analizy do grupy ulubionych");
				}
			}
		}
		/// <summary>
		/// Mirror of Ulu_ItemClick: deletes the user's favourite record and sets the cell to 0,
		/// which ConfCell maps to image index 0.
		/// </summary>
		void NieUlu_ItemClick()
		{
			if (gridView == null) return;
			SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
			int rowIndex = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

			if (rowIndex >= 0)
			{
				try
				{
					SqlConnection sCon = new SqlConnection(Data.MainDB.ConnectionString);

					SqlCommand cmd = new SqlCommand(@"delete from dbo.bi_AnalizaUlubiona where IdAnalizy=@IdAnalizy and IdUzytkownika=@IdUzytkownika", sCon);
					cmd.Parameters.Add("IdAnalizy", SqlDbType.Int);
					cmd.Parameters["IdAnalizy"].Value = dataSourceAnalizyUzytk[rowIndex].ID_UZYTK_ANALIZY;
					cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
					cmd.Parameters["IdUzytkownika"].Value = Data.User.ID_UZYTKOWNIKA;
					sCon.Open();
					cmd.ExecuteNonQuery();
					sCon.Close();

					gridView.SetRowCellValue(gridView.FocusedRowHandle, "UIdAnalizy", 0);
					gridView.RefreshRow(gridView.FocusedRowHandle);
				}
				catch
				{
					MSG.Blad("Wystąpił problem podczas usuwania analizy z grupy ulubionych");
				}
			}
		}
		/// <summary>
		/// Makes the grid read-only, so favourite values change only through the menu and toolbar
		/// commands, and hooks the popup handler here.
		/// </summary>
		private void ConfControl()
		{
			gridControl.MainView = gridView;
			gridView.PopupMenuShowing += gridView_PopupMenuShowing;
			gridView.OptionsCustomization.AllowColumnMoving = false;
			gridView.OptionsCustomization.AllowFilter = true;
			gridView.OptionsBehavior.Editable = false;
			gridView.OptionsView.ShowGroupPanel = false;
		}
		#endregion

		#region Funkcje
		public void SetDataSource(GridControl grid)
		{
			gridControl.DataSource = grid.DataSource;
		}
		/// <summary>
		/// Maps cell value 1 to image 1 and value 0 to image 0, both with empty text, so the
		/// favourites column shows only an icon.
		/// </summary>
		private void ConfCell()
		{
			//dodanie obrazków do pola image combo box
			repositoryItemImageComboBox1.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", Convert.ToInt32(1), 1));
			repositoryItemImageComboBox1.Items.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", Convert.ToInt32(0), 0));
			gridView.Columns.ColumnByName("gridColumn4").ColumnEdit = repositoryItemImageComboBox1;
		}

		/// <summary>
		/// Overrides the column setup by Name rather than FieldName: after the loop only
		/// gridColumn4 (favourite icon) and gridColumn1 (name) stay visible, with the rest hidden.
		/// </summary>
		private void ConfGridView()
		{
			for (int i = 0; i < gridView.Columns.Count; i++)
			{
				switch(gridView.Columns[i].Name)
				{
					case "gridColumn5":
						gridView.Columns[i].VisibleIndex = 0;
						gridView.Columns[i].Visible = false;
						break;
					case "gridColumn4":
						gridView.Columns[i].VisibleIndex = 1;
						gridView.Columns[i].Visible = true;
						break;
					case "gridColumn1":
						gridView.Columns[i].VisibleIndex = 2;
						gridView.Columns[i].Visible = true;
						break;
					case "gridColumn2":
						gridView.Columns[i].VisibleIndex = 3;
						gridView.Columns[i].Visible = false;
						break;
					case "gridColumn6":
						gridView.Columns[i].VisibleIndex = 4;
						gridView.Columns[i].Visible = false;
						break;
					case "gridColumn3":
						gridView.Columns[i].VisibleIndex = 5;
						gridView.Columns[i].Visible = false;
						break;
					case "gridColumn7":
						gridView.Columns[i].VisibleIndex = 6;
						gridView.Columns[i].Visible = false;
						break;
					case "gridColumn8":
						gridView.Columns[i].VisibleIndex = 7;
						gridView.Columns[i].Visible = false;
						break;
					case "gridColumn9":
						gridView.Columns[i].VisibleIndex = 8;
						gridView.Columns[i].Visible = false;
						break;
				}
			}
		}
		#endregion

		#region Zdarzenia

		/// <summary>
		/// Runs the cell and column setup once the grid has loaded, after InitializeComponent has
		/// added the columns.
		/// </summary>
		private void gridControl_Load(object sender, EventArgs e)
		{
			ConfCell();
			ConfGridView();
		}
		/// <summary>
		/// MousePosition is in screen coordinates, so it is converted to grid client coordinates
		/// before hit testing.
		/// </summary>
		private void gridView_DoubleClick(object sender, EventArgs e)
		{
			GridView view = (GridView)sender;
			Point pt = view.GridControl.PointToClient(MousePosition);
			DoRowDoubleClick(view, pt);
		}
		private void DoRowDoubleClick(GridView view, Point pt)
		{
			// Only a double click inside a data row runs the analysis; clicks on headers or empty
			// space are ignored.
			GridHitInfo info = view.CalcHitInfo(pt);
			if (info.InRow)
			{
				// bRun_ItemClick does not read its arguments, so nulls are enough here.
				bRun_ItemClick(null,null);
			}
		}
		/// <summary>
		/// Copies the focused row's description into the memo; it ignores sender and e, which lets
		/// navBarItem_LinkClicked call it with nulls, and with no focused row Convert.ToString
		/// turns the null value into an empty string.
		/// </summary>
		public void gridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			memoEdit.Text = Convert.ToString(gridView.GetRowCellValue(gridView.FocusedRowHandle, "OpisAnalizy"));
		}
		#endregion

		#region NavBarControl
		/// <summary>
		/// Called from another thread, it re-invokes itself on the UI thread; the integer passed to
		/// the delegate is not used.
		/// </summary>
		public void CreateNavBarGroup()
		{
			if (this.InvokeRequired)
			{
				var _del = new MethodIntInvoker((cnt) => { CreateNavBarGroup(); });
				Invoke(_del, 1);
				return;
			}
			navBarControl.BeginUpdate();
			navBarControl.BeginInit();
			navBarControl.PaintStyleKind = NavBarViewKind.NavigationPane;
			navBarControl.LinkSelectionMode = LinkSelectionModeType.OneInGroup;
			// Loaded only here, so groups added later appear only after this method runs again.
			dataSourceGrupy = oper.PobierzGrupyAnaliz();
			NavBarGroup groupOLAP = new NavBarGroup("Analizy OLAP");
			// The names "Olap" and "Widok" are compared by the toolbar handlers and
			// bRun_ItemClick, so they must stay in step.
			groupOLAP.Name       = "Olap";
			groupOLAP.LargeImage = _32x32.cube;
			groupOLAP.SmallImage = _32x32.cube;
			groupOLAP.GroupCaptionUseImage = NavBarImage.Large;
			groupOLAP.TopVisibleLinkIndex  = 0;
			NavBarGroup groupWidok = new NavBarGroup("Widoki analityczne");
			groupWidok.Name       = "Widok";
			groupWidok.LargeImage = _32x32.table;
			groupWidok.SmallImage = _32x32.table;
			groupWidok.GroupCaptionUseImage = NavBarImage.Large;
			groupWidok.TopVisibleLinkIndex  = 0;
			NavBarGroup groupUlubione = new NavBarGroup("Ulubione");
			groupUlubione.Name       = "Ulubione";
			groupUlubione.LargeImage = _32x32.ulubione;
			groupUlubione.SmallImage = _32x32.ulubione;
			groupUlubione.GroupCaptionUseImage = NavBarImage.Large;
			groupUlubione.TopVisibleLinkIndex  = 0;

			//dodanie do grup olap i widoki odpowiednio elementów
			for (int i = 0; i < dataSourceGrupy.Count; i++)
			{
				// Only enabled groups are listed; a group with CzyWidok 0 goes to OLAP, with 1 to
				// views, and any other value appears only under favourites.
				if (dataSourceGrupy[i].CzyWidok == 0 && dataSourceGrupy[i].Enable)
					groupOLAP.ItemLinks.Add(new NavBarItem(dataSourceGrupy[i].NazwaGrupy));
			}
			SetImageItemLinks(groupOLAP, 0);
			for (int i = 0; i < dataSourceGrupy.Count; i++)
			{
				if (dataSourceGrupy[i].CzyWidok == 1 && dataSourceGrupy[i].Enable)
					groupWidok.ItemLinks.Add(new NavBarItem(dataSourceGrupy[i].NazwaGrupy));
			}
			SetImageItemLinks(groupWidok, 0);
			// Favourites list every enabled group; the favourites-only filter is added when a link
			// is loaded in navBarItem_LinkClicked.
			for (int i = 0; i < dataSourceGrupy.Count; i++)
			{
				if (dataSourceGrupy[i].Enable)
					groupUlubione.ItemLinks.Add(new NavBarItem(dataSourceGrupy[i].NazwaGrupy));
			}
			SetImageItemLinks(groupUlubione, 0);
			// This inner BeginUpdate is closed at 703, and the outer one from 656 is closed at
			// 719, so the calls stay balanced.
			navBarControl.BeginUpdate();
			navBarControl.Groups.Add(groupOLAP);
			navBarControl.Groups.Add(groupWidok);
			navBarControl.Groups.Add(groupUlubione);
			navBarControl.EndUpdate();
			// Views are shown only with license variant IncludeWeb or IncludeTeleservice.
			groupWidok.Visible = Data.WaproAdmin.Licencja.Variant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.IncludeWeb
								 || Data.WaproAdmin.Licencja.Variant == PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.IncludeTeleservice;
			
			// OLAP is shown only when the user has Mag or Fakir access.
			if (Data.ProgramAccess.Mag || Data.ProgramAccess.Fakir)
				groupOLAP.Visible = true;
			else
				groupOLAP.Visible = false;

			navBarControl.EndInit();

			// The handler is called directly to load the first link of OLAP, or of views when OLAP
			// is hidden, whether or not the views group is visible.
			if (groupOLAP.Visible)
				navBarControl_ActiveGroupChanged(navBarControl, new NavBarGroupEventArgs(groupOLAP));
			else
				navBarControl_ActiveGroupChanged(navBarControl, new NavBarGroupEventArgs(groupWidok));
            navBarControl.Refresh();
			navBarControl.EndUpdate();
		}
		/// <summary>
		/// Picks an icon by exact link caption and falls back to the table icon; any _rodzaj other
		/// than 0 leaves the icons unset.
		/// </summary>
		private void SetImageItemLinks(NavBarGroup _group, int _rodzaj)
		{
			if (_rodzaj == 0)
			{
				foreach (NavBarItemLink nbLink in _group.ItemLinks)
				{
					switch (nbLink.Caption)
					{
						case "Analiza MPK":
                            nbLink.Item.SmallImage = _32x32._9_analMPK;
							break;
						case "Analiza zapisów na kontach":
                            nbLink.Item.SmallImage = _32x32._8_rejestrydok;
							break;
						case "Analiza obrotów magazynowych":
                            nbLink.Item.SmallImage = _32x32._1_stanobrmag;
							break;
						case "Analiza sprzedaży":
                            nbLink.Item.SmallImage = _32x32._2_analsprzedzys;
							break;
						case "Analiza zamówień":
                            nbLink.Item.SmallImage = _32x32._3_stanzamrez;
							break;
						case "Analiza rozrachunków RALSAVEL Mag":
							nbLink.Item.SmallImage = _32x32._4_anal_rozrach;
							break;
						case "Analiza rozrachunków RALSAVEL Fakir":
							nbLink.Item.SmallImage = _32x32._4_anal_rozrach;
							break;
						case "Analizy magazynowo-sprzedażowe":
                            nbLink.Item.SmallImage = _32x32.Anal_mobil;
							break;
						case "Analizy księgi przychodów i rozchodów":
                            nbLink.Item.SmallImage = _32x32.anal_kaper;
							break;
						case "Analizy kadrowo-płacowe":
                            nbLink.Item.SmallImage = _32x32.anal_gang;
							break;
						case "Analizy programu RALSAVEL Mobile 2":
                            nbLink.Item.SmallImage = _32x32.Anal_mobil;
							break;
						case "Analiza zakupu":
                            nbLink.Item.SmallImage = _32x32.analzakup;
							break;
						case "Analiza RALSAVEL Aukcje":
                            nbLink.Item.SmallImage = _32x32._10_analaukcje;
							break;
						case "Analiza zleceń serwisowych":
                            nbLink.Item.SmallImage = _32x32.Anal_serw;
							break;
                    case "Analiza ofert":
                        nbLink.Item.SmallImage = _32x32._11_Anal_ofert;
                            break;
                    default:
                            nbLink.Item.SmallImage = _32x32.table;
                            break;
                    }
				}
			}
		}
		/// <summary>
		/// Stores the link, finds its group id, queries the analyses and binds them; with duplicate
		/// group names the last match in dataSourceGrupy wins.
		/// </summary>
		private void navBarItem_LinkClicked(object sender, NavBarLinkEventArgs e)
		{
			_lastLinkClick = e.Link;
			for (int i = 0; i < dataSourceGrupy.Count; i++)
			{
				if (e.Link.Caption == dataSourceGrupy[i].NazwaGrupy)
					_idGrupy = dataSourceGrupy[i].IdGrupy;
			}
			// For favourites the filter adds a favourite condition; for example group 7 gives "
			// isnull(U.IDANALIZY,0) > 0 and ID_DEF_GRUPA_ANALIZ = 7", otherwise only the group
			// condition.
			if (e.Link.Group.Caption == "Ulubione")
				dataSourceAnalizyUzytk = oper.PobierzeAnalizyUzytkownika(" isnull(U.IDANALIZY,0) > 0 and ID_DEF_GRUPA_ANALIZ = " + _idGrupy.ToString());
			else
				dataSourceAnalizyUzytk = oper.PobierzeAnalizyUzytkownika(" ID_DEF_GRUPA_ANALIZ = " + _idGrupy.ToString());
			gridControl.DataSource = dataSourceAnalizyUzytk;
			// GetVisibleRowHandle(0) is Int32.MinValue when the list is empty, so the memo is
			// refreshed only when rows exist and otherwise keeps its previous text.
			if (gridView.GetVisibleRowHandle(0) != Int32.MinValue)
			{
				gridView_FocusedRowChanged(null, null);
			}
		}

		/// <summary>
		/// Loads the group's first link, marks it as selected and clicks it; an empty group clears
		/// the grid but leaves _lastLinkClick and _idGrupy as they were.
		/// </summary>
		private void navBarControl_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
		{
			if (e.Group.ItemLinks.Count > 0)
			{
				navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(e.Group.ItemLinks[0]));
				e.Group.SelectedLink = _lastLinkClick;
				e.Group.ItemLinks[0].PerformClick();  //kliknięcie default group
			}
			else
				gridControl.DataSource = null;
		}

		#endregion

		#region Funkcje paska narzędzi

		/// <summary>
		/// The permission code "D" is checked for the last loaded group, and the active group's
		/// Name chooses which dialog opens.
		/// </summary>
		public void barButtonDodaj_ItemClick(object sender, ItemClickEventArgs e)
		{
			//sprawdc uprawnienia na grupie
			if (!funkcje.PobierzeUprGrupy(Data.User.ID_UZYTKOWNIKA, RetLastClickIdGrupy, "D"))
			{
				MSG.Informacja("Brak uprawnień na dodawanie analiz w wybranej grupie.");
				return;
			}

			String GroupType = navBarControl.ActiveGroup.Name;
			if (GroupType == "Olap")
			{
				//Dodaj formatkę edycji analizy
				if (new AnalizaForm(OperationType.Insert, RetLastClickIdGrupy).ShowDialog(this) == DialogResult.OK)
				{
					// After the dialog the list is reloaded, then the row with id
					// Glo.IdNowejAnalizy is focused, its list index converted to a row handle
					// because the grid may be sorted.
					navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
					foreach (var _rec in dataSourceAnalizyUzytk)
					{
						if (_rec.ID_UZYTK_ANALIZY == Glo.IdNowejAnalizy)
						{
							gridView.FocusedRowHandle = gridView.GetRowHandle(dataSourceAnalizyUzytk.IndexOf(_rec));
							break;
						}
					}
				}
			}
			else if (GroupType == "Widok")
			{
				//Dodaj widok analizy z dostwępnych daschboardow
				if (new AZWidokForm() {ShowInTaskbar = false}.ShowDialog(this) == DialogResult.OK)
				{
					// Reloads only when the last link belongs to the views group, so the list
					// searched below is the one for views.
					if (_lastLinkClick != null && _lastLinkClick.Group.Name == "Widok")
						navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
					if (dataSourceAnalizyUzytk != null)
					{
						foreach (var _rec in dataSourceAnalizyUzytk)
						{
							if (_rec.ID_UZYTK_ANALIZY == Glo.IdNowejAnalizy)
							{
								gridView.FocusedRowHandle = gridView.GetRowHandle(dataSourceAnalizyUzytk.IndexOf(_rec));
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Requires permission "E"; a negative focused index, meaning no row, ends the method.
		/// </summary>
		public void barButtonPopraw_ItemClick(object sender, ItemClickEventArgs e)
		{
			//sprawdc uprawnienia na grupie
			if (!funkcje.PobierzeUprGrupy(Data.User.ID_UZYTKOWNIKA, RetLastClickIdGrupy,"E"))
			{
				MSG.Informacja("Brak uprawnień na edycję analiz w wybranej grupie.");
				return;
			}

			int _lastRow = gridView.GetFocusedDataSourceRowIndex();
			if (_lastRow < 0)
				return;
			String GroupType = navBarControl.ActiveGroup.Name;
			if (GroupType == "Olap")
			{
				//dodaj formatkę edycji analizy
				AnalizaForm frmPopraw;
				// Fresh server values for path and name are copied into the row before the edit
				// form opens. PobierzDaneAnalizy reads no description, so the listed one stays.
				BI_UZYTK_ANALIZA _analiza = funkcje.PobierzDaneAnalizy(dataSourceAnalizyUzytk[_lastRow].ID_UZYTK_ANALIZY);
				if (_analiza != null)
				{
					dataSourceAnalizyUzytk[_lastRow].CubSciezka = _analiza.CubSciezka;
					dataSourceAnalizyUzytk[_lastRow].NazwaAnalizy = _analiza.NazwaAnalizy;
                    // A null description from the server keeps the value already in the row.
                    dataSourceAnalizyUzytk[_lastRow].OpisAnalizy = _analiza.OpisAnalizy ?? dataSourceAnalizyUzytk[_lastRow].OpisAnalizy;
				}
				// The row object itself is passed to the edit form, so the values copied above are
				// what the form starts with.
				frmPopraw = new AnalizaForm(OperationType.Update, dataSourceAnalizyUzytk[_lastRow]);
				frmPopraw.ShowInTaskbar = false;
				if (frmPopraw.ShowDialog(this) == DialogResult.OK)
					navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
				gridView.FocusedRowHandle = _lastRow;
			}
			else if (GroupType == "Widok")
			{
				// The selected link caption is passed to the view form along with the row.
				if (new AZWidokForm(OperationType.Update, dataSourceAnalizyUzytk[_lastRow], navBarControl.SelectedLink.Caption) { ShowInTaskbar = false }.ShowDialog(this) == DialogResult.OK)
					navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
				gridView.FocusedRowHandle = _lastRow;
			}
		}

		/// <summary>
		/// Creates a copy through PowielAnalize, reloads, then opens the copy in the dialog chosen
		/// by its CzyWidok; the list is reloaded whether or not the dialog returns OK.
		/// </summary>
		public void barButtonPowiel_ItemClick(object sender, ItemClickEventArgs e)
		{
			//sprawdc uprawnienia na grupie
			if (!funkcje.PobierzeUprGrupy(Data.User.ID_UZYTKOWNIKA, RetLastClickIdGrupy, "E"))
			{
				MSG.Informacja("Brak uprawnień na edycję analiz w wybranej grupie.");
				return;
			}

			// Kept as a row handle so focus can return to the same row when the copy is not found
			// or the dialog is cancelled.
			int _lastRow = gridView.FocusedRowHandle;
			int dupId = PowielAnalize();
			navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));

			SortableBindingList<BI_UZYTK_ANALIZA> dateSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
			int index = -1;
			foreach (var _rec in dateSourceAnalizyUzytk)
			{
				if (dupId == _rec.ID_UZYTK_ANALIZY)
				{
					index = dateSourceAnalizyUzytk.IndexOf(_rec);
					break;
				}
			}

			// A duplicate id of 0, returned when no row was focused or the procedure failed,
			// matches no row, so only the focus is restored.
			if (index < 0)
			{
				gridView.FocusedRowHandle = _lastRow;
				return;
			}
			DialogResult _result = DialogResult.No;
			if (dateSourceAnalizyUzytk[index].CzyWidok == 0)
			{
				_result = new AnalizaForm(OperationType.Duplicate, dateSourceAnalizyUzytk[index]).ShowDialog(this);
			}
			else
			{
				AZWidokForm dForm = new AZWidokForm(OperationType.Duplicate, dateSourceAnalizyUzytk[index],navBarControl.SelectedLink.Caption);
				_result = dForm.ShowDialog(this);
			}
			if (_result == DialogResult.OK)
			{
				navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
				gridView.FocusedRowHandle = gridView.GetRowHandle(index);
			}
			else
			{
				navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
				gridView.FocusedRowHandle = _lastRow;
			}
		}

		/// <summary>
		/// Returns the new id from the stored procedure, 0 with no focused row, or 0 after showing a
		/// SqlException message.
		/// </summary>
		private int PowielAnalize()
		{
			// Only SqlException is caught here; any other exception reaches the caller.
			try
			{
				SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
				int rowIndex = gridView.GetFocusedDataSourceRowIndex();
				if (rowIndex < 0)
					return 0;
				SqlConnection sCon = new SqlConnection(Data.MainDB.ConnectionString);
				SqlCommand cmd = new SqlCommand("pr_bi_PowielAnalize", sCon);
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add("IdAnalizy", SqlDbType.VarChar);
				cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
				cmd.Parameters["IdAnalizy"].Value = dataSourceAnalizyUzytk[rowIndex].ID_UZYTK_ANALIZY;
				cmd.Parameters["IdUzytkownika"].Value = Data.User.ID_UZYTKOWNIKA;
				sCon.Open();
				int newId = Convert.ToInt32(cmd.ExecuteScalar());
				sCon.Close();
				return newId;
			}
			catch (SqlException ex)
			{
				MSG.Blad(ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// Requires permission "U" and a Yes answer; both group types are deleted by the same
		/// method, and a link of another group deletes nothing.
		/// </summary>
		public void barButtonUsun_ItemClick(object sender, ItemClickEventArgs e)
		{
			//sprawdc uprawnienia na grupie
			if (!funkcje.PobierzeUprGrupy(Data.User.ID_UZYTKOWNIKA, RetLastClickIdGrupy, "U"))
			{
				MSG.Informacja("Brak uprawnień na usuwanie analiz w wybranej grupie.");
				return;
			}

			if (MSG.Pytanie("Czy chcesz usunąć analizę?") == DialogResult.Yes)
			{
				String GroupType = _lastLinkClick.Group.Name;
				if (GroupType == "Olap")
				{
					UsunAnalizeOlap(dataSourceAnalizyUzytk);
				}
				else if (GroupType == "Widok")
				{
					UsunAnalizeOlap(dataSourceAnalizyUzytk);
				}
			}
		}

		/// <summary>
		/// Deletes the focused analysis by id, reports an SqlException as a message, and reloads
		/// the list even after a failure.
		/// </summary>
		private void UsunAnalizeOlap(SortableBindingList<BI_UZYTK_ANALIZA> _dataSourceAnalizyUzytk)
		{
			int rowIndex = gridView.GetFocusedDataSourceRowIndex();
			if (rowIndex < 0)
				return;
			SqlConnection sCon = new SqlConnection(Data.MainDB.ConnectionString);
			SqlCommand cmd = new SqlCommand("delete from anal_uzytk_analiza where id_uzytk_analiza = @IdUzytkAnaliza", sCon);
			cmd.Parameters.Add("IdUzytkAnaliza", SqlDbType.Int);
			cmd.Parameters["IdUzytkAnaliza"].Value = _dataSourceAnalizyUzytk[rowIndex].ID_UZYTK_ANALIZY;
			try
			{
				sCon.Open();
				cmd.ExecuteNonQuery();
				sCon.Close();
			}
			catch (SqlException ex)
			{
				MSG.Blad(ex.Message);
			}
			navBarItem_LinkClicked(navBarControl, new NavBarLinkEventArgs(_lastLinkClick));
		}

		/// <summary>
		/// Reads the current path and generation date from the server before use, so values edited
		/// elsewhere are respected.
		/// </summary>
		public void Uruchom()
		{
			try
			{
				BI_UZYTK_ANALIZA _analiza = gridView.GetFocusedRow() as BI_UZYTK_ANALIZA;
				if (_analiza == null)
					return;
				_analiza.CubSciezka   = funkcje.PobiezSciezkeSerwer(_analiza.ID_UZYTK_ANALIZY);
				_analiza.DataGeneracji = funkcje.GetDataGeneracjiSerwer(_analiza.ID_UZYTK_ANALIZY);
				double waznosc        = Convert.ToDouble(funkcje.GetWaznoscAnalizySerwer());
				// Only analyses with CzyWidok 0 go through the file checks and cube generation;
				// views go straight to opening the form.
				if (_analiza.CzyWidok == 0)
				{
					if (_analiza.CubSciezka.Length == 0)
					{
						// An empty path is filled by UstawSciezkeAnalizy; if that returns null the
						// path stays empty, and the FileInfo constructor then throws, ending in
						// the outer message.
						string _CubPath = funkcje.UstawSciezkeAnalizy(_analiza);
						if (_CubPath != null)
							_analiza.CubSciezka = _CubPath;
					}
					FileInfo fi = new FileInfo(_analiza.CubSciezka);
					// A locked file stops the run so the analysis is not opened twice.
					if (FileInfoEx.IsLocked(fi))
					{
						MSG.Informacja("Nie można uruchomić analizy już uruchomionej.\nProszę zamknąć poprzednią analizę i ponowić próbę uruchomienia.");
						return;
					}
					if (!fi.Directory.Exists)
					{
						MSG.Informacja("Podana ścieżka (katalog) w definicji analizy nie istnieje. Proszę poprawić definicję analizy.");
						return;
					}
					// Regenerates when the file is missing, validity is 0, the generation year is
					// 1800, or the data is older than waznosc days and the user agrees; for
					// example, with waznosc 7 and data 10 days old the question is asked, and No
					// opens the old file.
					if (!fi.Exists || waznosc == 0 ||
						(Convert.ToDateTime(_analiza.DataGeneracji).Year == 1800 ||
						((DateTime.Today - Convert.ToDateTime(_analiza.DataGeneracji)).TotalDays > waznosc && MSG.Pytanie("Upłynął termin ważności analizy zdefiniowany w konfiguracji programu. Czy odświeżyć dane analizy?") == DialogResult.Yes)))
					{
						// Any result other than 1 from StartGenCube stops the run, and the
						// generation date is updated only after success.
						if (GenCube.StartGenCube(_analiza) != 1)
							return;
						funkcje.ZaktualizujDateGeneracji(_analiza);
					}
				}
				// The wait form is closed in finally so it does not stay on screen when form
				// creation throws; ?. skips Show when no form is created.
				SplashScreenManager.ShowForm(typeof(WaitForm), false, false);
				try
				{
					AnalysisFormFactory.CreateForm(_analiza, this.ParentForm.ParentForm)?.Show();
				}
				finally
				{
					SplashScreenManager.CloseForm();
				}
			}
			catch (Exception ex)
			{
				MSG.Blad(ex.Message);
			}
		}

		/// <summary>
		/// For OLAP, the caption of the last loaded link picks a filter dialog and the analysis
		/// runs only after OK; captions without a filter, and all other groups, run at once.
		/// </summary>
		public void bRun_ItemClick(object sender, ItemClickEventArgs e)
		{
			//dla grupy "Widok" nie sprawdzaj filtrów
			if (navBarControl.ActiveGroup.Name == "Olap")
			{
				FiltrForm filtr = null;
				switch (_lastLinkClick.Caption)
				{
					case "Analiza sprzedaży":
						filtr = new FiltrForm(GrupaAnaliz.Sprzedazy);
						filtr.ShowDialog();
						break;
					case "Analiza zakupu":
						filtr = new FiltrForm(GrupaAnaliz.Zakupu);
						filtr.ShowDialog();
						break;
					case "Analiza obrotów magazynowych":
						filtr = new FiltrForm(GrupaAnaliz.ObrotowMag);
						filtr.ShowDialog();
						break;
					case "Analiza zamówień":
						filtr = new FiltrForm(GrupaAnaliz.Zamowien);
						filtr.ShowDialog();
						break;
					case "Analiza rozrachunków RALSAVEL Mag":
						filtr = new FiltrForm(GrupaAnaliz.Rozrachunkow);
						filtr.ShowDialog();
						break;
					case "Analiza rozrachunków RALSAVEL Fakir":
						filtr = new FiltrForm(GrupaAnaliz.RozrachunkowFakir);
						filtr.ShowDialog();
						break;
					case "Analiza zapisów na kontach":
						filtr = new FiltrForm(GrupaAnaliz.ZapisowNaKontach);
						filtr.ShowDialog();
						break;
					case "Analiza MPK":
						filtr = new FiltrForm(GrupaAnaliz.MPK);
						filtr.ShowDialog();
						break;
					case "Analiza ofert":
						filtr = new FiltrForm(GrupaAnaliz.Ofert);
						filtr.ShowDialog();
						break;
                    case "Analiza zleceń serwisowych":
                        filtr = new FiltrForm(GrupaAnaliz.ZlecenSerwisowych);
                            filtr.ShowDialog();
                            break;
				}
				if (filtr != null)
				{
					if (filtr.DialogResult == DialogResult.OK)
						Uruchom();
				}
				else
				{
					Uruchom();
				}
			}
			else
			{
				Uruchom();
			}
		}

		/// <summary>
		/// Toolbar version of Ulu_ItemClick: the same guarded insert, then the cell is set to 1.
		/// </summary>
		public void barButtonDodajDoUlu_ItemClick(object sender, ItemClickEventArgs e)
		{
			SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
			int rowIndex = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

			if (rowIndex >= 0)
			{
				try
				{
					SqlConnection sCon = new SqlConnection(Data.MainDB.ConnectionString);

					SqlCommand cmd = new SqlCommand(@"if not exists (select 1 from dbo.bi_AnalizaUlubiona where IdAnalizy=@IdAnalizy and IdUzytkownika=@IdUzytkownika)
                                        insert into dbo.bi_AnalizaUlubiona (IdAnalizy,IdUzytkownika) values (@IdAnalizy,@IdUzytkownika)", sCon);
					cmd.Parameters.Add("IdAnalizy", SqlDbType.Int);
					cmd.Parameters["IdAnalizy"].Value = dataSourceAnalizyUzytk[rowIndex].ID_UZYTK_ANALIZY;
					cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
					cmd.Parameters["IdUzytkownika"].Value = Data.User.ID_UZYTKOWNIKA;
					sCon.Open();
					cmd.ExecuteNonQuery();
					sCon.Close();

					gridView.SetRowCellValue(gridView.FocusedRowHandle, "UIdAnalizy", 1);
					gridView.RefreshRow(gridView.FocusedRowHandle);
				}
				catch
				{
					MSG.Blad("Wystąpił problem podczas dodawania analizy do grupy ulubionych");
				}
			}
		}
		/// <summary>
		/// Toolbar version of NieUlu_ItemClick: deletes the favourite record and sets the cell to
		/// 0.
		/// </summary>
		public void barButtonUsunZUlu_ItemClick(object sender, ItemClickEventArgs e)
		{
			SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
			int rowIndex = gridView.GetDataSourceRowIndex(gridView.FocusedRowHandle);

			if (rowIndex >= 0)
			{
				try
				{
					SqlConnection sCon = new SqlConnection(Data.MainDB.ConnectionString);

					SqlCommand cmd = new SqlCommand(@"delete from dbo.bi_AnalizaUlubiona where IdAnalizy=@IdAnalizy and IdUzytkownika=@IdUzytkownika", sCon);
					cmd.Parameters.Add("IdAnalizy", SqlDbType.Int);
					cmd.Parameters["IdAnalizy"].Value = dataSourceAnalizyUzytk[rowIndex].ID_UZYTK_ANALIZY;
					cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
					cmd.Parameters["IdUzytkownika"].Value = Data.User.ID_UZYTKOWNIKA;
					sCon.Open();
					cmd.ExecuteNonQuery();
					sCon.Close();

					gridView.SetRowCellValue(gridView.FocusedRowHandle, "UIdAnalizy", 0);
					gridView.RefreshRow(gridView.FocusedRowHandle);
				}
				catch
				{
					MSG.Blad("Wystąpił problem podczas usuwania analizy z grupy ulubionych");
				}
			}
		}

		/// <summary>
		/// Opens the publish dialog for the focused analysis, but only when the grid has rows.
		/// </summary>
		public void barButtonPublic_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (gridView.RowCount > 0)
			{
				SortableBindingList<BI_UZYTK_ANALIZA> dataSourceAnalizyUzytk = gridControl.DataSource as SortableBindingList<BI_UZYTK_ANALIZA>;
				int focused = gridView.GetFocusedDataSourceRowIndex();
				AZPublic _form = new AZPublic(dataSourceAnalizyUzytk[focused]);
				_form.ShowInTaskbar = false;
				_form.ShowDialog(this);
			}
		}

		#endregion

		/// <summary>
		/// Hides the splitter while the pane is collapsed and shows it again when the pane is
		/// expanded.
		/// </summary>
		private void navBarControl_NavPaneStateChanged(object sender, EventArgs e)
		{
			if (navBarControl.OptionsNavPane.NavPaneState == NavPaneState.Collapsed)
				splitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			else
				splitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

		}
	}
}
