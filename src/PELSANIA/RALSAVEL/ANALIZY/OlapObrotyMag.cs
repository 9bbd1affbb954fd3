/*
 * Lets the user pick firms, warehouses and a date range, then stores the choice as rows in
 * ANAL_ZAZNACZONE keyed by the current user's ID. On load, InitDataSourceFirmaMagazyn fills two
 * related DataTables, the binding sources chain them so the warehouse grid follows the focused
 * firm, and ConfGrid then formats the generated columns. Ticking a firm ticks its listed
 * warehouses, and ticking a warehouse ticks its firm. Saving checks the date range, deletes the
 * user's earlier rows, inserts one row per ticked firm and warehouse and, when a date range is
 * chosen, one date row, then sets the parent form's DialogResult.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.Administrator;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class OlapObrotyMag : UserControl
    {

        /// <summary>
        /// Holds both tables and the FirMag_Rel relation; Firma and Magazyn are read again by
        /// bZapisz_Click to find the ticked rows.
        /// </summary>
        DataSet FirmaMagazyn;
        DataTable Firma;
        DataTable Magazyn;
        /// <summary>
        /// The warehouse source uses the firm source as its data source and the relation name as
        /// its member, so it lists only the warehouses of the firm row that is current.
        /// </summary>
        BindingSource FirmaBindingSource = new BindingSource();
        BindingSource MagazynBindingSource = new BindingSource();

        public OlapObrotyMag()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Columns are addressed by position, so this depends on the column order of the bound
        /// tables and must run only after the views have generated columns. For firms, 0 is
        /// ID_FIRMY (hidden), 1 is NAZWA (read-only) and 2 is DOSTEP, moved first as a narrow tick
        /// column.
        /// </summary>
        void ConfGrid()
        {
            gridViewFirma.OptionsView.ShowGroupPanel = false;
            // With master view off, the firm grid does not offer FirMag_Rel child rows as nested
            // details.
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

            // The same positional settings are applied to the warehouse view's own column list.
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

        private void InitDataSourceFirmaMagazyn()
        {
            FirmaMagazyn = new DataSet("FirmaMagazyn");
            Firma = new DataTable("TableFirma");
            Firma.Columns.Add("ID_FIRMY", typeof(System.Int32));
            Firma.Columns.Add("NAZWA", typeof(System.String));
            Firma.Columns.Add("DOSTEP", typeof(System.Boolean));
            
            Magazyn = new DataTable("TableMagazyn");
            Magazyn.Columns.Add("ID_FIRMY", typeof(System.Int32));
            Magazyn.Columns.Add("ID_MAGAZYNU", typeof(System.Int32));
            Magazyn.Columns.Add("NAZWA", typeof(System.String));
            Magazyn.Columns.Add("DOSTEP", typeof(System.Boolean));
            
            FirmaMagazyn.Tables.Add(Firma);
            FirmaMagazyn.Tables.Add(Magazyn);
            // By default a DataRelation adds a unique constraint on Firma.ID_FIRMY and a foreign
            // key on Magazyn.ID_FIRMY, so every warehouse row needs its firm loaded; the warehouse
            // query joins FIRMA with the same filter as selFirma to keep that true.
            DataRelation relation = new DataRelation("FirMag_Rel", Firma.Columns[0], Magazyn.Columns[0]);
            FirmaMagazyn.Relations.Add(relation);

            try
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(((PELSANIA.RALSAVEL.Administrator.RalsavelDatabase)Data.MainDB).ConnectionString);

                // Selecting 0 as DOSTEP makes every firm and warehouse start unticked.
                string selFirma = "select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA where ID_FIRMY <> 0  and MAG = 1 order by ID_FIRMY";
                string selMagazyn = @"select m.ID_FIRMY, m.ID_MAGAZYNU, m.NAZWA, 0 as DOSTEP from MAGAZYN m inner join FIRMA f on (m.ID_FIRMY = f.ID_FIRMY and f.ID_FIRMY <> 0  and f.MAG = 1)
                                    order by m.ID_FIRMY , m.ID_MAGAZYNU";
                System.Data.SqlClient.SqlCommand cmdF = new System.Data.SqlClient.SqlCommand( selFirma, conn );
                System.Data.SqlClient.SqlCommand cmdM = new System.Data.SqlClient.SqlCommand( selMagazyn, conn );

                // The connection is opened once so both Fill calls run on it.
                conn.Open();

                System.Data.SqlClient.SqlDataAdapter daF = new System.Data.SqlClient.SqlDataAdapter( cmdF );
                System.Data.SqlClient.SqlDataAdapter daM = new System.Data.SqlClient.SqlDataAdapter( cmdM );

                daF.Fill(Firma);
                daM.Fill(Magazyn);

                conn.Close();
                daF.Dispose();

                // The grids were bound to these sources in the Load handler, so setting DataSource
                // here is what gives them rows and columns.
                FirmaBindingSource.DataSource = FirmaMagazyn;
                FirmaBindingSource.DataMember = "TableFirma";
                MagazynBindingSource.DataSource = FirmaBindingSource;
                MagazynBindingSource.DataMember = "FirMag_Rel";
            }
            catch ( System.Data.SqlClient.SqlException ex )
            {
                // Only SqlException is caught; the binding sources then keep no data source and
                // the views get no columns, which the Load handler checks.
                MSG.Informacja(ex.Message);
            }
        }

        /// <summary>
        /// Option 0 means the full range, so the range editor is usable only for option 1; the
        /// designer also starts it disabled with value 0.
        /// </summary>
        private void radioGroupData_EditValueChanged( object sender, EventArgs e )
        {
            if ( Convert.ToInt16( radioGroupData.EditValue ) == 0 )
            {
                zakresCzasu1.Enabled = false;
            }
            else
            {
                zakresCzasu1.Enabled = true;
            }
        }
        /// <summary>
        /// Option 0 covers all firms and warehouses, so both lists are disabled and bZapisz_Click
        /// ignores their ticks.
        /// </summary>
        private void radioGroupFirmaMag_EditValueChanged( object sender, EventArgs e )
        {
            if ( Convert.ToInt16( radioGroupFirmaMag.EditValue ) == 0 )
            {
                groupFirmaitem.Enabled = false; 
                groupMagazynitem.Enabled = false; 
            }
            else            
            {
                groupFirmaitem.Enabled = true;
                groupMagazynitem.Enabled = true;
            }
        }
        private void OlapObrotyMag_Load( object sender, EventArgs e )
        {
            // Bound before the data exists; the sources stay empty until
            // InitDataSourceFirmaMagazyn sets their DataSource.
            gridFirma.DataSource = FirmaBindingSource;
            gridMagazyny.DataSource = MagazynBindingSource;
            InitDataSourceFirmaMagazyn();
            // If loading failed the views have no columns, and ConfGrid's index access would
            // throw, so it is skipped.
            if (gridViewFirma.Columns.Count > 0 && gridViewMagazyny.Columns.Count > 0)
                ConfGrid();
        }
        /// <summary>
        /// The edited firm row is the focused one, and through the relation the warehouse view
        /// shows only that firm's warehouses, so RowCount covers them. A tick gives a Boolean
        /// e.Value; Convert.ToInt16 turns true into 1 and false into 0. Example: ticking a firm
        /// with three warehouses sets DOSTEP on those three rows.
        /// </summary>
        private void gridViewFirma_CellValueChanging( object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e )
        {
                if ( e.Column.FieldName == "DOSTEP" )
                {
                    if ( Convert.ToInt16( e.Value ) == 1 )
                    {
                        for ( int i = 0; i < gridViewMagazyny.RowCount; i++ )
                        {
                            gridViewMagazyny.SetRowCellValue( gridViewMagazyny.GetRowHandle( i), gridViewMagazyny.Columns["DOSTEP"], 1 );
                        }
                    }
                    else
                    {
                        for ( int i = 0; i < gridViewMagazyny.RowCount; i++ )
                        {
                            gridViewMagazyny.SetRowCellValue( gridViewMagazyny.GetRowHandle( i), gridViewMagazyny.Columns["DOSTEP"], 0 );
                        }
                    }
                }
        }

        /// <summary>
        /// Ticking a warehouse also ticks the focused firm, which is its parent; unticking one
        /// leaves the firm as it is.
        /// </summary>
        private void gridViewMagazyny_CellValueChanging( object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e )
        {
            if ( e.Column.FieldName == "DOSTEP" )
            {
                if ( Convert.ToInt16( e.Value ) == 1 )
                {
                    gridViewFirma.SetFocusedRowCellValue(gridViewFirma.Columns["DOSTEP"], 1 );
                }
            }
        }

        /// <summary>
        /// ParentForm is used directly, so the control must be hosted on a form.
        /// </summary>
        private void bZamknij_Click( object sender, EventArgs e)
        {
            ParentForm.DialogResult = DialogResult.Cancel;
            ParentForm.Close();
        }

        /// <summary>
        /// Earlier choices for this user are deleted first, so each save replaces them. The delete
        /// runs after the date check, so an invalid range returns with the earlier choices kept.
        /// </summary>
        private void bZapisz_Click( object sender, EventArgs e )
        {
            // Equal dates pass; only a start later than the end is rejected.
            if ( Convert.ToDateTime(zakresCzasu1.RetDataOD) > Convert.ToDateTime(zakresCzasu1.RetDataDO) )
            {
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }
            SkasujZaznaczoneUzytkownika(); 

            // With option 0 no firm or warehouse rows are written, so after the delete the user
            // has none of them.
            if ( Convert.ToInt16(radioGroupFirmaMag.EditValue) != 0 )
            {            
                foreach ( DataRow r in Firma.Rows )
                {
                    // r[0] is ID_FIRMY and r[2] is DOSTEP. False comes only after a SqlException,
                    // so break skips the remaining firms, but the warehouse loop still runs.
                    if ( ! ZapiszDoBazyFirmy( r[0], r[2] ) ) 
                        break;
                }

                foreach ( DataRow r in Magazyn.Rows )
                {
                    // r[1] is ID_MAGAZYNU and r[3] is DOSTEP; warehouse rows store only the
                    // warehouse ID, not its firm.
                    if (! ZapiszDoBazyMagazyny( r[1], r[3]) )
                        break;
                }
            }

            // A date row is written only when "Data wystawienia" is chosen and the range type is
            // non-zero.
            if ( zakresCzasu1.RetRodzajZakresu != 0 && Convert.ToInt16(radioGroupData.EditValue) == 1 )
            {
                ZapiszDoBazyDaty(Uzycie.DataWystawienieObrotMag);
            }

            // Setting DialogResult on a form shown with ShowDialog closes it, so this path needs
            // no Close call, unlike bZamknij_Click.
            ParentForm.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Writes one row with ID 0 and the chosen range. There is no catch here, so a SqlException
        /// leaves bZapisz_Click before DialogResult is set, with the firm and warehouse rows
        /// already written.
        /// </summary>
        private void ZapiszDoBazyDaty( Uzycie data )
        {
            string SelectString = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection( ((RalsavelDatabase)Data.MainDB).ConnectionString );
            System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand( SelectString, conn );

            cmd.Parameters.Add("id_sesji", System.Data.SqlDbType.Int);
            // ID_SESJI receives the user ID, so saved rows belong to the user rather than to a
            // session.
            cmd.Parameters["id_sesji"].Value = Data.User.ID_UZYTKOWNIKA;
            cmd.Parameters.Add("uzycie", System.Data.SqlDbType.Int);
            cmd.Parameters["uzycie"].Value = Convert.ToInt16( data ) ;
            cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
            cmd.Parameters["id"].Value = 0;
            cmd.Parameters.Add("data_do", System.Data.SqlDbType.DateTime);
            cmd.Parameters["data_do"].Value = zakresCzasu1.RetDataDO;
            cmd.Parameters.Add("data_od", System.Data.SqlDbType.DateTime);
            cmd.Parameters["data_od"].Value = zakresCzasu1.RetDataOD;

            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();

        }
        /// <summary>
        /// Deletes every row of this user whatever its UZYCIE. On a SqlException the message is
        /// shown and bZapisz_Click still goes on to insert.
        /// </summary>
        private void SkasujZaznaczoneUzytkownika()
        {
            try
            {
                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection( ((RalsavelDatabase)Data.MainDB).ConnectionString );
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand( "DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", conn );

                cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
                cmd.Parameters["id"].Value = Data.User.ID_UZYTKOWNIKA;

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            catch ( System.Data.SqlClient.SqlException ex )
            {
                MSG.Informacja(ex.Message);
            }
        }
        /// <summary>
        /// Returns true when the firm is not ticked (nothing to write) or the insert succeeded;
        /// false only on a SqlException, which the caller uses to stop its loop.
        /// </summary>
        private bool ZapiszDoBazyFirmy( object _idFirmy, object _dostep )
        {
            if ( Convert.ToBoolean( _dostep ) )
            {
                try
                {
                    System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection( ((RalsavelDatabase)Data.MainDB).ConnectionString );
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand( "INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)", conn );

                    cmd.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    cmd.Parameters["IdSesji"].Value = Data.User.ID_UZYTKOWNIKA;
                    cmd.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    cmd.Parameters["Uzycie"].Value = Uzycie.Firma;
                    cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
                    cmd.Parameters["id"].Value = Convert.ToInt32( _idFirmy );

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();

                    return true;
                }
                catch ( System.Data.SqlClient.SqlException ex )
                {
                    MSG.Informacja(ex.Message);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Same pattern as ZapiszDoBazyFirmy, with UZYCIE set to Uzycie.Magazyn and the warehouse
        /// ID stored.
        /// </summary>
        private bool ZapiszDoBazyMagazyny( object _idMagazynu, object _dostep )
        {
            if ( Convert.ToBoolean( _dostep ) )
            {
                try
                {
                    System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection( ((RalsavelDatabase)Data.MainDB).ConnectionString );
                    System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand( "INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)", conn );

                    cmd.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
                    cmd.Parameters["IdSesji"].Value = Data.User.ID_UZYTKOWNIKA;
                    cmd.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
                    cmd.Parameters["Uzycie"].Value = Uzycie.Magazyn;
                    cmd.Parameters.Add("id", System.Data.SqlDbType.Int);
                    cmd.Parameters["id"].Value = Convert.ToInt32( _idMagazynu );

                    conn.Open();
                    cmd.ExecuteNonQuery();
                    conn.Close();

                    return true;
                }
                catch ( System.Data.SqlClient.SqlException ex )
                {
                    MSG.Informacja(ex.Message);
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// F10 and Escape go through PerformClick, so keys and buttons share the same handlers,
        /// matching the F10 and Esc captions shown above the buttons.
        /// </summary>
        public void OlapObrotyMag_KeyDown(object sender, KeyEventArgs e)
		{
		    if(e.KeyCode == Keys.F10)
			{
				bZapisz.PerformClick();
			}
			if(e.KeyCode == Keys.Escape)
			{
				bZamknij.PerformClick();
			}
		}
    }
}
