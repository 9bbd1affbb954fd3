/*
 * Keeps the main window's list of saved user analyses and the ribbon commands around it.
 * CreateNavBarGroup fills three navigation groups from the group rows returned by
 * oper.PobierzGrupyAnaliz and attaches the link-click and active-group handlers.
 * navBarItem_LinkClicked records _lastLinkClick and _idGrupy, reloads the analysis list into grid
 * and sets which ribbon buttons are enabled. The delete and duplicate actions change the database
 * and then replay navBarItem_LinkClicked with _lastLinkClick to refresh the list, so they need a
 * link to have been clicked first. The rest covers pivot Top-N settings, help and web links,
 * keyboard shortcuts, dock layout save and restore through stored procedures, and choosing an OLAP
 * connection.
 */
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Customization;
using DevExpress.XtraBars;
using DevExpress.XtraPivotGrid.Data;
using System.Xml;
using DevExpress.XtraEditors;
using Microsoft.AnalysisServices.AdomdClient;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer;
using DevExpress.XtraCharts.EventArg;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Popup;
using DevExpress.XtraPivotGrid.Localization;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraCharts.UserDesigner;

namespace OlapBrowser_v2
{
    public partial class frmMain : RibbonForm
    {
        /// <summary>
        /// Deletes the analysis focused in the current grid, matched by its IdUzytkAnalizy, and
        /// then refreshes the list by replaying the last clicked navigation link. A SqlException is
        /// reported to the user (with the raw message when Glo.DEBUG is 1) and is not rethrown, so
        /// the refresh runs whether or not the delete succeeded.
        /// </summary>
        private void UsunAnalizeOlap()
        {
            SortableBindingList<ListAnalizyUzytk> dataSource = this.CurrentForm.GridControl.DataSource
                        as SortableBindingList<ListAnalizyUzytk>;
            // GetFocusedDataSourceRowIndex returns a position in the bound list, not a visual row
            // handle, so indexing dataSource stays correct after the user sorts or filters the
            // view.
            int rowHandle = CurrentGridView.GetFocusedDataSourceRowIndex();
            SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
            string sqlString = "delete from anal_uzytk_analiza where id_uzytk_analiza = @IdUzytkAnaliza";
            SqlCommand myCommand = new SqlCommand(sqlString, myConnection);
            myCommand.Parameters.Add("IdUzytkAnaliza", SqlDbType.Int);
            myCommand.Parameters["IdUzytkAnaliza"].Value = dataSource[rowHandle].IdUzytkAnalizy;
            try
            {
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            catch (SqlException e)
            {
                if (Glo.DEBUG == 1)
                    MSG.Blad(e.Message);
                else
                    MSG.Blad("Wystąpił błąd podczas kasowania analizy");
            }  
            // The grid is rebuilt from the database for _lastLinkClick, so a removed row
            // disappears and a row that failed to delete stays visible.
            navBarItem_LinkClicked(navBarControl1, new NavBarLinkEventArgs(_lastLinkClick));
        }


        /// <summary>
        /// Asks for confirmation and then deletes based on the active group's Name. "Olap" and
        /// "Widok" both use UsunAnalizeOlap; any other group, such as "Ulubione", matches no case
        /// and nothing happens. The Delete key reaches this handler through frmMain_KeyDown.
        /// </summary>
        private void barButtonUsun_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult res = MSG.Pytanie("Czy chcesz usunąć analizę?");
            if (res == DialogResult.Yes)
            {
                //tutaj podzial
                switch (this._lastLinkClick.Group.Name)
                {
                    case "Olap":UsunAnalizeOlap();break;
                    case "Widok":UsunAnalizeOlap();break;
                }
            }
        }

