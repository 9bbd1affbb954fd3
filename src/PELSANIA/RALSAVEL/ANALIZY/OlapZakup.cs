/*
 * Lets the user choose a company/warehouse filter and a date filter, then stores that choice in
 * ANAL_ZAZNACZONE under the current user's ID. On load it builds a two-table DataSet of companies
 * and their warehouses, fills it from the main database and binds the two grids master-detail
 * through a DataRelation, so the warehouse grid lists only the focused company's warehouses. The
 * tick handlers keep company and warehouse ticks in step inside those tables. Saving deletes the
 * user's earlier rows, then inserts one row per ticked company and warehouse and, when a date type
 * applies, one date-range row. F10 and Esc trigger save and cancel.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class OlapZakup : UserControl
    {
        /// <summary>
        /// Created with the control, so Load can bind the grids to these sources before any data
        /// exists; the later DataSource and DataMember assignments reach the grids through them.
        /// </summary>
        private BindingSource FirmaBindingSource = new BindingSource();
        private BindingSource MagazynBindingSource = new BindingSource();
        private DataSet FirmaMagazyn;
        /// <summary>
        /// The grid edits land in these tables through the binding sources, and bZapisz_Click reads
        /// the DOSTEP ticks straight from their rows by column position.
        /// </summary>
        private DataTable Firma;
        private DataTable Magazyn;

        public OlapZakup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Column settings go by position, so they depend on the column order of the bound tables.
        /// For the company grid that puts the DOSTEP tick box first as a narrow captionless column,
        /// keeps NAZWA read-only and hides ID_FIRMY. The warehouse grid gets the same positional
        /// settings.
        /// </summary>
        private void ConfGrid()
        {
            gridViewFirma.OptionsView.ShowGroupPanel = false;
            gridViewFirma.OptionsDetail.EnableMasterViewMode = false;
            gridViewFirma.Columns[0].Visible = false;
            gridViewFirma.Columns[1].VisibleIndex = 1;
            gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;
            gridViewFirma.Columns[2].VisibleIndex = 0;
            gridViewFirma.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewFirma.Columns[2].MinWidth = 10;
            gridViewFirma.Columns[2].Width = 10;

            gridViewMagazyny.OptionsView.ShowGroupPanel = false;
            gridViewMagazyny.Columns[0].Visible = false;
            gridViewMagazyny.Columns[1].VisibleIndex = 1;
            gridViewMagazyny.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewMagazyny.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewMagazyny.Columns[1].OptionsColumn.AllowFocus = false;
            gridViewMagazyny.Columns[2].VisibleIndex = 0;
            gridViewMagazyny.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewMagazyny.Columns[2].MinWidth = 10;
            gridViewMagazyny.Columns[2].Width = 10;
        }       

        /// <summary>
        /// Column order here matters: ConfGrid and bZapisz_Click index these columns by number,
        /// e.g. Magazyn item[1] is ID_MAGAZYNU and item[3] is DOSTEP.
        /// </summary>
        private void InitDataSourceFirmaMagazyn()
        {
            //DataSet
            this.FirmaMagazyn = new DataSet("FirmaMagazyn");

            //Tables
            this.Firma = new DataTable("TableFirma");
            Firma.Columns.Add("ID_FIRMY", typeof(System.Int32));
            Firma.Columns.Add("NAZWA", typeof(System.String));
            Firma.Columns.Add("DOSTEP", typeof(System.Boolean));

            this.Magazyn = new DataTable("TableMagazyn");
            Magazyn.Columns.Add("ID_FIRMY", typeof(System.Int32));
            Magazyn.Columns.Add("ID_MAGAZYNU", typeof(System.Int32));
            Magazyn.Columns.Add("NAZWA", typeof(System.String));
            Magazyn.Columns.Add("DOSTEP", typeof(System.Boolean));

            //Relacja
            this.FirmaMagazyn.Tables.Add(Firma);
            this.FirmaMagazyn.Tables.Add(Magazyn);

            // Relates Firma.ID_FIRMY to Magazyn.ID_FIRMY. The relation's name is the DataMember
            // used for the warehouse binding source, which makes the warehouse grid follow the
            // focused company row.
            DataRelation FirMag_Rel = new DataRelation("FirMag_Rel", this.Firma.Columns[0], this.Magazyn.Columns[0]);
            this.FirmaMagazyn.Relations.Add(FirMag_Rel);

            //przypisanie danych do DataSource

            try
            {
                SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                // Only companies with a nonzero ID and MAG = 1 are listed. The query returns 0 for
                // DOSTEP, which lands in the Boolean column, so every row starts unticked.
                string sqlFirma = "select ID_FIRMY, NAZWA, 0 as DOSTEP " +
                                 "from FIRMA where ID_FIRMY <> 0 " +
                                 "and MAG = 1 order by ID_FIRMY";
                // The inner join repeats the company filter, so every warehouse loaded has its
                // parent company in Firma, which the relation needs.
                string sqlMagazyn = @"select m.ID_FIRMY, m.ID_MAGAZYNU, m.NAZWA, 0 as DOSTEP from MAGAZYN m inner join FIRMA f 
                                    on (m.ID_FIRMY = f.ID_FIRMY and f.ID_FIRMY <> 0 " +
                                    "and f.MAG = 1) order by m.ID_FIRMY , m.ID_MAGAZYNU";
                SqlCommand cmdFirma = new SqlCommand(sqlFirma, connection);
                SqlCommand cmdMagazyn = new SqlCommand(sqlMagazyn, connection);
                connection.Open();
                SqlDataAdapter adapFirma = new SqlDataAdapter(cmdFirma);
                SqlDataAdapter adapMagazyn = new SqlDataAdapter(cmdMagazyn);

                // Companies are filled before warehouses so each child row finds its parent when
                // the relation's constraints are checked.
                adapFirma.Fill(this.Firma);
                adapMagazyn.Fill(this.Magazyn);
                connection.Close();
                adapFirma.Dispose();

                // Data sources are set only after both fills succeed; if a query throws, the
                // bindings stay empty and Load skips ConfGrid because the grids then have no
                // columns.
                this.FirmaBindingSource.DataSource = this.FirmaMagazyn;
                this.FirmaBindingSource.DataMember = "TableFirma";

                this.MagazynBindingSource.DataSource = this.FirmaBindingSource;
                this.MagazynBindingSource.DataMember = "FirMag_Rel";
            }
            catch (SqlException e)
            {
                // Database errors are shown to the user and swallowed, leaving both grids empty.
                MSG.Informacja(e.Message);
            }
        } 
        
   
        /// <summary>
        /// Value 0 ("Pełny zakres") turns the time-range control off; any of the three date types
        /// turns it on.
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
        /// Value 0 means all companies and warehouses, so both lists are disabled; value 1 enables
        /// them for picking.
        /// </summary>
        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            if (Convert.ToInt16(radioGroupFirmaMag.EditValue) == 0)
            {
                this.groupFirmaitem.Enabled = false;
                this.groupMagazynitem.Enabled = false;
            }
            else
            {
                this.groupFirmaitem.Enabled = true;
                this.groupMagazynitem.Enabled = true;
            }
        }

        private void OlapZakup_Load(object sender, EventArgs e)
        {
            // Grids are bound before the data is loaded; they pick up the tables once
            // InitDataSourceFirmaMagazyn points the binding sources at the DataSet.
            gridFirma.DataSource = this.FirmaBindingSource;
            gridMagazyny.DataSource = this.MagazynBindingSource;
            InitDataSourceFirmaMagazyn();
            if (gridViewFirma.Columns.Count > 0 && gridViewMagazyny.Columns.Count > 0)
                ConfGrid();
        }

        /// <summary>
        /// Ticking or unticking a company sets DOSTEP to the same value on every row of the
        /// warehouse view. Through the master-detail binding that view holds just the focused
        /// company's warehouses, so the change applies to that company only.
        /// </summary>
        private void gridViewFirma_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "DOSTEP")
            {
                if (Convert.ToInt16(e.Value) == 1)
                {
                    for (Int32 i = 0; i < gridViewMagazyny.RowCount; i++)
                    {
                        gridViewMagazyny.SetRowCellValue(gridViewMagazyny.GetRowHandle(i), gridViewMagazyny.Columns["DOSTEP"], 1);
                    }
                }
                else
                {
                    for (Int32 i = 0; i < gridViewMagazyny.RowCount; i++)
                    {
                        gridViewMagazyny.SetRowCellValue(gridViewMagazyny.GetRowHandle(i), gridViewMagazyny.Columns["DOSTEP"], 0);
                    }
                }
            }
        }

        /// <summary>
        /// Ticking a warehouse also ticks the focused company, which through the binding is that
        /// warehouse's parent. Unticking a warehouse leaves the company as it is.
        /// </summary>
        private void gridViewMagazyny_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "DOSTEP")
            {
                if (Convert.ToInt16(e.Value) == 1)
                {
                    gridViewFirma.SetFocusedRowCellValue(gridViewFirma.Columns["DOSTEP"], 1);
                }
            }
        }


        private void bZamknij_Click(object sender, EventArgs e)
        {
            this.ParentForm.DialogResult = DialogResult.Cancel;
            this.ParentForm.Close();
        }

        /// <summary>
        /// The date order is checked before anything is written, even when the time-range control
        /// is disabled. Otherwise the order is delete, then company and warehouse rows, then at
        /// most one date row.
        /// </summary>
        private void bZapisz_Click(object sender, EventArgs e)
        {
            if (Convert.ToDateTime(zakresCzasu1.RetDataOD) > Convert.ToDateTime(zakresCzasu1.RetDataDO))
            {
                MSG.Informacja("Data od nie może być większa od daty do." + "\n" + "Proszę poprawić wybrany zakres czasu.");
                return;
            }
            SkasujZaznaczoneUzytkownika();
            // The user's earlier rows are deleted first, so every save rewrites the whole
            // selection for this user. ID_SESJI holds the user ID, not a session.
            // Mode 0 ("all companies / warehouses") writes no company or warehouse rows. An empty
            // selection therefore means no filter.
            if (Convert.ToInt16(radioGroupFirmaMag.EditValue) != 0)
            {                
                // A failed company insert stops the company loop, but the warehouse loop still
                // runs. Unticked rows return true and are skipped.
                foreach (DataRow item in Firma.Rows)
                {
                    if (!ZapiszDoBazyFirmy(item[0], item[2]))
                        break;
                }
                foreach (DataRow item in Magazyn.Rows)
                {
                    if (!ZapiszDoBazyMagazyny(item[1], item[3]))
                        break;
                }               
            }
            // A date row is written only when the time-range control reports a nonzero
            // RetRodzajZakresu and a date type 1 to 3 is chosen. Value 0 has no case here, so no
            // date row is written for it.
            if (zakresCzasu1.RetRodzajZakresu != 0)
            {
                switch (Convert.ToInt16(radioGroupData.EditValue))
                {
                    case 1:
                        ZapiszDoBazyDaty(Uzycie.DataWystawieniaRozrachZakup);
                        break;

                    case 2:
                        ZapiszDoBazyDaty(Uzycie.DataWydania);
                        break;

                    case 3:
                        ZapiszDoBazyDaty(Uzycie.DataOtrzymania);
                        break;

                    default:
                        break;
                }
            }
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Writes one row with ID 0, the chosen date type in UZYCIE and the range bounds taken from
        /// the time-range control. Unlike the other writers, it has no catch block of its own.
        /// </summary>
        private void ZapiszDoBazyDaty(Uzycie data)
        {
            string sql;

            sql = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            SqlCommand cmd = new SqlCommand(sql, connection);

            cmd.Parameters.Add("id_sesji", System.Data.SqlDbType.Int);
            cmd.Parameters["id_sesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

            cmd.Parameters.Add("uzycie", System.Data.SqlDbType.Int);
            cmd.Parameters["uzycie"].Value = Convert.ToInt16(data);

            cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
            cmd.Parameters["id"].Value = 0;

            cmd.Parameters.Add("data_do", System.Data.SqlDbType.DateTime);
            cmd.Parameters["data_do"].Value = zakresCzasu1.RetDataDO;

            cmd.Parameters.Add("data_od", System.Data.SqlDbType.DateTime);
            cmd.Parameters["data_od"].Value = zakresCzasu1.RetDataOD;
            
            connection.Open();
            cmd.ExecuteNonQuery();
            connection.Close();           
        }

        /// <summary>
        /// Removes every row for the current user, whatever its UZYCIE. Errors are shown and
        /// swallowed, so bZapisz_Click goes on inserting after a failed delete.
        /// </summary>
        private void SkasujZaznaczoneUzytkownika()
        {
            try
            {
                SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                var sql = "DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id";

                SqlCommand cmd = new SqlCommand(sql, connection);
                cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
                cmd.Parameters["id"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

                connection.Open();
                cmd.ExecuteNonQuery();
                connection.Close();
            }
            catch (SqlException s)
            {
                MSG.Informacja(s.Message);
            }
        }

        /// <summary>
        /// Inserts only when the row's DOSTEP is true. It returns false only when the insert throws
        /// an SqlException, which is what makes the caller's loop stop.
        /// </summary>
        private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
        {
            if (Convert.ToBoolean(_dostep) == true)
            {
                try
                {
                    SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                    string sql = "INSERT INTO ANAL_ZAZNACZONE " +
                                 "(ID_SESJI, UZYCIE, ID) VALUES " +
                                 "(@IdSesji, @Uzycie, @id)";

                    SqlCommand cmd = new SqlCommand(sql, connection);
                    cmd.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    cmd.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

                    cmd.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    cmd.Parameters["Uzycie"].Value = Uzycie.Firma;

                    cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
                    cmd.Parameters["id"].Value = Convert.ToInt32(_idFirmy);

                    connection.Open();
                    cmd.ExecuteNonQuery();
                    connection.Close();

                    return true;
                }
                catch (SqlException e)
                {
                    MSG.Informacja(e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Same pattern as ZapiszDoBazyFirmy, but the ID column holds the warehouse ID and UZYCIE
        /// is Uzycie.Magazyn.
        /// </summary>
        private bool ZapiszDoBazyMagazyny(object _idMagazynu, object _dostep)
        {
            if (Convert.ToBoolean(_dostep) == true)
            {
                try
                {
                    SqlConnection connection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                    string sql = "INSERT INTO ANAL_ZAZNACZONE " +
                                 "(ID_SESJI, UZYCIE, ID) VALUES " +
                                 "(@IdSesji, @Uzycie, @id)";

                    SqlCommand cmd = new SqlCommand(sql, connection);
                    cmd.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    cmd.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

                    cmd.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    cmd.Parameters["Uzycie"].Value = Uzycie.Magazyn;

                    cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
                    cmd.Parameters["id"].Value = Convert.ToInt32(_idMagazynu);

                    connection.Open();
                    cmd.ExecuteNonQuery();
                    connection.Close();

                    return true;
                }
                catch (SqlException e)
                {
                    MSG.Informacja(e.Message);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// F10 and Esc stand in for the save and cancel buttons, matching the "F10" and "Esc"
        /// labels their layout items show above them.
        /// </summary>
        public void OlapSprzedaz_KeyDown(object sender, KeyEventArgs e)
        {
            //przechwycenie F10
            if (e.KeyCode == Keys.F10)
            {
                this.bZapisz.PerformClick();
            }
            //przechwycenie ESC
            if (e.KeyCode == Keys.Escape)
            {
                this.bZamknij.PerformClick();
            }
        }

    }
}
