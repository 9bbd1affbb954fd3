/*
 * Shows a filter panel where the user picks companies, warehouses and a date range, then saves
 * that choice to the ANAL_ZAZNACZONE table under the current user's ID. On Load,
 * InitDataSourceFirmaMagazyn builds a DataSet of two tables linked on ID_FIRMY and fills it from
 * FIRMA and MAGAZYN. The warehouse BindingSource follows that relation, so the warehouse grid
 * lists only the current company's warehouses; ConfGrid then rearranges the grid columns. Ticking
 * DOSTEP in one grid carries over to the other. Saving first deletes the user's earlier rows, then
 * inserts the ticked companies, the ticked warehouses and, when a calendar range was chosen, one
 * date row, and finally sets the parent form's DialogResult.
 */
namespace PELSANIA.RALSAVEL.ANALIZY
{
    using System;
    using System.Windows.Forms;
    using System.Data;
    using System.Data.SqlClient;
    using DevExpress.XtraGrid.Views.Base;
    using System.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Grid;
    using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

    /// <summary>
    /// Klasa odpowiedzialna za wyswietlenie okna filtrow firm, magazynow i zakresu czasu.
    /// </summary>
    public class OlapZam : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Holds Firma, Magazyn and the FirMag_Rel relation between them;
        /// InitDataSourceFirmaMagazyn builds a new instance on every call.
        /// </summary>
        private DataSet FirmaMagazyn;

        /// <summary>
        /// Columns are ID_FIRMY, NAZWA and DOSTEP in that order; ConfGrid and bZapisz_Click reach
        /// them by index (0 and 2), so changing the order breaks both.
        /// </summary>
        private System.Data.DataTable Firma;

        /// <summary>
        /// Columns are ID_FIRMY, ID_MAGAZYNU, NAZWA and DOSTEP in that order; bZapisz_Click reads
        /// index 1 as the warehouse ID and index 3 as the tick.
        /// </summary>
        private System.Data.DataTable Magazyn;

        /// <summary>
        /// These are created in field initializers, before InitializeComponent runs, so
        /// OlapZam_Load can bind to them before they get data.
        /// </summary>
        private System.Windows.Forms.BindingSource FirmaBindingSource = new System.Windows.Forms.BindingSource();

        /// <summary>
        /// Takes FirmaBindingSource as its source and the relation name as its member, so it lists
        /// only the child rows of the company that is current in FirmaBindingSource.
        /// </summary>
        private System.Windows.Forms.BindingSource MagazynBindingSource = new System.Windows.Forms.BindingSource();

        /// <summary>
        /// "Potrzebne do designera"
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Value 0 means all companies and warehouses, 1 means only the ticked ones; bZapisz_Click
        /// reads DOSTEP only when the value is not 0.
        /// </summary>
        private RadioGroup radioGroupFirmaMag;

        private DevExpress.XtraGrid.GridControl gridFirma;

        private DevExpress.XtraGrid.Views.Grid.GridView gridViewFirma;

        private DevExpress.XtraGrid.GridControl gridMagazyny;

        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMagazyny;

        /// <summary>
        /// Value 0 is the full range and 1 is the issue date; only 1 lets bZapisz_Click write a
        /// date row.
        /// </summary>
        private DevExpress.XtraEditors.RadioGroup radioGroupData;

        private DevExpress.XtraEditors.SimpleButton bZamknij;

        private DevExpress.XtraEditors.SimpleButton bZapisz;

        /// <summary>
        /// Range editor that starts disabled; bZapisz_Click reads its RetDataOD, RetDataDO and
        /// RetRodzajZakresu.
        /// </summary>
        private ZakresCzasu zakresCzasu1;

        private DevExpress.XtraLayout.LayoutControl OlapZamlayoutControl1ConvertedLayout;

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;

        private DevExpress.XtraLayout.LayoutControlGroup groupZakresCzasuitem;

        private DevExpress.XtraLayout.LayoutControlItem ZakresCzasuitem;

        private DevExpress.XtraLayout.LayoutControlGroup groupControl1item;

        private DevExpress.XtraLayout.LayoutControlItem radioGroupDataitem;

        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaMagazynitem;

        /// <summary>
        /// Layout group around the warehouse grid; radioGroupFirmaMag_EditValueChanged switches it
        /// on and off together with groupFirmaitem.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup groupMagazynitem;

        private DevExpress.XtraLayout.LayoutControlItem gridMagazynyitem;

        private DevExpress.XtraLayout.LayoutControlGroup groupFirmaitem;

        private DevExpress.XtraLayout.LayoutControlItem gridFirmaitem;

        private DevExpress.XtraLayout.LayoutControlItem radioGroupFirmaMagitem;

