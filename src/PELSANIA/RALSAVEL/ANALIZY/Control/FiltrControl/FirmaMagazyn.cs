/*
 * Loads companies (FIRMA rows with MAG = 1 and a nonzero ID) and their warehouses into two related
 * DataTables, shows them in two linked grids with a DOSTEP check column, and writes the checked
 * IDs to ANAL_ZAZNACZONE. On Load the grids are bound to two BindingSources, and outside design
 * mode the tables are filled, the columns are set up and the grid groups are enabled to match the
 * radio group. The warehouse source is chained through the relation, so the warehouse grid lists
 * only the focused company's warehouses. Zapisz needs the tables that Load creates, and in "all"
 * mode it writes nothing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.Common;
using PELSANIA.RALSAVEL.Administrator;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace PELSANIA.RALSAVEL.ANALIZY.Control.FiltrControl
{
    public partial class FirmaMagazyn : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Holds both tables and the FirMag_Rel relation; it and the tables stay null until
        /// InitDataSourceFirmaMagazyn runs from Load.
        /// </summary>
        private DataSet FirmaMagazynDataSet;
        private DataTable FirmaDataTable;
        private DataTable MagazynDataTable;

        /// <summary>
        /// Created with the control so Load can bind the grids before any data exists.
        /// </summary>
        private BindingSource FirmaBindingSource = new BindingSource();
        private BindingSource MagazynBindingSource = new BindingSource();
	
        public FirmaMagazyn()
        {
            InitializeComponent();
        }

        #region Private Methods

        /// <summary>
        /// Columns are addressed by position, so each setting depends on the column order of the
        /// tables built in InitDataSourceFirmaMagazyn; reordering those columns changes which
        /// column each line affects.
        /// </summary>
        void ConfGrid()
        {
            gridViewFirma.OptionsView.ShowGroupPanel = false;
            // The DataSet has a relation, so the company grid could show nested warehouse details;
            // turning master mode off keeps it flat, with warehouses only in the second grid.
            gridViewFirma.OptionsDetail.EnableMasterViewMode = false;
            gridViewFirma.Columns[0].Visible = false;
            gridViewFirma.Columns[1].VisibleIndex = 1;
            gridViewFirma.Columns[1].OptionsColumn.ReadOnly = true;
            gridViewFirma.Columns[1].OptionsColumn.AllowEdit = false;
            gridViewFirma.Columns[1].OptionsColumn.AllowFocus = false;

            // Moves the DOSTEP check column to the first visible position as a narrow column with
            // no caption.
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
        /// Column names match the SELECT aliases so Fill maps the query results by name. DOSTEP is
        /// selected as 0, so every row starts unchecked.
        /// </summary>
        private void InitDataSourceFirmaMagazyn()
        {
            FirmaMagazynDataSet = new DataSet("FirmaMagazyn");
            FirmaDataTable  = new DataTable("TableFirma");
            FirmaDataTable.Columns.Add("ID_FIRMY", typeof(int));
            FirmaDataTable.Columns.Add("NAZWA", typeof(string));
            FirmaDataTable.Columns.Add("DOSTEP", typeof(bool));

            MagazynDataTable = new DataTable("TableMagazyn");
            MagazynDataTable.Columns.Add("ID_FIRMY", typeof(int));
            MagazynDataTable.Columns.Add("ID_MAGAZYNU", typeof(int));
            MagazynDataTable.Columns.Add("NAZWA", typeof(string));
            MagazynDataTable.Columns.Add("DOSTEP", typeof(bool));
            
            FirmaMagazynDataSet.Tables.Add(FirmaDataTable);
            FirmaMagazynDataSet.Tables.Add(MagazynDataTable);

            // The relation adds a foreign key from warehouse ID_FIRMY to company ID_FIRMY.
            // Companies are therefore filled first, and the warehouse query joins on the same
            // company filter, so each child row has a parent.
            DataRelation FirMag = new DataRelation("FirMag_Rel", FirmaDataTable.Columns[0], MagazynDataTable.Columns[0]);
            FirmaMagazynDataSet.Relations.Add(FirMag);

            SqlConnection myConnection = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            string selectFirma = "select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA where ID_FIRMY <> 0 " +
                                 " and MAG = 1 order by ID_FIRMY";
            string selectMagazyn = @"select m.ID_FIRMY, m.ID_MAGAZYNU, m.NAZWA, 0 as DOSTEP from MAGAZYN m inner join FIRMA f on (m.ID_FIRMY = f.ID_FIRMY and f.ID_FIRMY <> 0 " +
                                    " and f.MAG = 1)\r\n                                    order by m.ID_FIRMY , m.ID_MAGAZYNU";
            SqlCommand FirmaCommand = new SqlCommand(selectFirma, myConnection);
            SqlCommand MagazynCommand = new SqlCommand(selectMagazyn, myConnection);
            try
            {
                myConnection.Open();
                SqlDataAdapter DataAdapterFirma = new SqlDataAdapter(FirmaCommand);
                SqlDataAdapter DataAdapterMagazyn = new SqlDataAdapter(MagazynCommand);

                DataAdapterFirma.Fill(FirmaDataTable);
                DataAdapterMagazyn.Fill(MagazynDataTable);

                myConnection.Close();
                DataAdapterFirma.Dispose();    

                // The company source must have its data before the warehouse source takes it as
                // DataSource with the relation name as DataMember. The warehouse list then follows
                // the current company row.
                FirmaBindingSource.DataSource = FirmaMagazynDataSet;
                FirmaBindingSource.DataMember = "TableFirma";
                
                MagazynBindingSource.DataSource = FirmaBindingSource;
                MagazynBindingSource.DataMember = "FirMag_Rel";
            }
            catch (SqlException ex)
            {
                // Only SqlException is caught. Its message is shown and the control keeps whatever
                // rows were filled.
                MSG.Informacja(ex.Message); 
            }
        }

        #endregion

        #region Event Handler

        private void FirmaMagazyn_Load(object sender, EventArgs e)
        {
            gridControlFirma.DataSource = FirmaBindingSource;
            gridControlMagazyn.DataSource = MagazynBindingSource;

            // ConfGrid indexes columns directly, so it runs only once both views have columns.
            if (!this.DesignMode)
            {
                InitDataSourceFirmaMagazyn();    
                if (gridViewFirma.Columns.Count > 0 && gridViewMagazyny.Columns.Count > 0)
                    ConfGrid();
                GroupFirmaMagazynEnabled();
            }
        }

        private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
        {
            GroupFirmaMagazynEnabled();
        }

        private void GroupFirmaMagazynEnabled()
        {
            // The groups are enabled only for radio value 1 ("Wybrane"). Value 0 ("Wszystkie")
            // disables both lists. Load calls this for the initial value 0.
            layoutControlGroupFirma.Enabled = (Convert.ToInt16(radioGroupFirmaMag.EditValue)!=0);
            layoutControlGroupMagazyn.Enabled = (Convert.ToInt16(radioGroupFirmaMag.EditValue) != 0);
        }

        public void Zapisz()
        {
            // In "selected" mode, each checked company inserts its ID_FIRMY (column 0) and each
            // checked warehouse inserts its ID_MAGAZYNU (column 1), one connection per insert.
            // Warehouse checks are read from the whole table, not just the focused company's rows.
            // Example: companies 3 and 5 plus warehouse 12 checked gives three inserts.
            if (Convert.ToInt16(radioGroupFirmaMag.EditValue) != 0)
            {
                foreach (DataRow rrow in FirmaDataTable.Rows)
                {
                    if ((bool)rrow[2])
                    {
                        ZapiszDoBazyFirmy((int) rrow[0]);
                    }
                }
                foreach (DataRow rrow in MagazynDataTable.Rows)
                {
                    if ((bool)rrow[3])
                    {
                        ZapiszDoBazyMagazyny((int)rrow[1]);
                    }
                }
            }

        }

        private void ZapiszDoBazyFirmy(int idFirmy)
        {
            SqlConnection conSql = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            // ID_SESJI receives the user's ID, and UZYCIE tells company rows from warehouse rows
            // in the shared table. Errors from Open or ExecuteNonQuery pass to the caller of
            // Zapisz.
            SqlCommand cmdSql=new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)", conSql);
            cmdSql.Parameters.Add("IdSesji", SqlDbType.Int);
            cmdSql.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
            cmdSql.Parameters.Add("Uzycie", SqlDbType.Int);
            cmdSql.Parameters["Uzycie"].Value = Uzycie.Firma;
            cmdSql.Parameters.Add("id", SqlDbType.Int);
            cmdSql.Parameters["id"].Value = Convert.ToInt32(idFirmy);
            conSql.Open();
            cmdSql.ExecuteNonQuery();
            conSql.Close();
        }

        private void ZapiszDoBazyMagazyny(int idMagazynu)
        {
            SqlConnection conSql = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
            SqlCommand cmdSql = new SqlCommand("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)", conSql);
            cmdSql.Parameters.Add("IdSesji", SqlDbType.Int);
            cmdSql.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
            cmdSql.Parameters.Add("Uzycie", SqlDbType.Int);
            cmdSql.Parameters["Uzycie"].Value = Uzycie.Magazyn;
            cmdSql.Parameters.Add("id", SqlDbType.Int);
            cmdSql.Parameters["id"].Value = Convert.ToInt32(idMagazynu);
            conSql.Open();
            cmdSql.ExecuteNonQuery();
            conSql.Close();
        }

        private void gridViewFirma_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // e.Value is the new value. Checking converts true to 1 and copies 1 to every row in
            // the warehouse view, which through the relation holds the focused company's
            // warehouses. Unchecking copies 0 to them.
            if (e.Column.FieldName == "DOSTEP")
            {
                if (Convert.ToInt16(e.Value) == 1)
                {
                    for (int i = 0; i < gridViewMagazyny.RowCount; i++)
                    {
                        gridViewMagazyny.SetRowCellValue(gridViewMagazyny.GetRowHandle(i),
                                                         gridViewMagazyny.Columns["DOSTEP"], 1);
                    }
                }
                else
                {
                    for (int i = 0; i < gridViewMagazyny.RowCount; i++)
                    {
                        gridViewMagazyny.SetRowCellValue(gridViewMagazyny.GetRowHandle(i),
                                                         gridViewMagazyny.Columns["DOSTEP"], 0);
                    }
                }
            }
        }

        private void gridViewMagazyny_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "DOSTEP")
            {
                // Checking a warehouse also checks the focused company row. Unchecking a warehouse
                // leaves the company unchanged.
                if (Convert.ToInt16(e.Value) == 1)
                {
                    gridViewFirma.SetFocusedRowCellValue(gridViewFirma.Columns["DOSTEP"], 1);
                }
            }            
        }
        #endregion
    }
}
