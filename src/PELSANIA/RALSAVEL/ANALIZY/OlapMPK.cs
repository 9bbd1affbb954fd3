/*
 * Lets the user choose companies and their fiscal years, a date kind and a date range, and stores
 * the choices in ANAL_ZAZNACZONE under the current user's ID_UZYTKOWNIKA for a later analysis. On
 * load it binds both grids to binding sources, builds a DataSet of two tables linked by ID_FIRMY
 * and fills it from the database. It then formats the grids and deletes this user's earlier rows.
 * Save deletes those rows again, checks the dates, and inserts one row per ticked company or year
 * and one row for the date range. It then sets the parent form's DialogResult.
 */
#region Using

using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using DevExpress.XtraGrid.Views.Base;

#endregion

namespace PELSANIA.RALSAVEL.ANALIZY {
    public partial class OlapMPK : UserControl {
        #region Zmienne

        /// <summary>
        /// Holds TableFirma and TableLataObrot plus the relation FirLata_Rel; it is created anew by
        /// InitDataSourceFirmaMagazyn.
        /// </summary>
        private DataSet FirmaLataObrot;
        private DataTable Firma, LataObrot;
        private BindingSource FirmaBindingSource = new BindingSource();
        private BindingSource LataObrotBindingSource = new BindingSource();
        private List<CheckEdit> checkEditList = new List<CheckEdit>();

        #endregion

        #region ConstructorDestructor

        public OlapMPK() {
            InitializeComponent();
        }

        #endregion

        #region Functions

        #region ConfGrid
        /// <summary>
        /// Columns are addressed by position, so they follow the column order added in
        /// InitDataSourceFirmaMagazyn; adding or reordering table columns changes which column each
        /// line here affects.
        /// </summary>
        private void ConfGrid() {
            #region Firma
            //wyłączenie grupowania po kolumnie
            gridViewFirma.OptionsView.ShowGroupPanel = false;
            // The DataSet has a relation, so the grid could otherwise open each company as a
            // master row with child detail; the years are shown in the second grid instead.
            gridViewFirma.OptionsDetail.EnableMasterViewMode = false;

            // ukrycie kolumn 
            gridViewFirma.Columns[0].Visible = false;

            // formatowanie kolumn
            gridViewFirma.Columns[1].VisibleIndex = 1;
            // Column 1 of TableFirma is NAZWA, shown as plain text that cannot be edited or
            // focused, so only the checkbox column takes input.
            gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;

            // Column 2 of TableFirma is DOSTEP; it is moved to the first visible position as a
            // narrow checkbox column with no caption.
            gridViewFirma.Columns[2].VisibleIndex = 0;
            gridViewFirma.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewFirma.Columns[2].MinWidth = 10;
            gridViewFirma.Columns[2].Width = 10;
            #endregion

            #region Lata obrotowe
            // GridView Options
            gridViewLataObrot.OptionsView.ShowGroupPanel = false;

            // View Column Full Customization //
            // ukrycie kolumn 
            gridViewLataObrot.Columns[0].Visible = false;

            // formatowanie kolumn
            gridViewLataObrot.Columns[1].VisibleIndex = 1;
            gridViewLataObrot.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewLataObrot.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewLataObrot.Columns[1].OptionsColumn.AllowFocus = false;

            gridViewLataObrot.Columns[2].VisibleIndex = 0;
            gridViewLataObrot.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewLataObrot.Columns[2].MinWidth = 10;
            gridViewLataObrot.Columns[2].Width = 10;
            #endregion
        }
        #endregion
        /// <summary>
        /// Builds and fills the tables behind both grids; call it before ConfGrid, which needs the
        /// columns to exist.
        /// </summary>
        private void InitDataSourceFirmaMagazyn(){
            FirmaLataObrot = new DataSet("FirmaLataObrot");

            Firma = new DataTable("TableFirma");
            Firma.Columns.Add("ID_FIRMY", typeof(System.Int32));
            Firma.Columns.Add("NAZWA", typeof(System.String));
            Firma.Columns.Add("DOSTEP", typeof(System.Boolean));

            LataObrot = new DataTable("TableLataObrot");
            LataObrot.Columns.Add("ID_FIRMY", typeof(System.Int32));
            LataObrot.Columns.Add("ID_LATA_OBROT", typeof(System.Int32));
            LataObrot.Columns.Add("NAZWA", typeof(System.String));
            LataObrot.Columns.Add("DOSTEP", typeof(System.Boolean));

            FirmaLataObrot.Tables.Add(Firma);
            FirmaLataObrot.Tables.Add(LataObrot);

            // Adding the relation puts a unique key on Firma.ID_FIRMY and a foreign key on
            // LataObrot.ID_FIRMY, so every year row needs its company already loaded.
            DataRelation relFirmLata = new DataRelation("FirLata_Rel", Firma.Columns[0], LataObrot.Columns[0]);
            FirmaLataObrot.Relations.Add(relFirmLata);

            try {// wczytanie danych do DS
                SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString);

                // DOSTEP comes back as 0 for every row, which the Boolean column stores as false,
                // so all checkboxes start cleared.
                string query = @"select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA where ID_FIRMY <> 0  and FAKIR = 1 order by ID_FIRMY";
                // The subquery repeats the company filter of the first query, so only years of
                // loaded companies are read and the foreign key holds.
                string query2 = @"select ID_FIRMY,ID_LATA_OBROT,ROK_OBROTOWY as NAZWA, 0 as DOSTEP from LATA_OBROTOWE where ID_LATA_OBROT > 0 and ID_FIRMY in (select ID_FIRMY from FIRMA where ID_FIRMY <> 0  and FAKIR = 1) order by ID_FIRMY, ID_LATA_OBROT";

                SqlCommand command = new SqlCommand(query, conn);
                SqlCommand command2 = new SqlCommand(query2, conn);
                conn.Open();

                SqlDataAdapter adapter = new SqlDataAdapter(command);
                SqlDataAdapter adapter2 = new SqlDataAdapter(command2);

                // Companies are filled before years because the foreign key rejects a year row
                // whose parent row is not yet present.
                adapter.Fill(Firma);
                adapter2.Fill(LataObrot);

                conn.Close();
                adapter.Dispose();

                FirmaBindingSource.DataSource = FirmaLataObrot;
                FirmaBindingSource.DataMember = "TableFirma";

                // Chaining on FirmaBindingSource through the relation name makes the year grid
                // list only the years of the company focused in the company grid.
                LataObrotBindingSource.DataSource = FirmaBindingSource;
                LataObrotBindingSource.DataMember = "FirLata_Rel";
            }
            catch (SqlException err){
                MSG.Informacja(err.Message);
            }
        }