        private DevExpress.XtraLayout.LayoutControlItem bZamknijitem;

        private DevExpress.XtraLayout.LayoutControlItem bZapiszitem;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;

        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;

        /// <summary>
        /// Inicjalizuje nowa instancje klasy OlapZam
        /// </summary>
        public OlapZam()
        {
            // Only the controls are built here; the data is loaded later, in OlapZam_Load.
            this.InitializeComponent();
        }

        /// <summary>
        /// Wyglad obydwu GridControli
        /// </summary>
        private void ConfGrid()
        {
            // gridViewFirma
            this.gridViewFirma.OptionsView.ShowGroupPanel = false;
            // Because the source is a DataSet with a relation, the company grid could otherwise
            // show FirMag_Rel child rows as a nested detail view; the warehouses are shown in
            // their own grid instead.
            this.gridViewFirma.OptionsDetail.EnableMasterViewMode = false;
            // Relies on the Firma column order: ID_FIRMY is hidden, NAZWA is read-only and shown
            // second, and the DOSTEP checkbox is moved to the front as a narrow column with no
            // caption.
            this.gridViewFirma.Columns[0].Visible = false;
            this.gridViewFirma.Columns[1].VisibleIndex = 1;
            this.gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            this.gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            this.gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;
            this.gridViewFirma.Columns[2].VisibleIndex = 0;
            this.gridViewFirma.Columns[2].OptionsColumn.ShowCaption = false;
            this.gridViewFirma.Columns[2].MinWidth = 10;
            this.gridViewFirma.Columns[2].Width = 10;

            // gridViewMagazyny
            this.gridViewMagazyny.OptionsView.ShowGroupPanel = false;
            this.gridViewMagazyny.Columns[0].Visible = false;
            this.gridViewMagazyny.Columns[1].VisibleIndex = 1;
            this.gridViewMagazyny.Columns[1].OptionsColumn.ReadOnly = true;
            this.gridViewMagazyny.Columns[1].OptionsColumn.AllowEdit = false;
            this.gridViewMagazyny.Columns[1].OptionsColumn.AllowFocus = false;
            this.gridViewMagazyny.Columns[2].VisibleIndex = 0;
            this.gridViewMagazyny.Columns[2].OptionsColumn.ShowCaption = false;
            this.gridViewMagazyny.Columns[2].MinWidth = 10;
            this.gridViewMagazyny.Columns[2].Width = 10;
        }

        /// <summary>
        /// Inicjalizacja zrodel danych do gridow
        /// </summary>
        private void InitDataSourceFirmaMagazyn()
        {
            // A fresh DataSet is built each time, so the binding sources set at the end of this
            // method always point at the newest tables.
            this.FirmaMagazyn = new DataSet("FirmaMagazyn");

            // Tworzenie Tabel
            this.Firma = new DataTable("TableFirma");

            this.Firma.Columns.Add("ID_FIRMY", typeof(System.Int32));
            this.Firma.Columns.Add("NAZWA", typeof(System.String));
            this.Firma.Columns.Add("DOSTEP", typeof(bool));

            this.Magazyn = new DataTable("TableMagazyn");
            this.Magazyn.Columns.Add("ID_FIRMY", typeof(System.Int32));
            this.Magazyn.Columns.Add("ID_MAGAZYNU", typeof(System.Int32));
            this.Magazyn.Columns.Add("NAZWA", typeof(System.String));
            this.Magazyn.Columns.Add("DOSTEP", typeof(bool));

            // Dodanie tabel do zbioru danych
            this.FirmaMagazyn.Tables.Add(this.Firma);
            this.FirmaMagazyn.Tables.Add(this.Magazyn);

            // Relacje.
            DataRelation relation = new DataRelation("FirMag_Rel", this.Firma.Columns[0], this.Magazyn.Columns[0]);
            this.FirmaMagazyn.Relations.Add(relation);

            try
            {
                SqlConnection sqlConn = new SqlConnection(Data.MainDB.ConnectionString);

                // Both queries apply the same filter (ID_FIRMY not 0 and MAG = 1), so every loaded
                // warehouse has its company in Firma, as the relation requires. DOSTEP is 0 for
                // every row, so nothing is ticked at first.
                string sqlStringFirma = "select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA where ID_FIRMY <> 0 " +
                                        " and MAG = 1 order by ID_FIRMY";

                string sqlStringMagazyn = @"select m.ID_FIRMY, m.ID_MAGAZYNU, m.NAZWA, 0 as DOSTEP from MAGAZYN m inner join FIRMA f on (m.ID_FIRMY = f.ID_FIRMY and f.ID_FIRMY <> 0 " +
                                          @" and f.MAG = 1)
                                    order by m.ID_FIRMY , m.ID_MAGAZYNU";

                SqlCommand sqlSelectFirma = new SqlCommand(sqlStringFirma, sqlConn);
                SqlCommand sqlSelectMagazyn = new SqlCommand(sqlStringMagazyn, sqlConn);

                // The connection is opened once for both fills; SqlDataAdapter.Fill leaves an
                // already open connection open.
                sqlConn.Open();

                SqlDataAdapter adapterFirma = new SqlDataAdapter(sqlSelectFirma);
                SqlDataAdapter adapterMagazyn = new SqlDataAdapter(sqlSelectMagazyn);

                // Firma is filled before Magazyn so that the parent rows exist when the relation
                // checks the child rows.
                adapterFirma.Fill(this.Firma);
                adapterMagazyn.Fill(this.Magazyn);

                sqlConn.Close();

                // Koniec wypelniania ich danymi
                adapterFirma.Dispose();

                // The binding sources get a source only after both fills succeed; after a
                // SqlException they stay unset and both grids stay empty.
                this.FirmaBindingSource.DataSource = this.FirmaMagazyn;
                this.FirmaBindingSource.DataMember = "TableFirma";

                // Chaining through the parent binding source by relation name makes the warehouse
                // list follow the current company row.
                this.MagazynBindingSource.DataSource = this.FirmaBindingSource;
                this.MagazynBindingSource.DataMember = "FirMag_Rel";
            }
            catch (SqlException sqlException)
            {
                // SQL errors are shown to the user and not rethrown, so the Load handler carries
                // on with no data.
                MSG.Informacja(sqlException.Message);
            }
        }

