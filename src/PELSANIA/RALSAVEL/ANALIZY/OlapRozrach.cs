/*
 * Lets the user choose which companies and what date range an analysis should use, and saves those
 * choices as rows in ANAL_ZAZNACZONE keyed by the current user's ID. On load it builds an
 * in-memory company table from FIRMA, adds a DOSTEP selection flag that starts at 0, and binds it
 * to the grid. The two radio groups enable or disable the company list and the time-range control.
 * Saving checks the range, deletes the user's earlier rows, then inserts one row per ticked
 * company and, if a date kind and range are chosen, one date row.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class OlapRozrach : UserControl
    {
        /// <summary>
        /// Holds the single TableFirma table; the binding source finds it by that table name.
        /// </summary>
        private DataSet FirmaMagazyn;
        private DataTable Firma;
        /// <summary>
        /// Assigned to the grid in Load before its DataSource is set, so the grid gets its columns
        /// only after InitDataSourceFirmaMagazyn succeeds.
        /// </summary>
        private BindingSource FirmaBindingSource = new BindingSource();

        public OlapRozrach()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Depends on the column order set in InitDataSourceFirmaMagazyn: 0 is ID_FIRMY (hidden), 1
        /// is NAZWA (read-only, shown second), 2 is DOSTEP (shown first, narrow, no caption).
        /// Reordering the table columns breaks this method.
        /// </summary>
        private void ConfGrid()
        {
            this.gridViewFirma.OptionsView.ShowGroupPanel = false;
            this.gridViewFirma.OptionsDetail.EnableMasterViewMode = false;

            this.gridViewFirma.Columns[0].Visible = false;

            this.gridViewFirma.Columns[1].VisibleIndex = 1;
            this.gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            this.gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            this.gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;

            this.gridViewFirma.Columns[2].VisibleIndex = 0;
            this.gridViewFirma.Columns[2].OptionsColumn.ShowCaption = false;
            this.gridViewFirma.Columns[2].MinWidth = 10;
            this.gridViewFirma.Columns[2].Width = 10;

        }

        private void InitDataSourceFirmaMagazyn()
        {
            this.FirmaMagazyn = new DataSet("FirmaMagazyn");

            //tabela dla Firmy
            this.Firma = new System.Data.DataTable("TableFirma");

            this.Firma.Columns.Add("ID_FIRMY", typeof(int));
            this.Firma.Columns.Add("NAZWA", typeof(string));
            this.Firma.Columns.Add("DOSTEP", typeof(bool));

            this.FirmaMagazyn.Tables.Add(this.Firma);

            // Loads companies whose ID_FIRMY is not 0 and whose MAG is 1, ordered by ID. If a
            // SqlException occurs, its message is shown and the binding source keeps no data
            // source, so the grid stays without columns.
            try
            {
                SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                SqlCommand cmd = new SqlCommand("select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA where ID_FIRMY <> 0 "
                                                + " and MAG = 1 order by ID_FIRMY", conn);

                conn.Open();

                SqlDataAdapter da = new SqlDataAdapter(cmd);
                da.Fill(this.Firma);

                conn.Close();
                da.Dispose();

                this.FirmaBindingSource.DataSource = this.FirmaMagazyn;
                this.FirmaBindingSource.DataMember = "TableFirma";
            }
            catch (SqlException e)
            {
                MSG.Informacja(e.Message);
            }
        }

        /// <summary>
        /// Option 0 (full range) disables the time-range control; options 1 and 2 enable it.
        /// </summary>
        private void radioGroupData_EditValueChanged(object sender, EventArgs e)
        {
            switch (Convert.ToInt16(this.radioGroupData.EditValue))
            {
                case 0:
                    this.zakresCzasu1.Enabled = false;
                    break;
                default:
                    this.zakresCzasu1.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Option 0 (all companies) disables the company list; option 1 enables it for ticking.
        /// </summary>
        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            switch (Convert.ToInt16(this.radioGroupFirmaMag.EditValue))
            {
                case 0:
                    this.groupFirmaitem.Enabled = false;
                    break;
                default:
                    this.groupFirmaitem.Enabled = true;
                    break;
            }
        }

        private void OlapRozrach_Load(object sender, EventArgs e)
        {
            gridFirma.DataSource = FirmaBindingSource;

            InitDataSourceFirmaMagazyn();
            // Guards ConfGrid, which indexes columns 0 to 2, against a grid left empty after a
            // failed load.
            if (this.gridViewFirma.Columns.Count > 0)
                ConfGrid();
        }

        /// <summary>
        /// Closes the host form with Cancel and writes nothing to the database.
        /// </summary>
        private void bZamknij_Click(object sender, EventArgs e)
        {
            ParentForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            ParentForm.Close();
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            // Both range ends go through Convert.ToDateTime before comparing. If the start is
            // after the end, the user is told and nothing is deleted or saved.
            if (Convert.ToDateTime(this.zakresCzasu1.RetDataOD) > Convert.ToDateTime(this.zakresCzasu1.RetDataDO))
            {
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }
            else
            {
                // Deleting first makes each save replace the user's earlier selections instead of
                // adding to them.
                SkasujZaznaczoneUzytkownika();

                //zapis firm
                switch (Convert.ToInt16(this.radioGroupFirmaMag.EditValue))
                {
                    //wszystkie firmy
                    case 0:
                        break;
                    //wybrane
                    default:
                        // Every row is passed on, but only ticked rows are inserted. The loop
                        // stops at the first failed insert, and rows already inserted stay in
                        // place.
                        foreach (DataRow dr in Firma.Rows)
                        {
                            if (!ZapiszDoBazyFirmy(dr[0], dr[2]))
                                break;
                        }
                        break;
                }

                //zapis dat
                switch(zakresCzasu1.RetRodzajZakresu)
                {
                    //bez daty
                    case 0:
                        break;
                    // Any range kind other than 0 leads here, but a date row is written only for
                    // date kind 1 or 2. With date kind 0, no date row is saved even if a range
                    // kind is set.
                    default:
                        switch (Convert.ToInt16(this.radioGroupData.EditValue))
                        {
                            //Data wystawienia
                            case 1:
                                ZapiszDoBazyDaty(Uzycie.DataWystawieniaRozrachZakup);
                                break;
                            //Data płatności
                            case 2:
                                ZapiszDoBazyDaty(Uzycie.DataPlatnosciRozrach);
                                break;
                        }
                        break;
                }

                // Unlike cancel, this sets the result to OK but does not call Close.
                ParentForm.DialogResult = System.Windows.Forms.DialogResult.OK;

                return;
            }

        }

        /// <summary>
        /// Writes one row with ID 0 that carries the chosen range and the given usage code,
        /// converted to a short. There is no try/catch here, so a SqlException propagates out of
        /// the save click.
        /// </summary>
        private void ZapiszDoBazyDaty(Uzycie data)
        {
            string polecenie = "insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)\r\n" +
                              "                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

            SqlCommand cmd = new SqlCommand(polecenie, conn);
            cmd.Parameters.Add("id_sesji", SqlDbType.Int);
            cmd.Parameters["id_sesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
            cmd.Parameters.Add("uzycie", SqlDbType.Int);
            cmd.Parameters["uzycie"].Value = Convert.ToInt16(data);
            cmd.Parameters.Add("id", SqlDbType.Int);
            cmd.Parameters["id"].Value = 0;
            cmd.Parameters.Add("data_do", SqlDbType.DateTime);
            cmd.Parameters["data_do"].Value = this.zakresCzasu1.RetDataDO;
            cmd.Parameters.Add("data_od", SqlDbType.DateTime);
            cmd.Parameters["data_od"].Value = this.zakresCzasu1.RetDataOD;

            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Removes every ANAL_ZAZNACZONE row whose ID_SESJI equals the user's ID. If this fails,
        /// the message is shown and the save continues with the inserts.
        /// </summary>
        private void SkasujZaznaczoneUzytkownika()
        {
            try
            {
                SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                SqlCommand cmd = new SqlCommand("DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", conn);
                cmd.Parameters.Add("id", SqlDbType.Int);
                cmd.Parameters["id"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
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
        /// Returns true both when the row is unticked (nothing is written) and when the insert
        /// succeeds. It returns false only on a SqlException, which is the caller's signal to stop
        /// the loop.
        /// </summary>
        private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
        {
            if (Convert.ToBoolean(_dostep))
            {
                try
                {
                    SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                    SqlCommand cmd = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE " +
                                                        "(ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, " +
                                                        "@id)", conn);
                    cmd.Parameters.Add("IdSesji", SqlDbType.Int);
                    cmd.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                    cmd.Parameters.Add("Uzycie", SqlDbType.Int);
                    cmd.Parameters["Uzycie"].Value = Uzycie.Firma;
                    cmd.Parameters.Add("id", SqlDbType.Int);
                    cmd.Parameters["id"].Value = Convert.ToInt32(_idFirmy);
                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();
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
        /// F10 and Escape are routed through PerformClick, so the keys follow the same validation
        /// and closing path as the buttons.
        /// </summary>
        public void OlapRozrach_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
            {
                this.bZapisz.PerformClick();
            }
            if (e.KeyCode == Keys.Escape)
            {
                this.bZamknij.PerformClick();
            }
        }
    }
}
