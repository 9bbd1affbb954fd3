/*
 * Lets the user choose filters for an analysis (companies and fiscal years, account groups 0–9,
 * account types and a date range) and stores them as rows in ANAL_ZAZNACZONE, keyed by the current
 * user's ID. On Load, the grids are bound to two binding sources. InitDataSourceFirmaMagazyn then
 * fills two related tables from FIRMA and LATA_OBROTOWE, ConfGrid arranges the grid columns, and
 * the user's earlier rows are deleted. The two radio groups enable or disable the company and year
 * lists and the time-range control. Saving deletes the user's rows again, checks the date range,
 * inserts one row per ticked item plus an optional date row, and sets DialogResult.OK on the
 * hosting form.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using System.Data.SqlClient;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using System.Data;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class OlapZapisKont : UserControl
    {
        /// <summary>
        /// Holds Firma and LataObrot, linked by the FirLata_Rel relation; it is created in
        /// InitDataSourceFirmaMagazyn and is the root source of FirmaBindingSource.
        /// </summary>
        private DataSet FirmaLataObrot;
        /// <summary>
        /// Company rows with ID_FIRMY, NAZWA and DOSTEP; bZapisz_Click reads them by position, so
        /// the column order set in InitDataSourceFirmaMagazyn must stay as it is.
        /// </summary>
        private DataTable Firma;
        /// <summary>
        /// Fiscal-year rows with ID_FIRMY, ID_LATA_OBROT, NAZWA and DOSTEP; bZapisz_Click reads
        /// index 1 as the ID and index 3 as the tick.
        /// </summary>
        private DataTable LataObrot;

        /// <summary>
        /// Bound to gridFirma in Load before it has any data; InitDataSourceFirmaMagazyn later
        /// points it at TableFirma.
        /// </summary>
        BindingSource FirmaBindingSource = new BindingSource();
        /// <summary>
        /// Chained to FirmaBindingSource through the relation, so gridLataObrot shows only the
        /// years of the company at the current position.
        /// </summary>
        BindingSource LataObrotBindingSource = new BindingSource();

        public OlapZapisKont()
        {
            // Only builds the controls; no data is read until the Load event.
            InitializeComponent();
        }

        /// <summary>
        /// Konfiguracja gridów
        /// </summary>
        private void ConfGrid()
        {
            //GRID FIRM
            gridViewFirma.OptionsView.ShowGroupPanel = false;
            //ukrycie tabeli lat obrotowych
            gridViewFirma.OptionsDetail.EnableMasterViewMode = false;
            //ID_FIRMA
            gridViewFirma.Columns[0].Visible = false;
            //NAZWA
            gridViewFirma.Columns[1].VisibleIndex = 1;
            // Column 1 of the company view is display-only (read-only, not editable, not
            // focusable), so the tick column is the only one the user can change.
            gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;
            //DOSTEP
            gridViewFirma.Columns[2].VisibleIndex = 0;
            // Column 2 is moved to the first visible position as a narrow column without a
            // caption.
            gridViewFirma.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewFirma.Columns[2].MinWidth = 10;
            gridViewFirma.Columns[2].Width = 10;


            //GRID LAT OBROTOWYCH
            gridViewLataObrot.OptionsView.ShowGroupPanel = false;
            //ID_FIRMA
            gridViewLataObrot.Columns[0].Visible = false;
            //ID_LATA_OBROT
            gridViewLataObrot.Columns[1].VisibleIndex = 1;
            // Applies the same locking as for the company name, here to column 1 of the years
            // view.
            gridViewLataObrot.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewLataObrot.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewLataObrot.Columns[1].OptionsColumn.AllowFocus = false;
            //NAZWA
            gridViewLataObrot.Columns[2].VisibleIndex = 0;
            // Column 2 of the years view is moved first and narrowed the same way; column 3 keeps
            // its default settings.
            gridViewLataObrot.Columns[2].OptionsColumn.ShowCaption = false;
            gridViewLataObrot.Columns[2].MinWidth = 10;
            gridViewLataObrot.Columns[2].Width = 10;
        }

        /// <summary>
        /// Tworzenie Dataset'u
        /// </summary>
        private void InitDataSourceFirmaMagazyn()
        {
            //tworzenie datasetu
            FirmaLataObrot = new System.Data.DataSet("FirmaLataObrot");
            //tworzenie tabeli firm
            Firma = new System.Data.DataTable("TableFirma");
            // ConfGrid and bZapisz_Click use the order ID_FIRMY, NAZWA, DOSTEP by index.
            Firma.Columns.Add("ID_FIRMY", typeof(int));
            Firma.Columns.Add("NAZWA", typeof(string));
            Firma.Columns.Add("DOSTEP", typeof(bool));
            //tworzenie tabeli lat obrotowych
            LataObrot = new System.Data.DataTable("TableLataObrot");
            // ID_FIRMY must come first, because the relation below links Firma.Columns[0] to
            // LataObrot.Columns[0].
            LataObrot.Columns.Add("ID_FIRMY", typeof(int));
            LataObrot.Columns.Add("ID_LATA_OBROT", typeof(int));
            LataObrot.Columns.Add("NAZWA", typeof(string));
            LataObrot.Columns.Add("DOSTEP", typeof(bool));
            //dodanie tabel do dataset'u
            FirmaLataObrot.Tables.Add(Firma);
            // Both tables must be in the same DataSet before a relation between them can be added.
            FirmaLataObrot.Tables.Add(LataObrot);
            //relacja tabel firm i lat obrotowych
            DataRelation FirLata_Rel = new DataRelation("FirLata_Rel",
                                        Firma.Columns[0], LataObrot.Columns[0]); 
            // Adding the relation also makes ID_FIRMY unique in Firma and requires every year row
            // to have its company there. The two queries below apply the same company filters, so
            // every fetched year has a parent.
            FirmaLataObrot.Relations.Add(FirLata_Rel);
            //wyciagniecie firm obecnego uzytkownika
            try
            {
                // Uses the connection string of the main database, taken from the application's
                // shared launch data.
                SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
                //sql dla tabeli firm
                string FirmaSql = "select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA " +
                                  "where ID_FIRMY <> 0 " +
                                  " and FAKIR = 1 " +
                                  "order by ID_FIRMY";
                //sql dla tabeli lat obrotowych
                string LataObrotSql = "select l.ID_FIRMY,l.ID_LATA_OBROT,l.ROK_OBROTOWY as NAZWA, 0 as DOSTEP " +
                                      "from LATA_OBROTOWE l" +
                                      "\tinner join FIRMA f on l.ID_FIRMY = f.ID_FIRMY and f.FAKIR = 1 and f.ID_FIRMY <> 0 " +
                                      "where l.ID_LATA_OBROT > 0 " +
                                      "order by ID_FIRMY, ID_LATA_OBROT";
                // Both commands share one connection, which is opened once for the two fills.
                SqlCommand FirmaCommand = new SqlCommand(FirmaSql, thisConnection);
                SqlCommand LataObrotCommand = new SqlCommand(LataObrotSql, thisConnection);
                thisConnection.Open();
                SqlDataAdapter FirmaDataAdapter = new SqlDataAdapter(FirmaCommand);
                SqlDataAdapter LataObrotDataAdapter = new SqlDataAdapter(LataObrotCommand);
                // Firma is filled before LataObrot so that parent rows exist when the child rows
                // load. Every row starts with DOSTEP taken from the literal 0, meaning unticked.
                FirmaDataAdapter.Fill(Firma);
                LataObrotDataAdapter.Fill(LataObrot);
                // Fill does not close a connection that was already open, so it is closed
                // explicitly here.
                thisConnection.Close();
                FirmaDataAdapter.Dispose();

                //przypisanie relacji tabel datasetu
                FirmaBindingSource.DataSource = FirmaLataObrot;
                // The DataMember values are the table name and relation name given above; renaming
                // either of them breaks the binding.
                FirmaBindingSource.DataMember = "TableFirma";
                LataObrotBindingSource.DataSource = FirmaBindingSource;
                // A BindingSource whose source is another BindingSource and whose DataMember is a
                // relation name gives a master-detail view: moving to another company refreshes
                // the list of years.
                LataObrotBindingSource.DataMember = "FirLata_Rel";
            }
            catch (SqlException er) { MSG.Informacja(er.Message); }
        }

        /// <summary>
        /// Zmienia aktywność rodzaju daty
        /// </summary>
        private void radioGroupData_EditValueChanged(object sender, EventArgs e)
        {
            // Value 0 is "Pełny zakres" and disables the time-range control; values 1 and 2 enable
            // it. The designer starts the control disabled to match the initial value 0.
            if (Convert.ToInt16(radioGroupData.EditValue) == 0)
                zakresCzasu1.Enabled = false;
            else
                zakresCzasu1.Enabled = true;
        }

        /// <summary>
        /// Zmienia aktywność firm oraz lat obrotowych
        /// </summary>
        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            // Value 0 means all companies and years: both list groups are disabled, and
            // bZapisz_Click then writes no company or year rows.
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

        /// <summary>
        /// Inicjalyzacja atrybutów oraz połączenie tabel firm z tabelami lat obrotowych
        /// </summary>
        private void OlapZapisKont_Load(object sender, EventArgs e)
        {
            // The grids get their binding sources first. The sources receive data only in the next
            // call, and the grids pick it up through the binding.
            gridFirma.DataSource = FirmaBindingSource;
            gridLataObrot.DataSource = LataObrotBindingSource;
            InitDataSourceFirmaMagazyn();
            // ConfGrid addresses columns by index, so it runs only when both views have columns.
            // If the database read failed, the binding sources never got a data source and the
            // views have no columns.
            if (gridViewFirma.Columns.Count > 0 && gridViewLataObrot.Columns.Count > 0)
                ConfGrid();
            // Removes the user's earlier rows from ANAL_ZAZNACZONE as soon as the control opens.
            SkasujZaznaczoneUzytkownika();
        }

        /// <summary>
        /// Zmiany wartości komórki kolumny dostęp w tablicy firm
        /// </summary>
        private void gridViewFirma_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Ticking or unticking a company copies that state to every row currently in the years
            // view. Through the relation, these rows are that company's years: 1 is written when
            // ticked and 0 when unticked.
            if (e.Column.FieldName == "DOSTEP")
            {
                // e.Value is the new tick state; Convert.ToInt16 turns true into 1 and false into
                // 0.
                if (Convert.ToInt16(e.Value) == 1)
                    for (int i = 0; i < gridViewLataObrot.RowCount; i++)
                        gridViewLataObrot.SetRowCellValue(gridViewLataObrot.GetRowHandle(i), gridViewLataObrot.Columns["DOSTEP"], 1);
                else
                    for (int i = 0; i < gridViewLataObrot.RowCount; i++)
                        gridViewLataObrot.SetRowCellValue(gridViewLataObrot.GetRowHandle(i), gridViewLataObrot.Columns["DOSTEP"], 0);
            }
        }

        /// <summary>
        /// zmiana wartości komórki kolumny dostęp w tabeli lat obrotowych
        /// </summary>
        private void gridViewMagazyny_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "DOSTEP")
            {
                // Ticking a year also ticks the focused company, which is that year's parent
                // because the years view shows only that company's children. Unticking a year
                // leaves the company as it is.
                if (Convert.ToInt16(e.Value) == 1)
                    gridViewFirma.SetFocusedRowCellValue(gridViewFirma.Columns["DOSTEP"], 1);
            }
        }

        /// <summary>
        /// zamknięcie okna
        /// </summary>
        private void bZamknij_Click(object sender, EventArgs e)
        {
            // Closes the hosting form with Cancel and writes nothing, so rows deleted in Load are
            // not restored.
            ParentForm.DialogResult = DialogResult.Cancel;
            ParentForm.Close();
        }

        /// <summary>
        /// Zapis do bazy
        /// </summary>
        private void bZapisz_Click(object sender, EventArgs e)
        {
            //usuniecie wszystkich zaznaczonych pozycji związanych z uzytkownikiem
            SkasujZaznaczoneUzytkownika();

            //sprawdzenie daty od z datą do - czy od jest większa od do - jeśli jest to kontynuacja zapisywania w dalszym ciągu jest niemożliwa dopóki daty nie zostaną poprawione
            if (Convert.ToDateTime(zakresCzasu1.RetDataOD) > Convert.ToDateTime(zakresCzasu1.RetDataDO))
            {
                // Returns before any insert. Because the delete already ran, the user has no
                // stored rows while this message shows. The check runs even when "Pełny zakres" is
                // selected.
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }

            //sprawdzenie czy zostały zaznaczone wszystkie firmy i lata obrotowe
            if (Convert.ToInt16(radioGroupFirmaLataObrot.EditValue) != 0)
            {
                // Runs only for the "Wybrane" option and goes through every company row in the
                // table, not only the visible ones. Unticked rows return true, so the loop stops
                // only on a database error.
                foreach (System.Data.DataRow row in Firma.Rows)
                {
                    if (!ZapiszDoBazyFirmy(row[0], row[2]))
                        break;
                }

                // Years are saved separately from companies, so a ticked year is stored even if
                // its company row is unticked. The loop stops at the first failed insert.
                foreach (System.Data.DataRow row in LataObrot.Rows)
                {
                    if (!ZapiszDoBazyLataObrot(row[1], row[3]))
                        break;
                }
            }

            //dodania zespołów do kont
            foreach (var setting in groupZespolyKontitem.Items)
            {
                // Goes through the layout items of the "Zespoły kont" group and maps each ticked
                // CheckEdit to a group number by the control's Name. If a check box is renamed in
                // the designer, its case silently stops matching.
                if (setting is DevExpress.XtraLayout.LayoutControlItem)
                {
                    if (((DevExpress.XtraLayout.LayoutControlItem)setting).Control is DevExpress.XtraEditors.CheckEdit && (((DevExpress.XtraLayout.LayoutControlItem)setting).Control as DevExpress.XtraEditors.CheckEdit).Checked)
                    {
                        switch (((DevExpress.XtraLayout.LayoutControlItem)setting).Control.Name)
                        {
                            // For example, with check3 and check7 ticked, two rows are inserted,
                            // with ID 3 and ID 7. The return value is ignored, so a failed insert
                            // shows its message and the loop continues.
                            case "check0":
                                ZapiszDoBazyZespolyKont(0);
                                break;
                            case "check1":
                                ZapiszDoBazyZespolyKont(1);
                                break;
                            case "check2":
                                ZapiszDoBazyZespolyKont(2);
                                break;
                            case "check3":
                                ZapiszDoBazyZespolyKont(3);
                                break;
                            case "check4":
                                ZapiszDoBazyZespolyKont(4);
                                break;
                            case "check5":
                                ZapiszDoBazyZespolyKont(5);
                                break;
                            case "check6":
                                ZapiszDoBazyZespolyKont(6);
                                break;
                            case "check7":
                                ZapiszDoBazyZespolyKont(7);
                                break;
                            case "check8":
                                ZapiszDoBazyZespolyKont(8);
                                break;
                            case "check9":
                                ZapiszDoBazyZespolyKont(9);
                                break;
                        }
                    }
                }
            }

            //dodania typów do kont
            foreach (var setting in groupTypKontitem.Items)
            {
                // Uses the same mapping for account types, but each ticked box stores a short code
                // in OPIS instead of a number in ID.
                if (setting is DevExpress.XtraLayout.LayoutControlItem)
                {
                    if (((DevExpress.XtraLayout.LayoutControlItem)setting).Control is DevExpress.XtraEditors.CheckEdit && (((DevExpress.XtraLayout.LayoutControlItem)setting).Control as DevExpress.XtraEditors.CheckEdit).Checked)
                    {
                        switch (((DevExpress.XtraLayout.LayoutControlItem)setting).Control.Name)
                        {
                            // The seven codes written are B, W, P, R, Wal, D and M; anything that
                            // reads ANAL_ZAZNACZONE has to use the same strings.
                            case "checkBilansowe":
                                ZapiszDoBazyTypKonta("B");
                                break;
                            case "checkWynikowe":
                                ZapiszDoBazyTypKonta("W");
                                break;
                            case "checkPozabilansowe":
                                ZapiszDoBazyTypKonta("P");
                                break;
                            case "checkRozrachunkowe":
                                ZapiszDoBazyTypKonta("R");
                                break;
                            case "checkWalutowe":
                                ZapiszDoBazyTypKonta("Wal");
                                break;
                            case "checkDwusaldowe":
                                ZapiszDoBazyTypKonta("D");
                                break;
                            case "checkMPK":
                                ZapiszDoBazyTypKonta("M");
                                break;
                        }
                    }
                }
            }

            //zapisanie daty do bazy
            if (zakresCzasu1.RetRodzajZakresu != 0)

                switch (Convert.ToInt16(radioGroupData.EditValue))
                {
                    // A date row is written only when the time control's range kind is nonzero and
                    // the date kind is 1 or 2; for date kind 0 nothing is stored. The Uzycie value
                    // records which date the range applies to.
                    case 1:
                        ZapiszDoBazyDaty(Uzycie.DataKsiegowania);
                        break;
                    case 2:
                        ZapiszDoBazyDaty(Uzycie.DataOkresu);
                        break;
                }


            // The form is not closed here; for a form shown with ShowDialog, setting DialogResult
            // is what ends the dialog.
            ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Zapis dat do bazy
        /// </summary>
        /// <param name="data">Zapisywana data</param>
        private void ZapiszDoBazyDaty(Uzycie data)
        {
            SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

            // The date row always has ID 0; the range itself goes into DATA_OD and DATA_DO.
            string sql = "insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)\r\n                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            SqlCommand thisCommand = new SqlCommand(sql, thisConnection);
            thisCommand.Parameters.Add("id_sesji", SqlDbType.Int);
            // ID_SESJI receives the current user's ID, as in every insert and in the delete in
            // this class, and that value is what groups the rows per user.
            thisCommand.Parameters["id_sesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
            thisCommand.Parameters.Add("uzycie", SqlDbType.Int);
            // The enum value is stored as its integer.
            thisCommand.Parameters["uzycie"].Value = Convert.ToInt16(data);
            thisCommand.Parameters.Add("id", SqlDbType.Int);
            thisCommand.Parameters["id"].Value = 0;
            thisCommand.Parameters.Add("data_do", SqlDbType.DateTime);
            thisCommand.Parameters["data_do"].Value = zakresCzasu1.RetDataDO;
            thisCommand.Parameters.Add("data_od", SqlDbType.DateTime);
            thisCommand.Parameters["data_od"].Value = zakresCzasu1.RetDataOD;
            // This method has no try/catch, so a SqlException here propagates out of bZapisz_Click
            // and DialogResult is not set.
            thisConnection.Open();
            thisCommand.ExecuteNonQuery();
            thisConnection.Close();
        }

        /// <summary>
        /// Zapis Typu konta do bazy
        /// </summary>
        private bool ZapiszDoBazyTypKonta(object _opis)
        {
            // Returns true after one insert, and false after showing the SQL error message.
            try
            {
                SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

                SqlCommand thisCommand = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, OPIS) " +
                                                        "VALUES (@IdSesji, @Uzycie, @opis)", thisConnection);
                thisCommand.Parameters.Add("IdSesji", SqlDbType.Int);
                thisCommand.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                thisCommand.Parameters.Add("Uzycie", SqlDbType.Int);
                thisCommand.Parameters["Uzycie"].Value = Uzycie.TypKonta;
                thisCommand.Parameters.Add("opis", SqlDbType.VarChar);
                thisCommand.Parameters["opis"].Value = Convert.ToString(_opis);

                thisConnection.Open();
                thisCommand.ExecuteNonQuery();
                thisConnection.Close();

                return true;
            }
            catch (SqlException e) { MSG.Informacja(e.Message); return false; }
        }

        /// <summary>
        /// kasowanie wszystkich wpisów związanych z uzytkownikiem
        /// </summary>
        private void SkasujZaznaczoneUzytkownika()
        {
            // Deletes every ANAL_ZAZNACZONE row with the user's ID, whatever its UZYCIE. It is
            // called from Load and at the start of each save, so new inserts never add to an old
            // selection.
            try
            {
                SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

                SqlCommand thisCommand = new SqlCommand("DELETE ANAL_ZAZNACZONE " +
                                                        "WHERE ID_SESJI = @id", thisConnection);
                thisCommand.Parameters.Add("id", SqlDbType.Int);
                thisCommand.Parameters["id"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

                thisConnection.Open();
                thisCommand.ExecuteNonQuery();
                thisConnection.Close();
            }
            catch (SqlException e) { MSG.Informacja(e.Message); }
        }

        /// <summary>
        /// Zapis firm do bazy
        /// </summary>
        private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
        {
            // Unticked rows are skipped and count as success, so callers can pass every row and
            // stop only on an error.
            if (Convert.ToBoolean(_dostep))
            {
                try
                {
                    SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

                    SqlCommand thisCommand = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) " +
                                                            "VALUES (@IdSesji, @Uzycie, @id)", thisConnection);
                    thisCommand.Parameters.Add("IdSesji", SqlDbType.Int);
                    thisCommand.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                    thisCommand.Parameters.Add("Uzycie", SqlDbType.Int);
                    thisCommand.Parameters["Uzycie"].Value = Uzycie.Firma;
                    thisCommand.Parameters.Add("id", SqlDbType.Int);
                    // _idFirmy is row[0] of Firma, the ID_FIRMY value.
                    thisCommand.Parameters["id"].Value = Convert.ToInt32(_idFirmy);

                    thisConnection.Open();
                    thisCommand.ExecuteNonQuery();
                    thisConnection.Close();

                    return true;
                }
                catch (SqlException e) { MSG.Informacja(e.Message); return false; }
            }
            else
                return true;
        }
        /// <summary>
        /// zapis lat obrotowych do bazy
        /// </summary>
        private bool ZapiszDoBazyLataObrot(object _idLataObrot, object _dostep)
        {
            // Follows the same pattern as ZapiszDoBazyFirmy, but stores the year ID under
            // Uzycie.LataObrotowe.
            if (Convert.ToBoolean(_dostep))
            {
                try
                {
                    SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

                    SqlCommand thisCommand = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) " +
                                                            "VALUES (@IdSesji, @Uzycie, @id)", thisConnection);
                    thisCommand.Parameters.Add("IdSesji", SqlDbType.Int);
                    thisCommand.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                    thisCommand.Parameters.Add("Uzycie", SqlDbType.Int);
                    thisCommand.Parameters["Uzycie"].Value = Uzycie.LataObrotowe;
                    thisCommand.Parameters.Add("id", SqlDbType.Int);
                    // _idLataObrot is row[1] of LataObrot, the ID_LATA_OBROT value, not the
                    // company ID held in row[0].
                    thisCommand.Parameters["id"].Value = Convert.ToInt32(_idLataObrot);

                    thisConnection.Open();
                    thisCommand.ExecuteNonQuery();
                    thisConnection.Close();

                    return true;
                }
                catch (SqlException e) { MSG.Informacja(e.Message); return false; }
            }
            else
                return true;
        }

        /// <summary>
        /// Zapis zespołu konta do bazę
        /// </summary>
        private bool ZapiszDoBazyZespolyKont(object _nrZespolu)
        {
            // Inserts one row with the group number 0–9 in ID, and returns false after reporting a
            // SQL error.
            try
            {
                SqlConnection thisConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

                SqlCommand thisCommand = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) " +
                                                        "VALUES (@IdSesji, @Uzycie, @id)", thisConnection);
                thisCommand.Parameters.Add("IdSesji", SqlDbType.Int);
                thisCommand.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                thisCommand.Parameters.Add("Uzycie", SqlDbType.Int);
                thisCommand.Parameters["Uzycie"].Value = Uzycie.ZespolyKont;
                thisCommand.Parameters.Add("id", SqlDbType.Int);
                // The number arrives from bZapisz_Click as a boxed int; Convert.ToInt16 unboxes it
                // for the Int parameter.
                thisCommand.Parameters["id"].Value = Convert.ToInt16(_nrZespolu);

                thisConnection.Open();
                thisCommand.ExecuteNonQuery();
                thisConnection.Close();

                return true;
            }
            catch (SqlException e) { MSG.Informacja(e.Message); return false; }
        }

        /// <summary>
        /// Skróty klawiszowe
        /// </summary>
        public void OlapZapisKont_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 and Escape go through the buttons' PerformClick, so keyboard and mouse follow
            // the same path; the designer shows these keys as the button labels.
            if (e.KeyCode == Keys.F10)
                bZapisz.PerformClick();
            if (e.KeyCode == Keys.Escape)
                bZamknij.PerformClick();
        }
    }
}