        /// <summary>
        /// Deaktywacja/Aktywacja zakresu czasu
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void radioGroupData_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue holds a boxed short (0 or 1), hence the conversion; 0, "Pełny zakres",
            // disables the range editor.
            if (Convert.ToInt16(this.radioGroupData.EditValue) == 0)
            {
                this.zakresCzasu1.Enabled = false;
            }
            else
            {
                this.zakresCzasu1.Enabled = true;
            }
        }

        /// <summary>
        /// Deaktywacja/Aktywacja grida firma / magazyn
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            // With 0, "all", both list groups are disabled so no selection can be made, and
            // bZapisz_Click then skips the tick columns altogether.
            if (Convert.ToInt16(this.radioGroupFirmaMag.EditValue) == 0)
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

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OlapZam_Load(object sender, EventArgs e)
        {
            // The grids are bound to the still empty binding sources first; when
            // InitDataSourceFirmaMagazyn gives the sources their data, the grids create their
            // columns.
            this.gridFirma.DataSource = this.FirmaBindingSource;
            this.gridMagazyny.DataSource = this.MagazynBindingSource;
            this.InitDataSourceFirmaMagazyn();
            // The grids have columns only when loading succeeded; without them ConfGrid's index
            // lookups would fail, so it is skipped.
            if (this.gridViewFirma.Columns.Count > 0 && this.gridViewMagazyny.Columns.Count > 0)
                this.ConfGrid();
        }

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void gridViewFirma_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // CellValueChanging fires while the checkbox is being edited, and e.Value holds the
            // new value. The warehouse grid holds only the current company's warehouses, so only
            // those are changed. For example, ticking a company with warehouses 11 and 12 sets
            // DOSTEP on both; unticking it clears both.
            if (e.Column.FieldName == "DOSTEP")
            {
                if (Convert.ToInt16(e.Value) == 1)
                {
                    // nadanie dostepu firmie aktywuje dostęp wszystkim magazynom
                    for (int rowHandle = 0; rowHandle < this.gridViewMagazyny.RowCount; rowHandle++)
                    {
                        // GetRowHandle turns the visible index into the row handle that
                        // SetRowCellValue needs.
                        this.gridViewMagazyny.SetRowCellValue(this.gridViewMagazyny.GetRowHandle(rowHandle), this.gridViewMagazyny.Columns["DOSTEP"], 1);
                    }
                }
                else
                {
                    // blokowanie firmy blokuje wszystkie magazyny
                    for (int rowHandle = 0; rowHandle < this.gridViewMagazyny.RowCount; rowHandle++)
                    {
                        this.gridViewMagazyny.SetRowCellValue(this.gridViewMagazyny.GetRowHandle(rowHandle), this.gridViewMagazyny.Columns["DOSTEP"], 0);
                    }
                }
            }
        }

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void gridViewMagazyny_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // Only ticking is passed up: ticking any warehouse ticks the focused company.
            // Unticking a warehouse leaves the company as it is, even when none of its warehouses
            // stays ticked.
            if (e.Column.FieldName == "DOSTEP")
            {
                if (Convert.ToInt16(e.Value) == 1)
                {
                    // nadanie dostepu do dowolnego magazynu aktywuje dostęp do firmy
                    this.gridViewFirma.SetFocusedRowCellValue(this.gridViewFirma.Columns["DOSTEP"], 1);
                }
            }
        }

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void bZamknij_Click(object sender, EventArgs e)
        {
            // Needs the control to sit on a form, since ParentForm is used directly; Escape
            // reaches this through OlapZam_KeyDown.
            this.ParentForm.DialogResult = DialogResult.Cancel;
            this.ParentForm.Close();
        }

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void bZapisz_Click(object sender, EventArgs e)
        {
            // Jezeli sprawdzic poprawnosc wprowadzonego okresu
            if (Convert.ToDateTime(this.zakresCzasu1.RetDataOD) > Convert.ToDateTime(this.zakresCzasu1.RetDataDO))
            {
                // On an inverted range the method returns before the delete, so the earlier saved
                // selection stays and the form stays open.
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }

            // Najpierw skasować wszystkie dla danego użytkownika w tabeli ANAL_ZAZNACZONE i wtedy dopisywać (bo jak nic nie wybiorę to i tak muszą być zapisane daty)
            // Skasować dane dla usera
            this.SkasujZaznaczoneUzytkownika();

            // Firma magazyn
            if (Convert.ToInt16(this.radioGroupFirmaMag.EditValue) != 0)
            {
                // Each Firma row with DOSTEP true becomes one Uzycie.Firma row. For rows
                // (1,"A",true) and (2,"B",false), only ID 1 is written. A failed insert stops this
                // loop, but the warehouse loop still runs.
                foreach (DataRow row in this.Firma.Rows)
                {
                    if (!this.ZapiszDoBazyFirmy(row[0], row[2]))
                    {
                        break;
                    }
                }

                // This loops over the DataTable, not the grid, so ticked warehouses of every
                // company are saved, not only those on screen; the saved ID is ID_MAGAZYNU.
                foreach (DataRow row in this.Magazyn.Rows)
                {
                    if (!this.ZapiszDoBazyMagazyny(row[1], row[3]))
                    {
                        break;
                    }
                }
            }

            // Data
            if (this.zakresCzasu1.RetRodzajZakresu != 0 && Convert.ToInt16(this.radioGroupData.EditValue) == 1)
            {
                // Jezeli wybrano calosc i wybrany jest rodzaj daty z kalendarza
                this.ZapiszDoBazyDaty(Uzycie.DataWystawieniaZam);
            }

            // A date row was written above only when RetRodzajZakresu is not 0 and "Data
            // wystawienia" is chosen; otherwise the user is left with only company and warehouse
            // rows. On a form shown with ShowDialog, setting DialogResult closes it.
            this.ParentForm.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Zapis do bazy dat
        /// </summary>
        /// <param name="data">
        /// The data.
        /// </param>
        private void ZapiszDoBazyDaty(Uzycie data)
        {
            // Writes one row with ID 0 and both range limits. ID_SESJI takes the user's ID, the
            // same key that SkasujZaznaczoneUzytkownika deletes by. There is no catch here, so a
            // SqlException leaves bZapisz_Click before DialogResult is set.
            string sqlString = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            SqlConnection sqlConn = new SqlConnection(Data.MainDB.ConnectionString);
            SqlCommand sqlCommand = new SqlCommand(sqlString, sqlConn);

            sqlCommand.Parameters.Add("id_sesji", System.Data.SqlDbType.Int);
            sqlCommand.Parameters["id_sesji"].Value = Data.User.ID_UZYTKOWNIKA;
            sqlCommand.Parameters.Add("uzycie", System.Data.SqlDbType.Int);
            // The Uzycie value is stored as its integer in the UZYCIE column.
            sqlCommand.Parameters["uzycie"].Value = Convert.ToInt16(data);
            sqlCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
            sqlCommand.Parameters["id"].Value = 0;
            sqlCommand.Parameters.Add("data_do", System.Data.SqlDbType.DateTime);
            sqlCommand.Parameters["data_do"].Value = this.zakresCzasu1.RetDataDO;
            sqlCommand.Parameters.Add("data_od", System.Data.SqlDbType.DateTime);
            sqlCommand.Parameters["data_od"].Value = this.zakresCzasu1.RetDataOD;
            sqlConn.Open();
            sqlCommand.ExecuteNonQuery();
            sqlConn.Close();
        }

        /// <summary>
        /// Removes every ANAL_ZAZNACZONE row of the current user, so each save replaces the earlier
        /// selection instead of adding to it; it must run before any insert. A failure is only
        /// shown, and the inserts still follow.
        /// </summary>
        private void SkasujZaznaczoneUzytkownika()
        {
            try
            {
                SqlConnection sqlConn = new SqlConnection(Data.MainDB.ConnectionString);
                SqlCommand sqlCommand = new SqlCommand("DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", sqlConn);

                sqlCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
                sqlCommand.Parameters["id"].Value = Data.User.ID_UZYTKOWNIKA;
                sqlConn.Open();
                sqlCommand.ExecuteNonQuery();
                sqlConn.Close();
            }
            catch (SqlException sqlException)
            {
                MSG.Informacja(sqlException.Message);
            }
        }

        /// <summary>
        /// Zapis do bazyy firm
        /// </summary>
        /// <param name="_idFirmy">
        /// The _id firmy.
        /// </param>
        /// <param name="_dostep">
        /// The _dostep.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
        {
            // An unticked row returns true without touching the database so that the caller's loop
            // goes on; false comes only from a SqlException, and it stops the caller's loop.
            if (System.Convert.ToBoolean(_dostep))
            {
                try
                {
                    SqlConnection sqlConn = new SqlConnection(Data.MainDB.ConnectionString);
                    SqlCommand sqlCommand = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI," +
                                                                                       " UZYCIE, ID)" +
                                                                " VALUES (@IdSesji, @Uzycie, @id)", sqlConn);

                    sqlCommand.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    sqlCommand.Parameters["IdSesji"].Value = Data.User.ID_UZYTKOWNIKA;
                    sqlCommand.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    sqlCommand.Parameters["Uzycie"].Value = Uzycie.Firma;
                    sqlCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
                    sqlCommand.Parameters["id"].Value = System.Convert.ToInt32(_idFirmy);
                    sqlConn.Open();
                    sqlCommand.ExecuteNonQuery();
                    sqlConn.Close();
                    return true;
                }
                catch (SqlException sqlException)
                {
                    MSG.Informacja(sqlException.Message);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// zapis do bazy magazynow
        /// </summary>
        /// <param name="_idMagazynu">
        /// The _id magazynu.
        /// </param>
        /// <param name="_dostep">
        /// The _dostep.
        /// </param>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool ZapiszDoBazyMagazyny(object _idMagazynu, object _dostep)
        {
            // Same contract as ZapiszDoBazyFirmy, but the row is tagged Uzycie.Magazyn and its ID
            // is the warehouse ID.
            if (System.Convert.ToBoolean(_dostep))
            {
                try
                {
                    SqlConnection sqlConn = new SqlConnection(Data.MainDB.ConnectionString);
                    SqlCommand sqlCommand = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI," +
                                                                                       " UZYCIE, ID)" +
                                                                " VALUES (@IdSesji, @Uzycie, @id)", sqlConn);
                    sqlCommand.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    sqlCommand.Parameters["IdSesji"].Value = Data.User.ID_UZYTKOWNIKA;
                    sqlCommand.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    sqlCommand.Parameters["Uzycie"].Value = Uzycie.Magazyn;
                    sqlCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
                    sqlCommand.Parameters["id"].Value = System.Convert.ToInt32(_idMagazynu);
                    sqlConn.Open();
                    sqlCommand.ExecuteNonQuery();
                    sqlConn.Close();
                    return true;
                }
                catch (SqlException sqlException)
                {
                    MSG.Informacja(sqlException.Message);
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        public void OlapZam_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // F10 and Escape press the buttons, so the same range check and save steps run as for
            // a mouse click; the layout items show these keys as captions above the buttons.
            if (e.KeyCode == Keys.F10)
            {
                this.bZapisz.PerformClick();
            }

            if (e.KeyCode == Keys.Escape)
            {
                this.bZamknij.PerformClick();
            }
        }

        /// <summary>
        /// Czyszczenie zasobow wykorzystywanych przez konktrolke.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the DataSet and the binding sources
            // created in field initializers are not part of it.
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Ta metoda jest wymagana do obslugi designera - nie zmieniac zawartosci metody za pomoca edytora kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.zakresCzasu1 = new ZakresCzasu();
            this.radioGroupData = new RadioGroup();
            this.OlapZamlayoutControl1ConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
            this.bZapisz = new SimpleButton();
            this.bZamknij = new SimpleButton();
            this.gridMagazyny = new DevExpress.XtraGrid.GridControl();
            this.gridViewMagazyny = new GridView();
            this.gridFirma = new DevExpress.XtraGrid.GridControl();
            this.gridViewFirma = new GridView();
            this.radioGroupFirmaMag = new RadioGroup();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ZakresCzasuitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupControl1item = new DevExpress.XtraLayout.LayoutControlGroup();
            this.radioGroupDataitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.groupFirmaMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupMagazynitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridMagazynyitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupFirmaitem = new DevExpress.XtraLayout.LayoutControlGroup();
            this.gridFirmaitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.radioGroupFirmaMagitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.bZamknijitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.bZapiszitem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapZamlayoutControl1ConvertedLayout)).BeginInit();
            this.OlapZamlayoutControl1ConvertedLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMagazyny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMagazyny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1item)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupMagazynitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMagazynyitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMagitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // zakresCzasu1
            // 
            this.zakresCzasu1.Enabled = false;
            this.zakresCzasu1.Location = new System.Drawing.Point(175, 467);
            this.zakresCzasu1.Margin = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.zakresCzasu1.Name = "zakresCzasu1";
            this.zakresCzasu1.Size = new System.Drawing.Size(574, 143);
            this.zakresCzasu1.TabIndex = 3;
            // 
            // radioGroupData
            // 
            this.radioGroupData.EditValue = ((short)(0));
            this.radioGroupData.Location = new System.Drawing.Point(14, 497);
            this.radioGroupData.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroupData.Name = "radioGroupData";
            this.radioGroupData.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroupData.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(((short)(0)), "Pełny zakres"),
            new RadioGroupItem(((short)(1)), "Data wystawienia")});
            this.radioGroupData.Size = new System.Drawing.Size(149, 109);
            this.radioGroupData.StyleController = this.OlapZamlayoutControl1ConvertedLayout;
            this.radioGroupData.TabIndex = 1;
            this.radioGroupData.EditValueChanged += new System.EventHandler(this.radioGroupData_EditValueChanged);
            // 
            // OlapZamlayoutControl1ConvertedLayout
            // 
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.bZapisz);
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.bZamknij);
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.zakresCzasu1);
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupData);
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.gridMagazyny);
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.gridFirma);
            this.OlapZamlayoutControl1ConvertedLayout.Controls.Add(this.radioGroupFirmaMag);
            this.OlapZamlayoutControl1ConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OlapZamlayoutControl1ConvertedLayout.Location = new System.Drawing.Point(0, 0);
            this.OlapZamlayoutControl1ConvertedLayout.Name = "OlapZamlayoutControl1ConvertedLayout";
            this.OlapZamlayoutControl1ConvertedLayout.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(65, 818, 812, 500);
            this.OlapZamlayoutControl1ConvertedLayout.Root = this.layoutControlGroup1;
            this.OlapZamlayoutControl1ConvertedLayout.Size = new System.Drawing.Size(759, 676);
            this.OlapZamlayoutControl1ConvertedLayout.TabIndex = 5;
            // 
            // bZapisz
            // 
            this.bZapisz.Location = new System.Drawing.Point(623, 649);
            this.bZapisz.Margin = new System.Windows.Forms.Padding(4);
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZapisz.Size = new System.Drawing.Size(63, 27);
            this.bZapisz.StyleController = this.OlapZamlayoutControl1ConvertedLayout;
            this.bZapisz.TabIndex = 0;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // bZamknij
            // 
            this.bZamknij.Location = new System.Drawing.Point(696, 649);
            this.bZamknij.Margin = new System.Windows.Forms.Padding(4);
            this.bZamknij.Name = "bZamknij";
            this.bZamknij.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.bZamknij.Size = new System.Drawing.Size(63, 27);
            this.bZamknij.StyleController = this.OlapZamlayoutControl1ConvertedLayout;
            this.bZamknij.TabIndex = 1;
            this.bZamknij.Text = "Anuluj";
            this.bZamknij.Click += new System.EventHandler(this.bZamknij_Click);
            // 
            // gridMagazyny
            // 
            this.gridMagazyny.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridMagazyny.Location = new System.Drawing.Point(381, 64);
            this.gridMagazyny.MainView = this.gridViewMagazyny;
            this.gridMagazyny.Margin = new System.Windows.Forms.Padding(4);
            this.gridMagazyny.Name = "gridMagazyny";
            this.gridMagazyny.Size = new System.Drawing.Size(366, 345);
            this.gridMagazyny.TabIndex = 0;
            this.gridMagazyny.ViewCollection.AddRange(new BaseView[] {this.gridViewMagazyny});
            // 
            // gridViewMagazyny
            // 
            this.gridViewMagazyny.BorderStyle = BorderStyles.NoBorder;
            this.gridViewMagazyny.DetailHeight = 431;
            this.gridViewMagazyny.GridControl = this.gridMagazyny;
            this.gridViewMagazyny.Name = "gridViewMagazyny";
            this.gridViewMagazyny.CellValueChanging += new CellValueChangedEventHandler(this.gridViewMagazyny_CellValueChanging);
            // 
            // gridFirma
            // 
            this.gridFirma.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.gridFirma.Location = new System.Drawing.Point(12, 140);
            this.gridFirma.MainView = this.gridViewFirma;
            this.gridFirma.Margin = new System.Windows.Forms.Padding(4);
            this.gridFirma.Name = "gridFirma";
            this.gridFirma.Size = new System.Drawing.Size(357, 269);
            this.gridFirma.TabIndex = 0;
            this.gridFirma.ViewCollection.AddRange(new BaseView[] {this.gridViewFirma});
            // 
            // gridViewFirma
            // 
            this.gridViewFirma.BorderStyle = BorderStyles.NoBorder;
            this.gridViewFirma.DetailHeight = 431;
            this.gridViewFirma.GridControl = this.gridFirma;
            this.gridViewFirma.Name = "gridViewFirma";
            this.gridViewFirma.CellValueChanging += new CellValueChangedEventHandler(this.gridViewFirma_CellValueChanging);
            // 
            // radioGroupFirmaMag
            // 
            this.radioGroupFirmaMag.EditValue = ((short)(0));
            this.radioGroupFirmaMag.Location = new System.Drawing.Point(11, 37);
            this.radioGroupFirmaMag.Margin = new System.Windows.Forms.Padding(4);
            this.radioGroupFirmaMag.Name = "radioGroupFirmaMag";
            this.radioGroupFirmaMag.Properties.BorderStyle = BorderStyles.NoBorder;
            this.radioGroupFirmaMag.Properties.Items.AddRange(new RadioGroupItem[] {
            new RadioGroupItem(((short)(0)), "Wszystkie firmy / magazyny"),
            new RadioGroupItem(((short)(1)), "Wybrane firmy / magazyny")});
            this.radioGroupFirmaMag.Size = new System.Drawing.Size(369, 76);
            this.radioGroupFirmaMag.StyleController = this.OlapZamlayoutControl1ConvertedLayout;
            this.radioGroupFirmaMag.TabIndex = 0;
            this.radioGroupFirmaMag.EditValueChanged += new System.EventHandler(this.radioGroupFirmaMag_EditValueChanged);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.False;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupZakresCzasuitem,
            this.groupFirmaMagazynitem,
            this.bZamknijitem,
            this.bZapiszitem,
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.emptySpaceItem4});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(759, 676);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // groupZakresCzasuitem
            // 
            this.groupZakresCzasuitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ZakresCzasuitem,
            this.groupControl1item,
            this.emptySpaceItem5});
            this.groupZakresCzasuitem.Location = new System.Drawing.Point(0, 431);
            this.groupZakresCzasuitem.Name = "groupZakresCzasuitem";
            this.groupZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupZakresCzasuitem.Size = new System.Drawing.Size(759, 189);
            this.groupZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupZakresCzasuitem.Text = "Filtr czasu";
            // 
            // ZakresCzasuitem
            // 
            this.ZakresCzasuitem.Control = this.zakresCzasu1;
            this.ZakresCzasuitem.Location = new System.Drawing.Point(165, 0);
            this.ZakresCzasuitem.Name = "ZakresCzasuitem";
            this.ZakresCzasuitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ZakresCzasuitem.Size = new System.Drawing.Size(572, 141);
            this.ZakresCzasuitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(-1, -1, -1, -1);
            this.ZakresCzasuitem.TextSize = new System.Drawing.Size(0, 0);
            this.ZakresCzasuitem.TextVisible = false;
            // 
            // groupControl1item
            // 
            this.groupControl1item.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.radioGroupDataitem});
            this.groupControl1item.Location = new System.Drawing.Point(0, 0);
            this.groupControl1item.Name = "groupControl1item";
            this.groupControl1item.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupControl1item.Size = new System.Drawing.Size(155, 141);
            this.groupControl1item.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupControl1item.Text = "Rodzaj daty";
            // 
            // radioGroupDataitem
            // 
            this.radioGroupDataitem.Control = this.radioGroupData;
            this.radioGroupDataitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupDataitem.Name = "radioGroupDataitem";
            this.radioGroupDataitem.Size = new System.Drawing.Size(153, 113);
            this.radioGroupDataitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupDataitem.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(155, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem5.Size = new System.Drawing.Size(10, 141);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // groupFirmaMagazynitem
            // 
            this.groupFirmaMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupMagazynitem,
            this.groupFirmaitem,
            this.radioGroupFirmaMagitem,
            this.emptySpaceItem2});
            this.groupFirmaMagazynitem.Location = new System.Drawing.Point(0, 0);
            this.groupFirmaMagazynitem.Name = "groupFirmaMagazynitem";
            this.groupFirmaMagazynitem.Padding = new DevExpress.XtraLayout.Utils.Padding(10, 10, 10, 10);
            this.groupFirmaMagazynitem.Size = new System.Drawing.Size(759, 421);
            this.groupFirmaMagazynitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaMagazynitem.Text = "Filtr firmy / magazynu";
            // 
            // groupMagazynitem
            // 
            this.groupMagazynitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridMagazynyitem});
            this.groupMagazynitem.Location = new System.Drawing.Point(369, 0);
            this.groupMagazynitem.Name = "groupMagazynitem";
            this.groupMagazynitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupMagazynitem.Size = new System.Drawing.Size(368, 373);
            this.groupMagazynitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupMagazynitem.Text = "Lista magazynów";
            // 
            // gridMagazynyitem
            // 
            this.gridMagazynyitem.Control = this.gridMagazyny;
            this.gridMagazynyitem.Location = new System.Drawing.Point(0, 0);
            this.gridMagazynyitem.Name = "gridMagazynyitem";
            this.gridMagazynyitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridMagazynyitem.Size = new System.Drawing.Size(366, 345);
            this.gridMagazynyitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridMagazynyitem.TextVisible = false;
            // 
            // groupFirmaitem
            // 
            this.groupFirmaitem.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.gridFirmaitem});
            this.groupFirmaitem.Location = new System.Drawing.Point(0, 76);
            this.groupFirmaitem.Name = "groupFirmaitem";
            this.groupFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Size = new System.Drawing.Size(359, 297);
            this.groupFirmaitem.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupFirmaitem.Text = "Lista firm";
            // 
            // gridFirmaitem
            // 
            this.gridFirmaitem.Control = this.gridFirma;
            this.gridFirmaitem.Location = new System.Drawing.Point(0, 0);
            this.gridFirmaitem.Name = "gridFirmaitem";
            this.gridFirmaitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.gridFirmaitem.Size = new System.Drawing.Size(357, 269);
            this.gridFirmaitem.TextSize = new System.Drawing.Size(0, 0);
            this.gridFirmaitem.TextVisible = false;
            // 
            // radioGroupFirmaMagitem
            // 
            this.radioGroupFirmaMagitem.Control = this.radioGroupFirmaMag;
            this.radioGroupFirmaMagitem.Location = new System.Drawing.Point(0, 0);
            this.radioGroupFirmaMagitem.Name = "radioGroupFirmaMagitem";
            this.radioGroupFirmaMagitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.radioGroupFirmaMagitem.Size = new System.Drawing.Size(369, 76);
            this.radioGroupFirmaMagitem.TextSize = new System.Drawing.Size(0, 0);
            this.radioGroupFirmaMagitem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(359, 76);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem2.Size = new System.Drawing.Size(10, 297);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // bZamknijitem
            // 
            this.bZamknijitem.Control = this.bZamknij;
            this.bZamknijitem.Location = new System.Drawing.Point(696, 620);
            this.bZamknijitem.Name = "bZamknijitem";
            this.bZamknijitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZamknijitem.Size = new System.Drawing.Size(63, 56);
            this.bZamknijitem.Text = "Esc";
            this.bZamknijitem.TextLocation = DevExpress.Utils.Locations.Top;
            this.bZamknijitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // bZapiszitem
            // 
            this.bZapiszitem.Control = this.bZapisz;
            this.bZapiszitem.Location = new System.Drawing.Point(623, 620);
            this.bZapiszitem.Name = "bZapiszitem";
            this.bZapiszitem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 0);
            this.bZapiszitem.Size = new System.Drawing.Size(63, 56);
            this.bZapiszitem.Text = "F10";
            this.bZapiszitem.TextLocation = DevExpress.Utils.Locations.Top;
            this.bZapiszitem.TextSize = new System.Drawing.Size(21, 16);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 620);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(623, 56);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 421);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem3.Size = new System.Drawing.Size(759, 10);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(686, 620);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(10, 56);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // OlapZam
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OlapZamlayoutControl1ConvertedLayout);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "OlapZam";
            this.Size = new System.Drawing.Size(759, 676);
            this.Load += new System.EventHandler(this.OlapZam_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OlapZam_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupData.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OlapZamlayoutControl1ConvertedLayout)).EndInit();
            this.OlapZamlayoutControl1ConvertedLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMagazyny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewMagazyny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewFirma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ZakresCzasuitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1item)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupDataitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaMagazynitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupMagazynitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridMagazynyitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridFirmaitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupFirmaMagitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZamknijitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bZapiszitem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
