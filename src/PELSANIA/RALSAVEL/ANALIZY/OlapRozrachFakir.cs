/*
 * Lets the user choose which firms and what date range to use, then stores those choices as rows
 * in ANAL_ZAZNACZONE, keyed by the current user's ID. On Load, the grid is bound to a binding
 * source, and a table of firms flagged FAKIR = 1 is filled from the main database with one
 * selection flag per firm. The grid columns are then arranged if any exist. The two radio groups
 * turn the firm list and the time range control on or off. Saving checks the range, deletes the
 * user's earlier rows, inserts a row for each checked firm and, optionally, one date row, then
 * sets the parent form's DialogResult to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;


namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class OlapRozrachFakir : UserControl
    {
        #region Zmienne i DataSource

        /// <summary>
        /// Holds only the Firma table; FirmaBindingSource reaches it through the DataMember
        /// "TableFirma".
        /// </summary>
        private DataSet FirmaMagazyn;
        private DataTable Firma;
        private BindingSource FirmaBindingSource = new BindingSource();

        #endregion

        /// <summary>
        /// The firm list is not loaded here but in the Load handler, after the grid is bound.
        /// </summary>
        public OlapRozrachFakir()
        {
            InitializeComponent();
        }

        #region Ustawienie gridów
        //----------------------------------------
        //Konfiguracja grida z firmami 
        //----------------------------------------
        void ConfGrid()
        {

			gridViewFirma.OptionsView.ShowGroupPanel = false;
            gridViewFirma.OptionsDetail.EnableMasterViewMode = false;

            // Columns are addressed by position, which follows the order they are added in
            // InitDataSourceFirmaMagazyn: 0 is ID_FIRMY (hidden), 1 is NAZWA, 2 is DOSTEP.
            // Reordering those columns breaks this method.
            gridViewFirma.Columns[0].Visible = false;
            gridViewFirma.Columns[1].VisibleIndex = 1;

            // The name column cannot be edited or focused, so the narrow, captionless DOSTEP
            // checkbox shown first is the only editable cell.
            gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;

            gridViewFirma.Columns[2].VisibleIndex = 0;
            gridViewFirma.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewFirma.Columns[2].MinWidth = 10;
            gridViewFirma.Columns[2].Width = 10;

        }
       #endregion

       #region Inicjalizacja listy firm
        /// <summary>
        /// Inicjalizuje listę dostępnych firm
        /// </summary>
        private void InitDataSourceFirmaMagazyn()
        {
            //Dataset
            FirmaMagazyn = new DataSet("FirmaMagazyn");
            //Tabela Firma
            Firma = new DataTable("TableFirma");
            // The columns are defined before the fill so that the adapter writes into them. The
            // query returns 0 for DOSTEP, so firms start unselected.
            Firma.Columns.Add("ID_FIRMY", typeof(int));
            Firma.Columns.Add("NAZWA", typeof(string));
            Firma.Columns.Add("DOSTEP", typeof(bool));
            FirmaMagazyn.Tables.Add(Firma);

            try
            {
                #region Pobranie wszystkich dostępnych firm
                //Linia połaczenia
                SqlConnection polaczenie = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                //Zapytanie
                SqlCommand polecenie = new SqlCommand("select ID_FIRMY, NAZWA, 0 as DOSTEP " +
                                                      "from FIRMA " +
                                                      "where ID_FIRMY <> 0  and FAKIR = 1 " +
                                                      "order by ID_FIRMY", polaczenie);
                polaczenie.Open();
                SqlDataAdapter adapterFirma = new SqlDataAdapter(polecenie);
                // A new connection is opened and closed for each call; the same pattern is
                // repeated in every database method below.
                adapterFirma.Fill(Firma);
                polaczenie.Close();
                adapterFirma.Dispose();

                // The binding source is pointed at the table only after a successful fill, so on a
                // SqlException it stays without a DataSource.
                FirmaBindingSource.DataSource = FirmaMagazyn;
                FirmaBindingSource.DataMember = "TableFirma";
                #endregion
            }
            catch (SqlException ex)
            {
                // The error text is shown to the user and the firm table stays empty.
                MSG.Informacja(ex.Message);
                return;
            }
        }
        #endregion



        private void radioGroupData_EditValueChanged(object sender, EventArgs e)
        {
            // Value 0 ("Pełny zakres") disables the date range control, matching its disabled
            // start state in the designer; values 1 and 2 enable it.
            if (Convert.ToInt16(radioGroupData.EditValue) == 0)
            {
                zakresCzasu1.Enabled = false;
            }
            else
            {
                zakresCzasu1.Enabled = true;
            }
        }

        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            // Value 0 (all firms) disables the whole "Lista firm" group, so the checkboxes cannot
            // be changed.
            if (Convert.ToInt16(radioGroupFirmaMag.EditValue) == 0)
            {
                groupFirmaitem.Enabled = false;
            }
            else
            {
                groupFirmaitem.Enabled = true;
            }
        }

        private void OlapRozrachFakir_Load(object sender, EventArgs e)
        {
            // The grid is bound before the data exists; its columns appear only once the binding
            // source is pointed at the table inside InitDataSourceFirmaMagazyn.
            gridFirma.DataSource = FirmaBindingSource;
            InitDataSourceFirmaMagazyn();

            // If the query failed, the grid has no columns, and ConfGrid would fail on Columns[0],
            // so it is skipped.
            if (gridViewFirma.Columns.Count > 0)
                ConfGrid();
        }

        private void bZamknij_Click(object sender, EventArgs e)
        {
            // Closes the hosting form with Cancel and writes nothing to the database.
            ParentForm.DialogResult = DialogResult.Cancel;
            ParentForm.Close();
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            #region Zapis zaznaczonych danych do bazy analiz
            // The range check runs before anything is deleted, so an invalid range leaves the
            // user's earlier saved rows untouched.
            if (Convert.ToDateTime(zakresCzasu1.RetDataOD) > Convert.ToDateTime(zakresCzasu1.RetDataDO))
            {
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }

            // All of the user's earlier selections are removed first so rows from an earlier save
            // do not build up. A delete error is shown, but saving goes on.
            SkasujZaznaczoneUzytkownika();

            //Firma/magazyn
            if (Convert.ToInt16(radioGroupFirmaMag.EditValue) != 0)
            {
                // Runs only for "Wybrane firmy"; with "all firms", no firm rows are written,
                // whatever is checked in the grid.
                foreach (DataRow row in Firma.Rows)
                {
                    // row[0] is ID_FIRMY and row[2] is DOSTEP. The first failed insert stops the
                    // loop, and firms inserted before it stay in the table.
                    if (!ZapiszDoBazyFirmy(row[0], row[2]))
                        break;
                }
            }

            #region Rodzaj daty
            // A date row is written only when the range control reports a non-zero range type and
            // the radio value matches one of the two Data cases; any other value writes no date
            // row.
            if (zakresCzasu1.RetRodzajZakresu != 0)
            {
                switch (Convert.ToInt16(radioGroupData.EditValue))
                {
                    case (int)Data.DataDok:
                        ZapiszDoBazyDaty(Uzycie.DataDokRozrachFakir);
                        break;
                    case (int)Data.DataPlatnosci:
                        ZapiszDoBazyDaty(Uzycie.DataPlatnosciRozrach);
                        break;
                }
            }
            #endregion

            #endregion

            // OK is set even when a firm insert failed and was reported.
            ParentForm.DialogResult = DialogResult.OK;
        }

        //------------------------------------------------------
        //Zapis słownika Data
        //------------------------------------------------------
        /// <summary>
        /// Zapis zaznaczonej daty w procedurze filtrowania danych w hurtowni
        /// </summary>
        /// <param name="data">Rodzaj daty</param>
        private void ZapiszDoBazyDaty(Uzycie data)
        {
            //Linia połaczenia
            SqlConnection polaczenie = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            //Zapytanie
            string zapytanie = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";
            // Unlike the firm and delete methods, this has no catch, so a SqlException propagates
            // out of bZapisz_Click.
            SqlCommand polecenie = new SqlCommand(zapytanie, polaczenie);
            polecenie.Parameters.Add("id_sesji", System.Data.SqlDbType.Int);
            polecenie.Parameters["id_sesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
            polecenie.Parameters.Add("uzycie", System.Data.SqlDbType.Int);
            polecenie.Parameters["uzycie"].Value = Convert.ToInt16(data);
            // The ID column is not used for date rows, so it is always 0; the range itself goes
            // into DATA_DO and DATA_OD.
            polecenie.Parameters.Add("id", System.Data.SqlDbType.Int);//Tutaj podajemy zawsze 0
            polecenie.Parameters["id"].Value = 0;
            //data do i data od
            polecenie.Parameters.Add("data_do", System.Data.SqlDbType.DateTime);
            polecenie.Parameters["data_do"].Value = zakresCzasu1.RetDataDO;
            polecenie.Parameters.Add("data_od", System.Data.SqlDbType.DateTime);
            polecenie.Parameters["data_od"].Value = zakresCzasu1.RetDataOD;
            polaczenie.Open();
            polecenie.ExecuteNonQuery();//Wykonanie zapytania
            polaczenie.Close();
        }

        //----------------------------------------------
        //Skrypt skasowujący aktualnie zaznaczone pozycje
        //----------------------------------------------
        private void SkasujZaznaczoneUzytkownika()
        {
            try
            {
                #region Usunięcie zaznaczonych danych
                //Linia połaczenia
                SqlConnection polaczenie = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                //Zapytanie
                string zapytanie = @"DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id";
                SqlCommand polecenie = new SqlCommand(zapytanie, polaczenie);
                polecenie.Parameters.Add("id", System.Data.SqlDbType.Int);
                // Deletes every row for this user, whatever its UZYCIE, so firm and date
                // selections are cleared together.
                polecenie.Parameters["id"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;;
                polaczenie.Open();
                polecenie.ExecuteNonQuery(); //Wykonanie zapytania
                polaczenie.Close(); 
                #endregion
            }
            catch (SqlException ex)
            {
                MSG.Informacja(ex.Message);
                return;
            }
        }

        //---------------------------------------
        //Zapis firmy/magazynu do bazy
        //---------------------------------------
        /// <summary>
        /// Zapis firmy do analitycznej bazy danych
        /// </summary>
        /// <param name="_idFirmy">Firma/magazyn ID z bazy głównej</param>
        /// <param name="_dostep">Zmienna checkboc'a dostęp</param>
        private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
        {
            // Unchecked firms return true without touching the database, so the caller's loop
            // continues.
            if (Convert.ToBoolean(_dostep) == true)
            {
                try
                {
                    //Linia połaczenia
                    SqlConnection polaczenie = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                    //Zapytanie
                    SqlCommand polecenie = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) " +
                                                          "VALUES (@IdSesji, @Uzycie, @id)", polaczenie);
                    polecenie.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    polecenie.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                    polecenie.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    // Marks the row as a firm selection; ID then carries the firm's ID from the
                    // main database.
                    polecenie.Parameters["Uzycie"].Value = Uzycie.Firma;
                    polecenie.Parameters.Add("id", System.Data.SqlDbType.Int);
                    polecenie.Parameters["id"].Value = Convert.ToInt32(_idFirmy);
                    polaczenie.Open();
                    polecenie.ExecuteNonQuery(); //Wykonanie zapytania
                    polaczenie.Close();
                    return true;
                }
                catch (SqlException ex)
                {
                    MSG.Informacja(ex.Message);
                    // false tells bZapisz_Click to stop inserting the remaining firms.
                    return false;
                }
            }
            return true;
        }

        public void OlapRozrach_KeyDown(object sender, KeyEventArgs e)
        {            
            // F10 and Escape run the same handlers as the Zapisz and Anuluj buttons, matching the
            // "F10" and "Esc" labels beside them.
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