        /// <summary>
        /// Value 0 ("Pełny zakres") disables the date range editor; 1 or 2 enable it. Save checks
        /// zakresCzasu1.RetRodzajZakresu, not only this value, before writing a date row.
        /// </summary>
        private void radioGroupData_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt16(radioGroupData.EditValue) == 0)
            {
                zakresCzasu1.Enabled = false;
               
            }
            else
            {
                zakresCzasu1.Enabled = true;
               
            }
        }

        /// <summary>
        /// Value 0 (all companies and years) disables both lists; value 1 enables them for manual
        /// ticking.
        /// </summary>
        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt16(radioGroupFirmaLataObrot.EditValue) == 0)
            {
                groupFirmaitem.Enabled = false;
                groupLataObrotitem.Enabled = false;
            }
            else
            {
                groupFirmaitem.Enabled = true;
                groupLataObrotitem.Enabled = true;
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// The grids are bound first, while the binding sources are still empty; they get their
        /// columns once InitDataSourceFirmaMagazyn sets the DataSource.
        /// </summary>
        private void OlapMPK_Load(object sender, EventArgs e) {
            gridFirma.DataSource = FirmaBindingSource;
            gridLataObrot.DataSource = LataObrotBindingSource;

            InitDataSourceFirmaMagazyn();
            // If the load raised a SqlException, the binding sources stay unset and the grids have
            // no columns, so ConfGrid is skipped; its positional indexing would fail on empty
            // column collections.
            if (gridViewFirma.Columns.Count > 0 && gridViewLataObrot.Columns.Count > 0)
                ConfGrid();
            // Removes rows this user left in ANAL_ZAZNACZONE from a previous run.
            SkasujZaznaczoneUzytkownika();
        }
        
        #region gridViewFirma_CellValueChanging
        /// <summary>
        /// Ticking or clearing a company's DOSTEP copies the value to every row the year grid
        /// currently shows, which are the years of the focused company. For example, ticking a
        /// company with three years sets all three to 1. Convert.ToInt16 turns a Boolean true into
        /// 1.
        /// </summary>
        private void gridViewFirma_CellValueChanging(object sender, CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "DOSTEP") {
                if (Convert.ToInt16(e.Value) == 1) {
                    for (int i = 0; i < gridViewLataObrot.RowCount; i++) {
                        gridViewLataObrot.SetRowCellValue(gridViewLataObrot.GetRowHandle(i), gridViewLataObrot.Columns["DOSTEP"], 1);
                    }
                }
                else {
                    for (int i = 0; i < gridViewLataObrot.RowCount; i++) {
                        gridViewLataObrot.SetRowCellValue(gridViewLataObrot.GetRowHandle(i), gridViewLataObrot.Columns["DOSTEP"], 0);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Ticking a year also ticks the focused company, which is that year's parent through the
        /// relation. Clearing a year leaves the company unchanged.
        /// </summary>
        private void gridViewMagazyny_CellValueChanging(object sender, CellValueChangedEventArgs e) {
            if (e.Column.FieldName == "DOSTEP") {
                if (Convert.ToInt16(e.Value) == 1) {
                    gridViewFirma.SetFocusedRowCellValue(gridViewFirma.Columns["DOSTEP"], 1);

                }
            }
        }

        /// <summary>
        /// Uses the hosting form, so this control must sit on a form.
        /// </summary>
        private void bZamknij_Click(object sender, EventArgs e) {
            ParentForm.DialogResult = DialogResult.Cancel;
            ParentForm.Close();
        }

        /// <summary>
        /// Deletes first so repeated saves do not add duplicate rows; if the date check then fails,
        /// the user's earlier rows are already gone.
        /// </summary>
        private void bZapisz_Click(object sender, EventArgs e) {
            SkasujZaznaczoneUzytkownika();

            if (Convert.ToDateTime(zakresCzasu1.RetDataOD) > Convert.ToDateTime(zakresCzasu1.RetDataDO))
            {
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }

            // In "all" mode no company or year rows are written. Each loop walks every table row,
            // not just the visible ones, and stops at the first failed insert; the year loop runs
            // even if the company loop stopped.
            if (Convert.ToInt16(radioGroupFirmaLataObrot.EditValue) != 0)// nie wszystkie
            {
                foreach (DataRow dr in Firma.Rows)
                {
                    if (!ZapiszDoBazyFirmy(dr[0], dr[2])) break;
                }
                foreach (DataRow dr in LataObrot.Rows)
                {
                    if (!ZapiszDoBazyLataObrot(dr[1], dr[3])) break;
                }
            }
            
            // A date row is written only when the range editor reports a nonzero kind and the date
            // radio is 1 or 2; value 0 writes no date row.
            if (zakresCzasu1.RetRodzajZakresu != 0)
                switch (Convert.ToInt16(radioGroupData.EditValue))
                {
                    case 1: ZapiszDoBazyDaty(Uzycie.DataKsiegowania); break;
                    case 2: ZapiszDoBazyDaty(Uzycie.DataOkresu); break;
                }

            // When the form was shown with ShowDialog, setting DialogResult also ends the dialog.
            ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Writes one row with ID 0 carrying both range dates; it has no catch, so a SqlException
        /// reaches the Save click handler.
        /// </summary>
        private void ZapiszDoBazyDaty(Uzycie uzycie)
        {
            string insertStatement = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString);
            SqlCommand cmdToBase = new SqlCommand(insertStatement, conn);

            cmdToBase.Parameters.Add("id_sesji", SqlDbType.Int);
            cmdToBase.Parameters["id_sesji"].Value = Data.User.ID_UZYTKOWNIKA;
            cmdToBase.Parameters.Add("uzycie", SqlDbType.Int);
            cmdToBase.Parameters["uzycie"].Value = Convert.ToInt16(uzycie);
            cmdToBase.Parameters.Add("id", SqlDbType.Int);
            cmdToBase.Parameters["id"].Value = 0;
            cmdToBase.Parameters.Add("data_do", SqlDbType.DateTime);
            cmdToBase.Parameters["data_do"].Value = zakresCzasu1.RetDataDO;
            cmdToBase.Parameters.Add("data_od", SqlDbType.DateTime);
            cmdToBase.Parameters["data_od"].Value = zakresCzasu1.RetDataOD;

            conn.Open();
            cmdToBase.ExecuteNonQuery();
            conn.Close();
        }
        #endregion

        #region SkasujZaznaczonych
        /// <summary>
        /// Deletes every ANAL_ZAZNACZONE row whose ID_SESJI equals the user's id; a SQL error is
        /// shown to the user and not rethrown.
        /// </summary>
        private void SkasujZaznaczoneUzytkownika() {
            try {
                SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString);
                SqlCommand cmdToBase = new SqlCommand("DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", conn);
                cmdToBase.Parameters.Add("id", SqlDbType.Int);
                cmdToBase.Parameters["id"].Value = Data.User.ID_UZYTKOWNIKA;
                conn.Open();
                cmdToBase.ExecuteNonQuery();
                conn.Close();
            }
            catch (SqlException err) {
                MSG.Informacja(err.Message);
            }
        }

        #endregion

        #region ZapiszDoBazy
        /// <summary>
        /// Inserts a company row only when its DOSTEP is true. Returns true when it inserts or
        /// skips, and false after showing a SQL error, which stops the caller's loop.
        /// </summary>
        private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
        {
            if (Convert.ToBoolean(_dostep)) {
                try {
                    SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString);
                    SqlCommand cmdToBase = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)", conn);
                    cmdToBase.Parameters.Add("IdSesji", SqlDbType.Int);
                    cmdToBase.Parameters["IdSesji"].Value = Data.User.ID_UZYTKOWNIKA;
                    cmdToBase.Parameters.Add("Uzycie", SqlDbType.Int);
                    cmdToBase.Parameters["Uzycie"].Value = Uzycie.Firma;
                    cmdToBase.Parameters.Add("id", SqlDbType.Int);
                    cmdToBase.Parameters["id"].Value = Convert.ToInt32(_idFirmy);
                    conn.Open();
                    cmdToBase.ExecuteNonQuery();
                    conn.Close();
                    return true;
                }
                catch (SqlException err) {
                    MSG.Informacja(err.Message);
                    return false;
                }
            }else
                return true;
        }
        /// <summary>
        /// Same as ZapiszDoBazyFirmy but stores the fiscal-year id with Uzycie.LataObrotowe.
        /// </summary>
        private bool ZapiszDoBazyLataObrot(object _idLataObrot, object _dostep) {
            if (Convert.ToBoolean(_dostep))
            {
                try
                {
                    SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString);
                    SqlCommand cmdToBase = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)", conn);
                    cmdToBase.Parameters.Add("IdSesji", SqlDbType.Int);
                    cmdToBase.Parameters["IdSesji"].Value = Data.User.ID_UZYTKOWNIKA;
                    cmdToBase.Parameters.Add("Uzycie", SqlDbType.Int);
                    cmdToBase.Parameters["Uzycie"].Value = Uzycie.LataObrotowe;
                    cmdToBase.Parameters.Add("id", SqlDbType.Int);
                    cmdToBase.Parameters["id"].Value = Convert.ToInt32(_idLataObrot);
                    conn.Open();
                    cmdToBase.ExecuteNonQuery();
                    conn.Close();
                    return true;
                }
                catch (SqlException err)
                {
                    MSG.Informacja(err.Message);
                    return false;
                }
            }
            else
                return true;
        }

        #endregion

        /// <summary>
        /// F10 and Escape go through PerformClick, so the keys run the same handlers as the Zapisz
        /// and Anuluj buttons.
        /// </summary>
        public void OlapMPK_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                bZapisz.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                bZamknij.PerformClick();
            }

        }   
    }
}
