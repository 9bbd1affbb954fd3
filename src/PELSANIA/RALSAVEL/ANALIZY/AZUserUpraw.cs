/*
 * Edits one user's access to analyses and the user's Dodaj, Usun and Edycja flags per analysis
 * group. On load, the group tree is read from fn_RetGrupyAnalizTreeList into grupy and bound to
 * the tree. Focusing a node reloads analizy from fn_RetUpr for that group's id and shows it in the
 * grid. The grant and revoke buttons and their Ctrl shortcuts write to ANAL_UPRAWNIENIA_ANALIZA at
 * once, then relabel grid rows in memory instead of reloading them. Tree check boxes only change
 * the grupy records, cascading to related groups, and those flags reach the database when the form
 * closes, through pr_bi_ZapiszUprGrupy per group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.Properties;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class AZUserUpraw : XtraForm
    {
        /// <summary>
        /// Analyses of the group focused in the tree. InitDataSource clears, refills and binds this
        /// list to the grid, and GetDataSourceRowIndex maps grid row handles to its indices. The
        /// grant and revoke handlers read and write its Dostep labels.
        /// </summary>
        private SortableBindingList<BI_UZYTK_ANALIZA> analizy = new SortableBindingList<BI_UZYTK_ANALIZA>();
        /// <summary>
        /// Holds only the user passed to the constructor; every query and the window title read
        /// that user from index 0.
        /// </summary>
        private SortableBindingList<BI_UZYTKOWNIK> selectUser = new SortableBindingList<BI_UZYTKOWNIK>();
        /// <summary>
        /// Flat list of tree records bound to treeList. Handlers index it with TreeListNode.Id, so
        /// its order must stay the order in which the tree was bound. The check-box flags edited in
        /// the tree live here until OnFormClosing saves them.
        /// </summary>
        private List<IGroupDerived> grupy = new List<IGroupDerived>();

        public AZUserUpraw(BI_UZYTKOWNIK _selectUser)
        {
            selectUser.Add(_selectUser);
            InitializeComponent();
            // Replaces the icon the designer loaded from the form's resources with Resources.Al.
            Icon = Resources.Al;
            StartPosition = FormStartPosition.CenterParent;

            // Grid columns are built before any data is bound; their FieldName values select which
            // BI_UZYTK_ANALIZA properties the grid shows.
            CreateGridColumn();

            // All grid context menus are refused in gridView_PopupMenuShowing.
            gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView_PopupMenuShowing);
            // widok nie ma grupować
            gridView1.OptionsView.ShowGroupPanel = false;
            // Uniemożliwienie przemieszczania sie kolumn w GridView 
            gridView1.OptionsCustomization.AllowColumnMoving = false;

            this.Text = "Konfiguracja uprawnień - " + selectUser[0].IDENTYFIKATOR;
        }

        /// <summary>
        /// Fires for each kind of grid menu, so setting Allow to false refuses every one of them.
        /// </summary>
        private void gridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // aby uniemożliwić pojawianie się dostępu do kolumn 
            e.Allow = false;
        }

        private void AZUserForm_Load(object sender, EventArgs e)
        {
            // The records must be read before ConfTreeList binds grupy: a List<T> raises no change
            // notifications, so rows added after binding would not show until the tree is
            // refreshed.
            InitTreeDataSource();
            ConfTreeList();
        }

        private void ConfTreeList()
        {
            // A record's ParentId points at another record's Id2, which is its Id. Records whose
            // ParentId equals RootValue 0 become root nodes.
            treeList.ParentFieldName = "ParentId";
            treeList.KeyFieldName = "Id2";
            // The designer gave the first column a placeholder field name. Here it is rebound to
            // Caption, which returns Tag, so the tree shows each group's Tag.
            treeList.Columns[0].FieldName = "Caption";
            treeList.StateImageList = imageList1;
            // The state image of each node is chosen by treeList_GetStateImage from imageList1.
            treeList.GetStateImage += treeList_GetStateImage;
            treeList.RootValue = 0;
            // DataSource is set after the key, parent and root settings, so the hierarchy is built
            // with the right fields.
            treeList.DataSource = grupy;
            treeList.ExpandAll();
        }

        /// <summary>
        /// Inicjalizacja danych w drzewie grup analiz.
        /// </summary>
        private void InitTreeDataSource()
        {
            SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
            // The function returns the tree structure together with this user's Dodaj, Usun and
            // Edycja flags per group, so the check boxes open with the saved state.
            SqlCommand cmd = new SqlCommand(@"select Id,Tag,Title,ParentId,IdDefGrupy,Main,Dodaj,Usun,Edycja from dbo.fn_RetGrupyAnalizTreeList(@IdUzytkownika)", conn);
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = selectUser[0].ID_UZYTKOWNIKA;
            try
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // Each row becomes a GroupDerived appended in reader order, which becomes
                        // the tree's record order. Convert.ToInt32 and Convert.ToBoolean throw
                        // InvalidCastException on a DBNull value, and only SqlException is caught
                        // below.
                        grupy.Add(new GroupDerived
                        {
                            Id = Convert.ToInt32(reader["Id"]),
                            Tag = reader["Tag"].ToString(),
                            Title = reader["Title"].ToString(),
                            ParentId = Convert.ToInt32(reader["ParentId"]),
                            IdDefGrupy = Convert.ToInt32(reader["IdDefGrupy"]),
                            Main = Convert.ToInt32(reader["Main"]),
                            Dodaj = Convert.ToBoolean(reader["Dodaj"]),
                            Usun = Convert.ToBoolean(reader["Usun"]),
                            Edycja = Convert.ToBoolean(reader["Edycja"])
                        });
                    }
                    reader.Close();
                }
                conn.Close();
            }
            catch (SqlException e)
            {
                // On a database error the message is shown, and the form goes on with whatever
                // groups were read before the failure.
                MSG.Blad(e.Message);
            }
        }

        private void treeList_GetStateImage(object sender, GetStateImageEventArgs e)
        {
            // Root nodes at level 0 get image 0, and every deeper node gets image 1.
            if (e.Node.Level == 0)
            {
                e.Node.StateImageIndex = 0;
            }
            else
            {
                e.Node.StateImageIndex = 1;
            }
        }

        /// <summary>
        /// Tworzenie kolumn w tabeli.
        /// </summary>
        private void CreateGridColumn()
        {
            // visible stays true for the first two columns and is switched to false before the
            // three id columns, which exist in the grid but are hidden.
            bool visible = true;
            GridColumn col = null;

            // Nazwa analizy
            col = new GridColumn();
            col.Name = "gridColNazwaAnalizy";
            col.Caption = "Nazwa analizy";
            col.FieldName = "NazwaAnalizy";
            col.VisibleIndex = 0;
            col.Visible = visible;
            gridView1.Columns.Add(col);

            // Dostep
            col = new GridColumn();
            col.Name = "gridColDostep";
            col.Caption = "Dostęp";
            col.FieldName = "Dostep";
            col.VisibleIndex = 1;
            col.Visible = visible;
            gridView1.Columns.Add(col);

            // Every column added from here on is hidden.
            visible = false;

            // Id analizy
            col = new GridColumn();
            col.Name = "gridColIdAnalizy";
            col.Caption = "IdUzytkAnalizy";
            col.FieldName = "IdUzytkAnalizy";
            col.VisibleIndex = 2;
            col.Visible = visible;
            gridView1.Columns.Add(col);

            // IdGrupy
            col = new GridColumn();
            col.Name = "gridColIdGrupy";
            col.Caption = "IdGrupy";
            col.FieldName = "IdGrupy";
            col.VisibleIndex = 3;
            col.Visible = visible;
            gridView1.Columns.Add(col);

            // CzyWidok
            col = new GridColumn();
            col.Name = "gridColCzyWidok";
            col.Caption = "CzyWidok";
            col.FieldName = "CzyWidok";
            col.VisibleIndex = 4;
            col.Visible = visible;
            gridView1.Columns.Add(col);
        }

        private void InitDataSource(int _idDefGrupy)
        {
            // Clearing first makes each call replace the grid rows instead of appending to them;
            // the same list object is bound again at the end.
            analizy.Clear();
            SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
            // fn_RetUpr takes the user and a group id. treeList_FocusedNodeChanged passes -1 or -2
            // for its two fixed tags, or a group's IdDefGrupy.
            SqlCommand cmd = new SqlCommand(
                @"select IdUzytkAnalizy,IdDefGrupyAnaliz,CzyWidok,Nazwa,Dostep from [fn_RetUpr](@IdUzytkownika,@IdDefGrupy)", conn);
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = selectUser[0].ID_UZYTKOWNIKA;
            cmd.Parameters.Add("IdDefGrupy", SqlDbType.Int);
            cmd.Parameters["IdDefGrupy"].Value = _idDefGrupy;
            try
            {
                conn.Open();
                using (SqlDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        BI_UZYTK_ANALIZA analiza = new BI_UZYTK_ANALIZA();
                        analiza.ID_UZYTK_ANALIZY = Convert.ToInt32(reader["IdUzytkAnalizy"]);
                        analiza.ID_DEF_GRUPA_ANALIZ = Convert.ToInt32(reader["IdDefGrupyAnaliz"]);
                        analiza.CzyWidok = Convert.ToInt32(reader["CzyWidok"]);
                        analiza.NazwaAnalizy = reader["Nazwa"].ToString();
                        // Dostep arrives as display text. The button logic compares it with the
                        // literal labels "Dostęp" and "Brak dostępu", so those labels must match
                        // what the function returns.
                        analiza.Dostep = reader["Dostep"].ToString();
                        analizy.Add(analiza);
                    }
                    reader.Close();
                }
                conn.Close();
            }
            catch (SqlException e)
            {
                // The error is only reported; execution goes on to the binding below, so the grid
                // shows the rows read before the failure, or none.
                MSG.Blad(e.Message);
            }
            gridControl1.DataSource = analizy;
        }

        private void treeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The record is found by using TreeListNode.Id as an index into grupy. Two tags map to
            // fixed ids, and other nodes use their own IdDefGrupy, or the parent's when theirs is
            // -1. Example: a node with IdDefGrupy -1 under a parent with IdDefGrupy 12 loads
            // fn_RetUpr(user, 12).
            switch (grupy[e.Node.Id].Tag)
            {
                case "Analizy Olap":
                    InitDataSource(-1);
                    break;
                case "Widoki analityczne":
                    InitDataSource(-2);
                    break;
                default:
                    if (grupy[e.Node.Id].IdDefGrupy == -1)
                        InitDataSource(grupy[e.Node.ParentNode.Id].IdDefGrupy);
                    else
                        InitDataSource(grupy[e.Node.Id].IdDefGrupy);
                    break;
            }
            // Both refreshes make the grid read analizy again, because its contents changed in
            // place behind an unchanged DataSource.
            gridControl1.RefreshDataSource();

            gridView1.RefreshData();

            // With an empty grid all four buttons are disabled, since the single-row handlers
            // index analizy with the focused row.
            bool enable = true;
            if (gridView1.RowCount == 0)
                enable = false;
            else
                enable = true;

            buttonDostep.Enabled = enable;
            buttonBrakDostepu.Enabled = enable;
            buttonBrakDostepuAll.Enabled = enable;
            buttonDostepAll.Enabled = enable;

            // GetDataSourceRowIndex turns the focused row handle into an index into analizy.
            // Handles and indices differ once the grid is sorted, and the result is negative when
            // no data row is focused. Only the button for the state the row is already in is then
            // disabled.
            int focusedId = gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle);
            if (enable && focusedId >= 0)
            {
                buttonDostep.Enabled = analizy[focusedId].Dostep != "Dostęp";
                buttonBrakDostepu.Enabled = analizy[focusedId].Dostep != "Brak dostępu";
            }
        }

        /// <summary>
        /// Grants the user one analysis by inserting a permission row. Nothing is caught here, so
        /// an SqlException goes up to buttonDostep_Click before that handler changes the row's
        /// label.
        /// </summary>
        private void Dostep(BI_UZYTK_ANALIZA _selectAnaliza)
        {
            SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
            // The insert has no column list, so the values land in the table's column order.
            // DostepAll names the same three columns in this order: group, analysis, user.
            SqlCommand cmd = new SqlCommand(
                @"insert into ANAL_UPRAWNIENIA_ANALIZA values (@IdDefGrupy,@IdUzytkAnaliza,@IdUzytkownika)", conn);
            cmd.Parameters.Add("IdDefGrupy", SqlDbType.Int);
            cmd.Parameters["IdDefGrupy"].Value = _selectAnaliza.ID_DEF_GRUPA_ANALIZ;
            cmd.Parameters.Add("IdUzytkAnaliza", SqlDbType.Int);
            cmd.Parameters["IdUzytkAnaliza"].Value = _selectAnaliza.ID_UZYTK_ANALIZY;
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = selectUser[0].ID_UZYTKOWNIKA;
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Revokes by deleting every permission row for this analysis and user; the group id is not
        /// part of the filter. Deleting no rows raises no error.
        /// </summary>
        private void BrakDostepu(BI_UZYTK_ANALIZA _selectAnaliza)
        {
            SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
            SqlCommand cmd = new SqlCommand(
                @"delete ANAL_UPRAWNIENIA_ANALIZA where ID_UZYTK_ANALIZA = @IdUzytkAnaliza and ID_UZYTKOWNIKA = @IdUzytkownika", conn);
            cmd.Parameters.Add("IdUzytkAnaliza", SqlDbType.Int);
            cmd.Parameters["IdUzytkAnaliza"].Value = _selectAnaliza.ID_UZYTK_ANALIZY;
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = selectUser[0].ID_UZYTKOWNIKA;
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        private void DostepAll()
        {
            // t holds the focused tree node's grupy record as its only element, and that record's
            // Main picks the scope of the grant.
            List<IGroupDerived> t = new List<IGroupDerived>();
            t.Add(treeList.GetDataRecordByNode(treeList.FocusedNode) as IGroupDerived);

            SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
            string komenda = "";
            // Main 1 grants every analysis, Main 2 those with CZY_WIDOK 0 or NULL, Main 3 those
            // with CZY_WIDOK 1, and any other value one group. Each insert skips analyses the user
            // already has, so pressing the button twice adds no duplicate rows.
            switch (t[0].Main)
            {
                case 1:
                    komenda = @"insert into ANAL_UPRAWNIENIA_ANALIZA(ID_DEF_GRUPA_ANALIZ,ID_UZYTK_ANALIZA,ID_UZYTKOWNIKA)
                                select uzy.ID_DEF_GRUPA_ANALIZ,uzy.ID_UZYTK_ANALIZA, @IdUzytkownika from ANAL_UZYTK_ANALIZA uzy
                                where uzy.ID_UZYTK_ANALIZA not in (select ID_UZYTK_ANALIZA from ANAL_UPRAWNIENIA_ANALIZA where id_uzytkownika = @IdUzytkownika)";
                    break;
                case 2:
                    komenda = @"insert into ANAL_UPRAWNIENIA_ANALIZA(ID_DEF_GRUPA_ANALIZ,ID_UZYTK_ANALIZA,ID_UZYTKOWNIKA)
                                select uzy.ID_DEF_GRUPA_ANALIZ,uzy.ID_UZYTK_ANALIZA, @IdUzytkownika from ANAL_UZYTK_ANALIZA uzy
                                where uzy.ID_UZYTK_ANALIZA not in (select ID_UZYTK_ANALIZA from ANAL_UPRAWNIENIA_ANALIZA where id_uzytkownika = @IdUzytkownika)
                                and ISNULL(uzy.CZY_WIDOK,0) = 0";
                    break;
                case 3:
                    komenda = @"insert into ANAL_UPRAWNIENIA_ANALIZA(ID_DEF_GRUPA_ANALIZ,ID_UZYTK_ANALIZA,ID_UZYTKOWNIKA)
                                select uzy.ID_DEF_GRUPA_ANALIZ,uzy.ID_UZYTK_ANALIZA, @IdUzytkownika from ANAL_UZYTK_ANALIZA uzy
                                where uzy.ID_UZYTK_ANALIZA not in (select ID_UZYTK_ANALIZA from ANAL_UPRAWNIENIA_ANALIZA where id_uzytkownika = @IdUzytkownika)
                                and ISNULL(uzy.CZY_WIDOK,0) = 1";
                    break;
                default:
                    komenda = @"insert into ANAL_UPRAWNIENIA_ANALIZA(ID_DEF_GRUPA_ANALIZ,ID_UZYTK_ANALIZA,ID_UZYTKOWNIKA)
                                select uzy.ID_DEF_GRUPA_ANALIZ,uzy.ID_UZYTK_ANALIZA, @IdUzytkownika from ANAL_UZYTK_ANALIZA uzy
                                where uzy.ID_UZYTK_ANALIZA not in (select ID_UZYTK_ANALIZA from ANAL_UPRAWNIENIA_ANALIZA where id_uzytkownika = @IdUzytkownika)
                                and uzy.ID_DEF_GRUPA_ANALIZ = @IdDefGrupaAnaliz";
                    break;
            }

            SqlCommand cmd = new SqlCommand(komenda, conn);
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = selectUser[0].ID_UZYTKOWNIKA;
            // The group parameter is bound only when Main is 0, which takes the default query. As
            // in treeList_FocusedNodeChanged, an IdDefGrupy of -1 falls back to the parent node's
            // id.
            if (t[0].Main == 0)
            {
                cmd.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
                cmd.Parameters["IdDefGrupaAnaliz"].Value = t[0].IdDefGrupy == -1 ? grupy[treeList.FocusedNode.ParentNode.Id].IdDefGrupy : t[0].IdDefGrupy;
            }
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();

            // The grid is not reloaded. Every row from the first to the last row handle is
            // relabelled so it matches what was just written, and the two buttons are set as
            // for a granted row.
            for (int i = 0; i < gridView1.RowCount; i++)
                gridView1.SetRowCellValue(i, "Dostep", "Dostęp");
            buttonDostep.Enabled = false;
            buttonBrakDostepu.Enabled = true;
        }

        /// <summary>
        /// Works like DostepAll: the same Main values select the same scopes, but the user's
        /// permission rows are deleted instead of inserted.
        /// </summary>
        private void BrakDostepuAll()
        {
            List<IGroupDerived> t = new List<IGroupDerived>();
            t.Add(treeList.GetDataRecordByNode(treeList.FocusedNode) as IGroupDerived);

            SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
            string komenda = "";
            switch (t[0].Main)
            {
                case 1:
                    // The DELETE with a join removes the user's permission rows whose analysis in
                    // ANAL_UZYTK_ANALIZA passes the filter. Main 1 has no filter, so it removes
                    // every such permission the user has.
                    komenda = @"delete ANAL_UPRAWNIENIA_ANALIZA 
                                from ANAL_UZYTK_ANALIZA uzy
                                inner join ANAL_UPRAWNIENIA_ANALIZA upr on (uzy.ID_UZYTK_ANALIZA = upr.ID_UZYTK_ANALIZA and upr.ID_UZYTKOWNIKA = @IdUzytkownika)";
                    break;
                case 2:
                    komenda = @"delete ANAL_UPRAWNIENIA_ANALIZA 
                                from ANAL_UZYTK_ANALIZA uzy
                                inner join ANAL_UPRAWNIENIA_ANALIZA upr on (uzy.ID_UZYTK_ANALIZA = upr.ID_UZYTK_ANALIZA and upr.ID_UZYTKOWNIKA = @IdUzytkownika)
                                where ISNULL(uzy.CZY_WIDOK,0) = 0";
                    break;
                case 3:
                    komenda = @"delete ANAL_UPRAWNIENIA_ANALIZA 
                                from ANAL_UZYTK_ANALIZA uzy
                                inner join ANAL_UPRAWNIENIA_ANALIZA upr on (uzy.ID_UZYTK_ANALIZA = upr.ID_UZYTK_ANALIZA and upr.ID_UZYTKOWNIKA = @IdUzytkownika)
                                where ISNULL(uzy.CZY_WIDOK,0) = 1";
                    break;
                default:
                    komenda = @"delete ANAL_UPRAWNIENIA_ANALIZA 
                                from ANAL_UZYTK_ANALIZA uzy
                                inner join ANAL_UPRAWNIENIA_ANALIZA upr on (uzy.ID_UZYTK_ANALIZA = upr.ID_UZYTK_ANALIZA and upr.ID_UZYTKOWNIKA = @IdUzytkownika)
                                where uzy.ID_DEF_GRUPA_ANALIZ = @IdDefGrupaAnaliz";
                    break;
            }

            SqlCommand cmd = new SqlCommand(komenda, conn);
            cmd.Parameters.Add("IdUzytkownika", SqlDbType.Int);
            cmd.Parameters["IdUzytkownika"].Value = selectUser[0].ID_UZYTKOWNIKA;
            // The group id is resolved the same way as in DostepAll.
            if (t[0].Main == 0)
            {
                cmd.Parameters.Add("IdDefGrupaAnaliz", SqlDbType.Int);
                cmd.Parameters["IdDefGrupaAnaliz"].Value = t[0].IdDefGrupy == -1 ? grupy[treeList.FocusedNode.ParentNode.Id].IdDefGrupy : t[0].IdDefGrupy;
            }
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();

            // As in DostepAll, the visible rows are relabelled instead of read again from the
            // database, and the two buttons are set as for a revoked row.
            for (int i = 0; i < gridView1.RowCount; i++)
                gridView1.SetRowCellValue(i, "Dostep", "Brak dostępu");
            buttonDostep.Enabled = true;
            buttonBrakDostepu.Enabled = false;
        }

        /// <summary>
        /// Dostep do wskazanej analizy
        /// </summary>
        private void buttonDostep_Click(object sender, EventArgs e)
        {
            // Mapping the handle to a list index keeps the right analysis when the grid is sorted.
            // The database is written first, so the label changes only if the insert succeeds.
            int rowId = gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle);
            Dostep(analizy[rowId]);
            // SetRowCellValue writes through the binding to analizy[rowId].Dostep, so
            // gridView1_FocusedRowChanged sees the new state when this row is focused again.
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Dostep", "Dostęp");
            // The two buttons swap, so that after a grant only revoking stays available for this
            // row.
            if (buttonDostep.Enabled)
                buttonDostep.Enabled = false;

            if (!buttonBrakDostepu.Enabled)
                buttonBrakDostepu.Enabled = true;
        }

        /// <summary>
        /// Brak dostepu do wskazanej analizy
        /// </summary>
        private void buttonBrakDostepu_Click(object sender, EventArgs e)
        {
            // Follows the same steps as buttonDostep_Click, with the delete and the "Brak dostępu"
            // label; afterwards only granting stays enabled.
            int rowId = gridView1.GetDataSourceRowIndex(gridView1.FocusedRowHandle);
            BrakDostepu(analizy[rowId]);
            gridView1.SetRowCellValue(gridView1.FocusedRowHandle, "Dostep", "Brak dostępu");
            if (buttonBrakDostepu.Enabled)
                buttonBrakDostepu.Enabled = false;

            if (!buttonDostep.Enabled)
                buttonDostep.Enabled = true;
        }

        /// <summary>
        /// The scope comes from the focused tree node's Main, not from the grid selection.
        /// </summary>
        private void buttonDostepAll_Click(object sender, EventArgs e)
        {
            DostepAll();
        }

        private void buttonBrakDostepuAll_Click(object sender, EventArgs e)
        {
            BrakDostepuAll();
        }

        private void buttonZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Tree check boxes only change grupy in memory. Here each group with a nonzero IdDefGrupy
        /// is saved with its three flags, one procedure call per group, whether or not it was
        /// changed. Closing by the button, by Esc or from the window frame all pass through here.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            foreach (IGroupDerived iGroupDerived in this.grupy)
            {
                if (iGroupDerived.IdDefGrupy != 0)
                    ZapiszUprGrupy(iGroupDerived);
            }
        }

        private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Keeps the buttons in step with the newly focused row. A negative index, meaning no
            // data row is focused, leaves the buttons as they were.
            int rowId = gridView1.GetDataSourceRowIndex(e.FocusedRowHandle);
            if (rowId >= 0)
            {
                if (analizy[rowId].Dostep == "Dostęp")
                    buttonDostep.Enabled = false;
                else
                    buttonDostep.Enabled = true;

                if (analizy[rowId].Dostep == "Brak dostępu")
                    buttonBrakDostepu.Enabled = false;
                else
                    buttonBrakDostepu.Enabled = true;
            }
        }

        /// <summary>
        /// The form gets keys before the focused control because the designer sets KeyPreview.
        /// e.Modifiers must be exactly Control, so Ctrl+Shift+D does nothing. Each shortcut also
        /// requires its button to be enabled, matching the shortcut labels drawn above the buttons.
        /// </summary>
        private void AZUserUpraw_KeyDown(object sender, KeyEventArgs e)
        {
            // Dostep
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.D && buttonDostep.Enabled)
            {
                buttonDostep.PerformClick();
            }
            // Brak dostepu
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.B && buttonBrakDostepu.Enabled)
            {
                buttonBrakDostepu.PerformClick();
            }
            // Dostep dla wszystkich
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.P && buttonDostepAll.Enabled)
            {
                buttonDostepAll.PerformClick();
            }
            // Brak dostepu dla wszystkich
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.O && buttonBrakDostepuAll.Enabled)
            {
                buttonBrakDostepuAll.PerformClick();
            }
            // Zamknij
            if (e.KeyCode == Keys.Escape)
            {
                // Esc closes the form whatever modifier keys are held.
                buttonZamknij.PerformClick();
            }
        }

        /// <summary>
        /// Saves one group's three flags for the user through pr_bi_ZapiszUprGrupy. A failure is
        /// shown as information and not rethrown, so the loop in OnFormClosing goes on with the
        /// next group.
        /// </summary>
        private void ZapiszUprGrupy(IGroupDerived _grupa)
        {
            try
            {
                SqlConnection conn = new SqlConnection(Common.ApplicationLaunching.Data.MainDB.ConnectionString);
                SqlCommand cmd = new SqlCommand("[dbo].[pr_bi_ZapiszUprGrupy]", conn);
                cmd.Parameters.Add(new SqlParameter("@IdUzytkownika", selectUser[0].ID_UZYTKOWNIKA)).Direction = ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@IdDefGrupa", _grupa.IdDefGrupy)).Direction = ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@Dodaj", _grupa.Dodaj)).Direction = ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@Usun", _grupa.Usun)).Direction = ParameterDirection.Input;
                cmd.Parameters.Add(new SqlParameter("@Edycja", _grupa.Edycja)).Direction = ParameterDirection.Input;
                cmd.CommandType = CommandType.StoredProcedure;
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch (SqlException e)
            {
                MSG.Informacja(e.Message);
            }
        }

        /// <summary>
        /// Runs after a tree check box value is posted and spreads the change through grupy. The
        /// node's Main decides how far down it reaches, then the parent and root flags are computed
        /// again from their children. The edited column is read from FocusedColumn, and the node's
        /// record from grupy[e.Node.Id].
        /// </summary>
        private void treeList_CellValueChanged(object sender, DevExpress.XtraTreeList.CellValueChangedEventArgs e)
        {
            // Main 1 spreads the change to every group, the node itself included. Example:
            // unchecking Dodaj on such a node sets Dodaj to false in all of grupy.
            if (grupy[e.Node.Id].Main == 1 && treeList.FocusedColumn.FieldName == "Dodaj" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                    iGroupDerived.Dodaj = true;
            }
            else if (grupy[e.Node.Id].Main == 1 && treeList.FocusedColumn.FieldName == "Dodaj" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                    iGroupDerived.Dodaj = false;
            }

            // Main 2 and Main 3 spread the change only to groups whose ParentId is the fixed value
            // 2 or 3 compared here.
            if (grupy[e.Node.Id].Main == 2 && treeList.FocusedColumn.FieldName == "Dodaj" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 2
                    select t)
                    t.Dodaj = true;
            }
            else if (grupy[e.Node.Id].Main == 2 && treeList.FocusedColumn.FieldName == "Dodaj" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 2
                    select t)
                    t.Dodaj = false;
            }

            if (grupy[e.Node.Id].Main == 3 && treeList.FocusedColumn.FieldName == "Dodaj" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 3
                    select t)
                    t.Dodaj = true;
            }
            else if (grupy[e.Node.Id].Main == 3 && treeList.FocusedColumn.FieldName == "Dodaj" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 3
                    select t)
                    t.Dodaj = false;
            }

            #region Main
            // The same three scopes repeat for Usun here and for Edycja below.
            if (grupy[e.Node.Id].Main == 1 && treeList.FocusedColumn.FieldName == "Usun" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                    iGroupDerived.Usun = true;
            }
            else if (grupy[e.Node.Id].Main == 1 && treeList.FocusedColumn.FieldName == "Usun" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                    iGroupDerived.Usun = false;
            }

            if (grupy[e.Node.Id].Main == 2 && treeList.FocusedColumn.FieldName == "Usun" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 2
                    select t)
                    t.Usun = true;
            }
            else if (grupy[e.Node.Id].Main == 2 && treeList.FocusedColumn.FieldName == "Usun" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 2
                    select t)
                    t.Usun = false;
            }

            if (grupy[e.Node.Id].Main == 3 && treeList.FocusedColumn.FieldName == "Usun" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 3
                    select t)
                    t.Usun = true;
            }
            else if (grupy[e.Node.Id].Main == 3 && treeList.FocusedColumn.FieldName == "Usun" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 3
                    select t)
                    t.Usun = false;
            }

            if (grupy[e.Node.Id].Main == 1 && treeList.FocusedColumn.FieldName == "Edycja" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                    iGroupDerived.Edycja = true;
            }
            else if (grupy[e.Node.Id].Main == 1 && treeList.FocusedColumn.FieldName == "Edycja" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                    iGroupDerived.Edycja = false;
            }

            if (grupy[e.Node.Id].Main == 2 && treeList.FocusedColumn.FieldName == "Edycja" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 2
                    select t)
                    t.Edycja = true;
            }
            else if (grupy[e.Node.Id].Main == 2 && treeList.FocusedColumn.FieldName == "Edycja" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 2
                    select t)
                    t.Edycja = false;
            }

            if (grupy[e.Node.Id].Main == 3 && treeList.FocusedColumn.FieldName == "Edycja" && Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 3
                    select t)
                    t.Edycja = true;
            }
            else if (grupy[e.Node.Id].Main == 3 && treeList.FocusedColumn.FieldName == "Edycja" && !Convert.ToBoolean(e.Value))
            {
                foreach (IGroupDerived t in
                    from t in this.grupy
                    where t.ParentId == 3
                    select t)
                    t.Edycja = false;
            }
            #endregion

            // For a Main 0 group, unchecking clears the same flag on its parent and grandparent,
            // since neither can stay fully checked. This reaches two levels up through
            // ParentNode.ParentNode.
            if (grupy[e.Node.Id].Main == 0 && Convert.ToBoolean(e.Value) == false)
            {
                if (treeList.FocusedColumn.FieldName == "Dodaj")
                {
                    grupy[e.Node.ParentNode.Id].Dodaj = false;
                    grupy[e.Node.ParentNode.ParentNode.Id].Dodaj = false;
                }
                else if (treeList.FocusedColumn.FieldName == "Usun")
                {
                    grupy[e.Node.ParentNode.Id].Usun = false;
                    grupy[e.Node.ParentNode.ParentNode.Id].Usun = false;
                }
                else if (treeList.FocusedColumn.FieldName == "Edycja")
                {
                    grupy[e.Node.ParentNode.Id].Edycja = false;
                    grupy[e.Node.ParentNode.ParentNode.Id].Edycja = false;
                }
            }

            // The parent's flag is then set to whether every sibling, meaning every group sharing
            // this node's ParentId, has the flag. Example: siblings A and B with B checked;
            // checking A gives the parent true, and unchecking A gives false.
            if (grupy[e.Node.Id].Main == 0)
            {
                if (treeList.FocusedColumn.FieldName == "Dodaj")
                {
                    grupy[e.Node.ParentNode.Id].Dodaj =
                        this.grupy.FindAll(c => c.ParentId == this.grupy[e.Node.Id].ParentId).TrueForAll(c => c.Dodaj);
                }
                else if (treeList.FocusedColumn.FieldName == "Usun")
                {
                    grupy[e.Node.ParentNode.Id].Usun =
                        this.grupy.FindAll(c => c.ParentId == this.grupy[e.Node.Id].ParentId).TrueForAll(c => c.Usun);
                }
                else if (treeList.FocusedColumn.FieldName == "Edycja")
                {
                    grupy[e.Node.ParentNode.Id].Edycja =
                        this.grupy.FindAll(c => c.ParentId == this.grupy[e.Node.Id].ParentId).TrueForAll(c => c.Edycja);
                }
            }

            // zaznacz decides the root flag: it is false on any uncheck, and otherwise true only
            // if every non-root group (ParentId not 0) has the flag.
            bool zaznacz = true;

            if (Convert.ToBoolean(e.Value) == false)
                zaznacz = false;
            else
            {
                foreach (IGroupDerived iGroupDerived in this.grupy)
                {
                    if (iGroupDerived.ParentId == 0)
                        continue;

                    if (treeList.FocusedColumn.FieldName == "Dodaj")
                    {
                        if (iGroupDerived.Dodaj == false)
                        {
                            zaznacz = false;
                            break;
                        }
                    }
                    else if (treeList.FocusedColumn.FieldName == "Usun")
                    {
                        if (iGroupDerived.Usun == false)
                        {
                            zaznacz = false;
                            break;
                        }
                    }
                    else if (treeList.FocusedColumn.FieldName == "Edycja")
                    {
                        if (iGroupDerived.Edycja == false)
                        {
                            zaznacz = false;
                            break;
                        }
                    }
                }
            }

            // The result goes to the record of the node at visible index 0, the first node shown
            // in the tree.
            if (treeList.FocusedColumn.FieldName == "Dodaj")
                grupy[treeList.GetNodeByVisibleIndex(0).Id].Dodaj = zaznacz;
            else if (treeList.FocusedColumn.FieldName == "Usun")
                grupy[treeList.GetNodeByVisibleIndex(0).Id].Usun = zaznacz;
            else if (treeList.FocusedColumn.FieldName == "Edycja")
                grupy[treeList.GetNodeByVisibleIndex(0).Id].Edycja = zaznacz;

            // Redraws the tree so that flags changed directly in grupy, which raise no
            // notifications, show in the check boxes.
            treeList.Refresh();
        }

        /// <summary>
        /// A check edit holds its value in the editor until it is posted. Posting on each click
        /// commits the value to grupy at once and raises treeList_CellValueChanged without waiting
        /// for the cell to lose focus.
        /// </summary>
        private void repositoryItemCheckEditDodaj_EditValueChanged(object sender, EventArgs e)
        {
            treeList.PostEditor();
        }

        /// <summary>
        /// Same as repositoryItemCheckEditDodaj_EditValueChanged, for the Usun column.
        /// </summary>
        private void repositoryItemCheckEditUsun_EditValueChanged(object sender, EventArgs e)
        {
            treeList.PostEditor();
        }

        /// <summary>
        /// Same as repositoryItemCheckEditDodaj_EditValueChanged, for the Edycja column.
        /// </summary>
        private void repositoryItemCheckEditEdycja_EditValueChanged(object sender, EventArgs e)
        {
            treeList.PostEditor();
        }
        /// <summary>
        /// Interface definiujący grupę analiz
        /// </summary>
        public interface IGroupBase
        {
            int Id { get; set; }
            /// <summary>
            /// Tag is also the tree's display text through Caption, and treeList_FocusedNodeChanged
            /// matches it against the two fixed group names.
            /// </summary>
            string Tag { get; set; }
            string Title { get; set; }
        }

        /// <summary>
        /// Interface definiujący drzewo grup analiz
        /// </summary>
        public interface IGroupDerived : IGroupBase
        {
            /// <summary>
            /// Must equal another record's Id, or 0 for a root, for the tree to place the node.
            /// </summary>
            int ParentId { get; set; }

            /// <summary>
            /// Read-only text bound to the tree's first column.
            /// </summary>
            string Caption { get; }

            /// <summary>
            /// Identyfikator w drzewie.
            /// </summary>
            int Id2 { get; }

            /// <summary>
            /// Rzeczywisty identyfikator, używany w bazie.
            /// </summary>
            int IdDefGrupy { get; set; }

            /// <summary>
            /// Scope code: 1, 2 and 3 set how widely a check-box change spreads in
            /// treeList_CellValueChanged and which analyses DostepAll and BrakDostepuAll touch. 0
            /// limits both to a single group.
            /// </summary>
            int Main { get; set; }

            /// <summary>
            /// Flags bound to the three check-box columns, edited in memory and saved by
            /// ZapiszUprGrupy when the form closes.
            /// </summary>
            bool Dodaj { get; set; }
            bool Usun { get; set; }
            bool Edycja { get; set; }
        }

        /// <summary>
        /// Klasa abstrakcyjna implementująca interface IGroupBase.
        /// </summary>
        public abstract class GroupBase : IGroupBase
        {
            public int Id { get; set; }
            public string Tag { get; set; }
            public string Title { get; set; }
        }

        /// <summary>
        /// Sprecyzowana klasa wykorzystywana do budowy drzewa grup analiz.
        /// </summary>
        public class GroupDerived : GroupBase, IGroupDerived
        {
            public int ParentId { get; set; }

            /// <summary>
            /// Returns Tag; the tree's first column is bound to this property name.
            /// </summary>
            public string Caption
            {
                get { return Tag; }
            }

            /// <summary>
            /// Returns Id, which serves as the tree's KeyFieldName.
            /// </summary>
            public int Id2
            {
                get { return Id; }
            }

            /// <summary>
            /// Sent to the database as the group id. -1 makes the form use the parent node's value,
            /// and 0 keeps the group out of the save on closing.
            /// </summary>
            public int IdDefGrupy { get; set; }

            public int Main { get; set; }

            public bool Dodaj { get; set; }

            public bool Usun { get; set; }

            public bool Edycja { get; set; }
        }
    }
}