        /// <summary>
        /// Duplicates the focused analysis and opens the copy for editing. It saves the focused
        /// handle, gets the new id from PowielAnalize and reloads the list so the copy is present.
        /// It then finds the copy's position by id, opens AzAnalizaForm in Powiel mode on it, and
        /// finally reloads again and focuses either the copy (OK) or the original row (any other
        /// result).
        /// </summary>
        private void barButtonPowiel_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The handle is captured before the refresh because navBarItem_LinkClicked replaces
            // the grid's data source.
            int fokus = CurrentGridView.FocusedRowHandle;
            int idAnaliza = PowielAnalize();
            navBarItem_LinkClicked(navBarControl1, new NavBarLinkEventArgs(_lastLinkClick));
            SortableBindingList<ListAnalizyUzytk> dataSource = this.CurrentForm.GridControl.DataSource
                        as SortableBindingList<ListAnalizyUzytk>;
            // If no item carries idAnaliza, for example when PowielAnalize returned 0 after an
            // error, rowIndex stays 0 and the first list item is passed to the form.
            int rowIndex = 0;
            foreach (ListAnalizyUzytk item in dataSource)
            {
                if (idAnaliza == item.IdUzytkAnalizy)
                {
                    rowIndex = dataSource.IndexOf(item);
                    break;
                }
            }
            
            AzAnalizaForm f = new AzAnalizaForm(AzEnum.InsUpd.Powiel, dataSource[rowIndex]);
            DialogResult result = (f) .ShowDialog(this);
            
            if (result == DialogResult.OK)
            {
                this.navBarItem_LinkClicked(navBarControl1, new NavBarLinkEventArgs(_lastLinkClick));
                // rowIndex is a position in the bound list. GetRowHandle converts it to the view's
                // row handle so the focus lands on the copy even when the view is sorted.
                CurrentGridView.FocusedRowHandle = CurrentGridView.GetRowHandle(rowIndex);
            }
            else
            {
                this.navBarItem_LinkClicked(navBarControl1, new NavBarLinkEventArgs(_lastLinkClick));
                CurrentGridView.FocusedRowHandle = fokus;
            }
        }

        /// <summary>
        /// funkcja powielajaca analize
        /// </summary>
        private int PowielAnalize()
        {
            // Calls stored procedure pr_bi_PowielAnalize with the focused analysis id and the
            // current user id. It returns the first column of the first result row as the new
            // analysis id. If the procedure returns no rows, ExecuteScalar yields null and
            // Convert.ToInt32 turns that into 0. On a SqlException the error is shown and 0 is
            // returned.
            try
            {
                SortableBindingList<ListAnalizyUzytk> dataSource = this.CurrentForm.GridControl.DataSource
                            as SortableBindingList<ListAnalizyUzytk>;
                int rowHandle = CurrentGridView.GetFocusedDataSourceRowIndex();

                int resultInt = 0;
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                string sqlString = "pr_bi_PowielAnalize";
                SqlCommand myCommand = new SqlCommand(sqlString, myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The analysis id is declared VarChar although the value assigned from
                // IdUzytkAnalizy is the same one bound as Int in UsunAnalizeOlap; SqlClient
                // converts the value to the declared type.
                myCommand.Parameters.Add("IdAnalizy", SqlDbType.VarChar);
                myCommand.Parameters.Add("IdUzytkownika", SqlDbType.Int);
                myCommand.Parameters["IdAnalizy"].Value = dataSource[rowHandle].IdUzytkAnalizy;
                myCommand.Parameters["IdUzytkownika"].Value = Glo.GetIdUzytkownika;
                myConnection.Open();
                resultInt = Convert.ToInt32(myCommand.ExecuteScalar());
                myConnection.Close();
                return resultInt;
            }
            catch (SqlException e)
            {
                if (Glo.DEBUG == 1)
                {
                    MSG.Blad(e.Message);
                    return 0;
                }
                MSG.Blad("Wystąpił problem podczas powielania analizy.");
                return 0;
            }
        }
        /// <summary>
        /// funkcja włączająca i wyłączająca buttony na ruichibarze zależnie wybranej grupy
        /// </summary>
        /// <param name="enableButtons">true włączone false wyłączone</param>
        private void DisableEnableButton(Boolean enableButtons)
        {
            // Dodaj stays enabled in every case. Public follows a stricter rule than the other
            // buttons. For example, enableButtons true with Glo.dostep_mag 0 and Glo.dostep_fakir
            // 0 leaves Public disabled. With either flag nonzero it is enabled, and with
            // enableButtons false it is always disabled.
            this.barButtonDodaj.Enabled = true;
            this.bRun.Enabled = enableButtons;
            this.barButtonPopraw.Enabled = enableButtons;
            this.barButtonUsun.Enabled = enableButtons;
            this.barButtonPowiel.Enabled = enableButtons;
            if(enableButtons)
            {
                if(Glo.dostep_mag == 0 && Glo.dostep_fakir == 0)
                this.barButtonPublic.Enabled = false;
                else
                this.barButtonPublic.Enabled = enableButtons;
            }
            else
                this.barButtonPublic.Enabled = enableButtons;
        }

        /// <summary>
        /// zwraca id ostatnio wybranej grupy
        /// </summary>
        public int RetLastClickIdGrupy
        {
            // Holds the IdGrupy that navBarItem_LinkClicked matched by caption for the most recent
            // link click.
            get { return _idGrupy; }
        }
        /// <summary>
        /// tworzenie grupy analiz w NavBarControlu
        /// </summary>
        public void CreateNavBarGroup()
        {
            // Calls from other threads are marshalled to the UI thread with Invoke, and the early
            // return keeps the body from running twice.
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Windows.Forms.MethodInvoker(delegate()
                {
                    CreateNavBarGroup();
                }));
                return;
            }
            navBarControl1.BeginInit();
            navBarControl1.PaintStyleKind = NavBarViewKind.NavigationPane;
            navBarControl1.AllowSelectedLink = true;
            // dataSourceGrupy is kept in a field because navBarItem_LinkClicked later maps link
            // captions back to group ids through it.
            dataSourceGrupy = oper.PobierzGrupyAnaliz();

            DevExpress.XtraNavBar.NavBarGroup group = new DevExpress.XtraNavBar.NavBarGroup("Analizy OLAP");
            group.Name = "Olap";
            group.LargeImage = group.SmallImage = imageNavBar.Images[10];
            group.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            group.TopVisibleLinkIndex = 0;
            DevExpress.XtraNavBar.NavBarGroup groupW = new DevExpress.XtraNavBar.NavBarGroup("Widoki analityczne");
            groupW.Name = "Widok";
            groupW.LargeImage = groupW.SmallImage = imageNavBar.Images[12];
            groupW.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            groupW.TopVisibleLinkIndex = 0;

            DevExpress.XtraNavBar.NavBarGroup groupU = new DevExpress.XtraNavBar.NavBarGroup("Ulubione");
            groupU.Name = "Ulubione";
            groupU.LargeImage = groupU.SmallImage = imageNavBar.Images[7];
            groupU.GroupCaptionUseImage = DevExpress.XtraNavBar.NavBarImage.Large;
            groupU.TopVisibleLinkIndex = 0;

            // "Olap" gets enabled rows with CzyWidok 0 and "Widok" gets enabled rows with CzyWidok
            // 1. "Ulubione" gets every enabled row, so a row with any other CzyWidok value appears
            // only there.
            for (int i = 0; i < dataSourceGrupy.Count; i++)
            {
                if(dataSourceGrupy[i].CzyWidok == 0 && dataSourceGrupy[i].enable)
                group.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItem(dataSourceGrupy[i].NazwaGrupy));
            }

            // Link images are assigned by caption, so this must run after the links for each group
            // are added.
            SetImageItemLinks(group, 0);

            for (int i = 0; i < dataSourceGrupy.Count; i++)
            {
                if (dataSourceGrupy[i].CzyWidok == 1 && dataSourceGrupy[i].enable)
                    groupW.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItem(dataSourceGrupy[i].NazwaGrupy));
            }
            SetImageItemLinks(groupW, 0);

            for (int i = 0; i < dataSourceGrupy.Count; i++)
            {
                if (dataSourceGrupy[i].enable)
                    groupU.ItemLinks.Add(new DevExpress.XtraNavBar.NavBarItem(dataSourceGrupy[i].NazwaGrupy));
            }
            SetImageItemLinks(groupU, 0);

            navBarControl1.BeginUpdate();

            navBarControl1.Groups.Add(group);
            navBarControl1.Groups.Add(groupW);
            navBarControl1.Groups.Add(groupU);
            
            navBarControl1.EndUpdate();

            // The handlers are attached only here, so the PerformClick calls below are the first
            // clicks that load the grid.
            navBarControl1.LinkClicked += new NavBarLinkEventHandler(navBarItem_LinkClicked);
            navBarControl1.ActiveGroupChanged += new NavBarGroupEventHandler(navBarControl1_ActiveGroupChanged);
            // The "Widok" group is shown only when Glo.GetWariant equals 3. The "Olap" group is
            // shown only when either access flag equals 1.
            if (!(Glo.GetWariant == 3))
                groupW.Visible = false;
            if (Glo.dostep_mag == 1 || Glo.dostep_fakir == 1)
                group.Visible = true;
            else
                group.Visible = false;
            // The first link of the visible "Olap" group is clicked. Otherwise the first link of
            // "Widok" is used, with no check of its own visibility.
            if(group.Visible)
            {
                if (group.ItemLinks.Count > 0)
                {
                    // PerformClick raises LinkClicked, which runs navBarItem_LinkClicked and fills
                    // the grid for that group.
                    group.ItemLinks[0].PerformClick();
                    group.SelectedLinkIndex = 0;
                }
                else
                {
                    // With no links there is nothing to run or edit, so only Dodaj is left
                    // enabled.
                    this.bRun.Enabled = false;
                    this.barButtonDodaj.Enabled = true;
                    this.barButtonPopraw.Enabled = false;
                    this.barButtonUsun.Enabled = false;
                    this.barButtonPowiel.Enabled = false;
                    this.barButtonPublic.Enabled = false;
                }
            }
            else
            {
                if (groupW.ItemLinks.Count > 0)
                {
                    groupW.ItemLinks[0].PerformClick();
                    groupW.SelectedLinkIndex = 0;
                }
                else
                {
                    this.bRun.Enabled = false;
                    this.barButtonDodaj.Enabled = true;
                    this.barButtonPopraw.Enabled = false;
                    this.barButtonUsun.Enabled = false;
                    this.barButtonPowiel.Enabled = false;
                    this.barButtonPublic.Enabled = false;
                }
            }

            navBarControl1.EndInit();
            // ActiveGroupChanged is raised by hand after EndInit, and that handler clicks the
            // first link again. The list for the first link is therefore loaded more than once
            // during startup.
            if (group.Visible)
                navBarControl1_ActiveGroupChanged(navBarControl1, new NavBarGroupEventArgs(group));
            else
                navBarControl1_ActiveGroupChanged(navBarControl1, new NavBarGroupEventArgs(groupW));
        }
        /// <summary>
        /// funkcja która wstawia odpowiednie ikony w grupach
        /// </summary>
        /// <param name="_group">grupa grupa do której ma wstawić ikony</param>
        /// <param name="_rodzaj">[0] - stała, [1] - z tabeli, [2] - user</param>
        private void SetImageItemLinks(DevExpress.XtraNavBar.NavBarGroup _group, int _rodzaj)
        {
            // Only _rodzaj 0 is handled; any other value leaves the images as they are. Captions
            // must match exactly. Any caption not listed, including a user-defined group name,
            // gets the fallback image at index 19.
            if(_rodzaj == 0)
            {
                foreach(DevExpress.XtraNavBar.NavBarItemLink link in _group.ItemLinks)
                {
                    switch (link.Caption)
                    {
                        case "Analiza MPK": link.Item.SmallImage = imageNavBar.Images[9]; break;
                        case "Analiza zapisów na kontach": link.Item.SmallImage = imageNavBar.Images[8]; break;
                        case "Analiza obrotów magazynowych": link.Item.SmallImage = imageNavBar.Images[1]; break;
                        case "Analiza sprzedaży": link.Item.SmallImage = imageNavBar.Images[2]; break;
                        case "Analiza zamówień": link.Item.SmallImage = imageNavBar.Images[3]; break;
                        case "Analiza rozrachunków": link.Item.SmallImage = imageNavBar.Images[4]; break;
                        case "Analizy magazynowo-sprzedażowe": link.Item.SmallImage = imageNavBar.Images[17]; break;
                        case "Analizy księgi przychodów i rozchodów": link.Item.SmallImage = imageNavBar.Images[16]; break;
                        case "Analizy kadrowo-płacowe": link.Item.SmallImage = imageNavBar.Images[15]; break;

                        default: link.Item.SmallImage = imageNavBar.Images[19]; break;
                    }
                    
                }
            }
        }

        /// <summary>
        /// zdarzenie które zachodzi za każdym razem gdy klikamy w linki w navbarze
        /// tutaj odczytujemy zapytania w nav barach dołączamy do gridview i pokazujemy użytkownikowi
        /// </summary>
        private void navBarItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            // _lastLinkClick is what the delete and duplicate actions replay to refresh the list,
            // so it must be set before anything else here.
            _lastLinkClick = e.Link;

            //zapisujemy id dla ostatniej wybranej grupy
            for (int i = 0; i < dataSourceGrupy.Count; i++)
            {
                if (e.Link.Caption == dataSourceGrupy[i].NazwaGrupy)
                    _idGrupy = dataSourceGrupy[i].IdGrupy;
            }
            if (e.Link.Group.Caption == "Ulubione" )
                dataSourceAnalizyUzytk = oper.PobierzeAnalizyUzytkownika(" isnull(U.IDANALIZY,0) > 0 and ID_DEF_GRUPA_ANALIZ = " + this._idGrupy.ToString());
            else
                dataSourceAnalizyUzytk = oper.PobierzeAnalizyUzytkownika(" ID_DEF_GRUPA_ANALIZ = " + this._idGrupy.ToString());


            // A new GridControl serves only as a carrier for the data source that
            // grid.SetDataSource takes.
            GridControl gridControl = new GridControl();
            gridControl.DataSource = dataSourceAnalizyUzytk;
            grid.SetDataSource(gridControl);
            grid.Select();
            // For ordinary groups the buttons follow whether any rows were loaded. "Ulubione"
            // allows only running an analysis.
            if (e.Link.Group.Name != "Ulubione")
            {
                if (CurrentGridView != null)
                {
                    if (CurrentGridView.RowCount > 0)
                        DisableEnableButton(true);
                    else
                        DisableEnableButton(false);
                }
            }
            else
            {
                this.bRun.Enabled = true;
                this.barButtonDodaj.Enabled = false;
                this.barButtonPopraw.Enabled = false;
                this.barButtonUsun.Enabled = false;
                this.barButtonPowiel.Enabled = false;
                this.barButtonPublic.Enabled = false; ;
            }
            if(e.Link.Group.Name == "Widok")
                this.barButtonPowiel.Enabled = false;
            if (Glo.dostep_mag == 0 && Glo.dostep_fakir == 0)
                this.barButtonPublic.Enabled = false;
            else
                this.barButtonPublic.Enabled = true;
            // GetVisibleRowHandle(0) returns InvalidRowHandle when the view is empty. Otherwise
            // the grid's focused-row handler is called directly so it reacts to the new first row.
            int firstRowHandle = grid.RetGridView.GetVisibleRowHandle(0);
            if (firstRowHandle != GridControl.InvalidRowHandle)
            {
                ((grid)).gridView_FocusedRowChanged(null, null);
            }
        }


        /// <summary>
        /// zdarzenie które wykonuje się za każdym razem gdy wybierzemy inną grupę
        /// </summary>
        private void navBarControl1_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            //sprawdzamy, czy w danej grupie odnośników jest jakikolwiek element
            if (e.Group.ItemLinks.Count > 0)
            {
                // The list is loaded directly for the first link, and SelectedLink then marks it
                // in the group. PerformClick raises LinkClicked again, so navBarItem_LinkClicked
                // runs twice for that link.
                navBarItem_LinkClicked(navBarControl1, new NavBarLinkEventArgs(e.Group.ItemLinks[0]));
                e.Group.SelectedLink = _lastLinkClick;
                e.Group.ItemLinks[0].PerformClick();
            }
            else
            {
                // An empty group clears the grid by binding a null data source, leaving only Dodaj
                // enabled.
                GridControl gridControl = new GridControl();
                gridControl.DataSource = null;
                grid.SetDataSource(gridControl);
                grid.Select();
                this.bRun.Enabled = false;
                this.barButtonDodaj.Enabled = true;
                this.barButtonPopraw.Enabled = false;
                this.barButtonUsun.Enabled = false;
                this.barButtonPowiel.Enabled = false;
                this.barButtonPublic.Enabled = false;
            }
        }

        private void barButtonItem5_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the ZmianaHasla dialog modally over the main form, without its own taskbar
            // entry.
            ZmianaHasla zmianaHaslaForm = new OlapBrowser_v2.ZmianaHasla();
            zmianaHaslaForm.ShowInTaskbar = false;
            zmianaHaslaForm.ShowDialog(this);
        }

        #region Menu Pivot

        private void seTop_EditValueChanged(object sender, EventArgs e)
        {
            // Top-N settings are reapplied whenever the spin value changes.
            SetFieldTop();
        }

        private void repositoryItemSpinEdit1_EditValueChanged(object sender, EventArgs e)
        {
            // PostEditor pushes the value being edited in the ribbon spin editor into the bar
            // item, so EditValueChanged fires without the user leaving the editor.
            this.ribbonControl1.Manager.ActiveEditItemLink.PostEditor();
        }

        /// <summary>
        /// Applies Top-N to the first field in the pivot's row area and returns at once if that
        /// area is empty. The spin editor's maximum is set to the field's number of distinct
        /// values. For example, with 12 distinct values and seTop at 5, five rows are kept. When
        /// ceTopValuesShowOthers is checked, the other seven are merged into one extra row.
        /// </summary>
        private void SetFieldTop()
        {
            PivotGridField rowField = CurrentPivot.GetFieldByArea(PivotArea.RowArea, 0);
            if (rowField == null)
                return;
            repositoryItemSpinEdit1.Properties.MaxValue = (decimal)rowField.GetUniqueValues().Length;
            rowField.TopValueCount = Convert.ToInt32(seTop.EditValue);
            rowField.TopValueShowOthers = ceTopValuesShowOthers.Checked;
        }

        private void ceTopValuesShowOthers_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            SetFieldTop();
        }

        private void seUpdateDelay_EditValueChanged(object sender, EventArgs e)
        {
            // The value is in seconds and is converted to milliseconds, so 1.5 gives an
            // UpdateDelay of 1500. A value below the minimum is replaced with the minimum, which
            // raises this handler again and applies that value.
            decimal v = (decimal)seUpdateDelay.EditValue;
            if (v < repositoryItemSpinEdit2.MinValue)
            {
                seUpdateDelay.EditValue = repositoryItemSpinEdit2.MinValue;
            }
            else
                CurrentPivot.OptionsChartDataSource.UpdateDelay = (int)(v * 1000);
        }

        private void repositoryItemSpinEdit2_EditValueChanged(object sender, EventArgs e)
        {
            // Posts the spin editor value for seUpdateDelay in the same way as
            // repositoryItemSpinEdit1.
            this.ribbonControl1.Manager.ActiveEditItemLink.PostEditor();
        }

        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            // AZNewField is given the current pivot grid. The dialog result is not acted on here,
            // and the using block disposes the form afterwards.
            using (AZNewField frm = new AZNewField())
            {
                frm.PivotGrid = CurrentPivot;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                }
            }
        }

        #endregion

        #region Funkcje Help - obsługa zdarzeń menu
        private void bHelpZawartosc_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The help file is looked up in the application's startup folder, the same path used
            // by every help handler here.
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.TableOfContents);
        }

        private void bHelpSzukaj_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the help file's search page with an empty keyword.
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.Find, "");
        }

        private void bWWW_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Process.Start with an address opens it through the shell, normally in the default
            // browser.
            String cmd = @"http://www.vendor.example";
            Process.Start(cmd);
        }

        private void bPrgDlaBiur_ItemClick(object sender, ItemClickEventArgs e)
        {
            String cmd = @"http://www.vendor.example/oferta/biura-rachunkowe";
            Process.Start(cmd);
        }

        private void bHelp_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The generic help button and F1 both go to the contents handler.
            bHelpZawartosc.PerformClick();
        }

        #endregion


        #region Funkcje do wyboru pomocy F1
        /// <summary>
        /// Each key is checked separately and forwarded to the matching ribbon button: F1 help
        /// contents, F2 Popraw, Insert Dodaj, Delete Usun.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                this.bHelpZawartosc.PerformClick();
            if (e.KeyCode == Keys.F2)
                this.barButtonPopraw.PerformClick();
            if (e.KeyCode == Keys.Insert)
                this.barButtonDodaj.PerformClick();
            if (e.KeyCode == Keys.Delete)
                this.barButtonUsun.PerformClick();
        }

        private void bHelpAnalizy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each topic handler opens the same help file at a fixed page inside it.
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.Topic, @"03_01_01_okno_glowne_programu.html");
        }

        private void bHelpKonfiguracja_ItemClick(object sender, ItemClickEventArgs e)
        {
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.Topic, @"konfiguracja.html");
        }

        private void bHelpEksWydruk_ItemClick(object sender, ItemClickEventArgs e)
        {
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.Topic, @"eksport_wydruk.html");
        }

        private void bHelpAdmin_ItemClick(object sender, ItemClickEventArgs e)
        {
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.Topic, @"administracja.html");
        }

        private void bHelpOkno_ItemClick(object sender, ItemClickEventArgs e)
        {
            Help.ShowHelp(this, Application.StartupPath + "\\help_analizy.chm", HelpNavigator.Topic, @"okno.html");
        }
        #endregion



        private void navBarControl1_MouseDown(object sender, MouseEventArgs e)
        {

        }

        private void navBarControl1_MouseUp(object sender, MouseEventArgs e)
        {

        }


        /// <summary>
        /// Deletes group definitions whose NAZWA equals the given caption and returns the number of
        /// rows removed. The result can be more than 1 when names repeat. It is 0 when nothing
        /// matched or a SqlException occurred.
        /// </summary>
        private int SkasujGrupe(string _grupCaption)
        {
            //wykonujemy zapytanie do bazy
            SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
            string sqlString = "delete ANAL_DEF_GRUPA_ANALIZ where NAZWA = @nazwa";
            SqlCommand myCommand = new SqlCommand(sqlString, myConnection);
            myCommand.Parameters.Add("nazwa", SqlDbType.VarChar);
            myCommand.Parameters["nazwa"].Value = _grupCaption;
            try
            {
                myConnection.Open();
                int deleted = myCommand.ExecuteNonQuery();
                myConnection.Close();
                return deleted;
            }
            catch (SqlException e)
            {
                if (Glo.DEBUG == 1)
                    MSG.Blad(e.Message);
                else
                    MSG.Blad("Wystąpił problem podczas kasowania grupy analiz");
                return 0;
            }
        }

        #region Funkcje popupa AZbuttona
        /// <summary>
        /// Opens AZPublic for the focused analysis, and only when the grid shows at least one row.
        /// The position comes from GetFocusedDataSourceRowIndex, as in the delete action.
        /// </summary>
        private void barButtonPublic_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (CurrentGridView.RowCount > 0)
            {
                SortableBindingList<ListAnalizyUzytk> dataSource = this.CurrentForm.GridControl.DataSource
                        as SortableBindingList<ListAnalizyUzytk>;
                int rowHandle = CurrentGridView.GetFocusedDataSourceRowIndex();
                AZPublic publicForm = new AZPublic(dataSource[rowHandle]);
                publicForm.ShowInTaskbar = false;
                publicForm.ShowDialog(this);
            }
        }

        private void bOProgramie_ItemClick(object sender, ItemClickEventArgs e)
        {
            AZoProgramie aboutForm = new AZoProgramie();
            aboutForm.ShowInTaskbar = false;
            aboutForm.ShowDialog(this);
        }
        #endregion

        #region Konfiguracja okien programu
        private void zapiszKonfOkna_ItemClick(object sender, ItemClickEventArgs e)
        {

            // Layout commands do nothing when the current form has no DockManager.
            if (CurrentForm.DockManager != null)
                ZapiszKonfiguracjePaneli();
        }

        private void odczytKonfOkna_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (CurrentForm.DockManager != null)
            {
                // funkcje.OdczytKonfiguracjiPaneli can return null, and then the current layout is
                // kept.
                Stream sw = funkcje.OdczytKonfiguracjiPaneli();
                if (sw != null)
                    CurrentForm.DockManager.RestoreLayoutFromStream(sw);
            }
        }

        private void ustawDomyslne_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (CurrentForm.DockManager != null)
                PrzywrocUstawieniaDomyslne();
        }

        /// <summary>
        /// Serializes the current dock layout to text and saves it for the current user with
        /// pr_bi_ZapiszKonfiguracjeOkien. A procedure return value other than 1 is shown as a save
        /// error. Any exception is caught and reported.
        /// </summary>
        public void ZapiszKonfiguracjePaneli()
        {
            Stream ms = new MemoryStream();
            CurrentForm.DockManager.SaveLayoutToStream(ms);
            // The stream is rewound after writing. Without this, ReadToEnd would start at the end
            // and send an empty layout.
            ms.Seek(0, SeekOrigin.Begin);
            StreamReader ss = new StreamReader(ms);
            try
            {
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                SqlCommand myCommand = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeOkien]", myConnection);
                myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", Glo.GetIdUzytkownika)).Direction = ParameterDirection.Input;
                myCommand.Parameters.Add(new SqlParameter("@konf", ss.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                myCommand.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;
                myCommand.CommandType = CommandType.StoredProcedure;
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                if ((int)myCommand.Parameters["@return_value"].Value != 1)
                    MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            catch (Exception e)
            {
                if (Glo.DEBUG == 1)
                    MSG.Blad(e.Message);
                else
                    MSG.Blad("Wystąpił problem podczas zapisu konfiguracji paneli.");
            }
        }

        /// <summary>
        /// Reads the layout stored for user id 0 with pr_bi_OdczytKonfiguracjiOkien and applies it
        /// to the current DockManager. The layout is applied only when the procedure returns 1 and
        /// the output XML is not DBNull. It is re-encoded as UTF-8 bytes because
        /// RestoreLayoutFromStream reads a stream.
        /// </summary>
        public void PrzywrocUstawieniaDomyslne()
        {
            try
            {
                int userId = 0;
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                SqlCommand myCommand = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiOkien]", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", userId)).Direction = ParameterDirection.Input;
                myCommand.Parameters.Add(new SqlParameter("@konf", SqlDbType.Xml, 1)).Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;

                myConnection.Open();
                myCommand.ExecuteNonQuery();

                if ((int)myCommand.Parameters["@return_value"].Value == 1)
                {
                    if (myCommand.Parameters["@konf"].Value != DBNull.Value)
                    {
                        Stream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(myCommand.Parameters["@konf"].Value.ToString()));
                        CurrentForm.DockManager.RestoreLayoutFromStream(ms);
                    }
                }
            }
            catch (Exception e)
            {
                if (Glo.DEBUG == 1)
                    MSG.Blad(e.Message);
                else
                    MSG.Blad("Wystąpił problem podczas odczuty konfiguracji paneli");
            }
        }
        #endregion

        /// <summary>
        /// ustawia połączenie wskazane przez użytkownika
        /// </summary>
        private void bConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only when the designer closes with OK is its connection string passed to
            // UruchomAnalysisServices; the form is disposed either way.
            using (OLAPConnectionDesigner frm = new OLAPConnectionDesigner())
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    UruchomAnalysisServices(frm.ConnectionString);
                }
            }
        }
    }
}
