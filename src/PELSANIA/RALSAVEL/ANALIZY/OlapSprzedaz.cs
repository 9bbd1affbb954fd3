/*
 * Lets the user pick firms, warehouses and a date filter for a sales analysis and stores the
 * choice in ANAL_ZAZNACZONE under the current user's ID. On load, two DataTables linked by a
 * relation feed the grids through chained binding sources, so the warehouse grid lists only the
 * warehouses of the current firm. Ticking the DOSTEP checkbox in one grid updates the other. On
 * save, the user's old rows are deleted, then one row is inserted for each checked firm, each
 * checked warehouse and, optionally, the date range. F10 and Esc trigger the same handlers as the
 * two buttons.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
  public partial class OlapSprzedaz : UserControl
  {

    public OlapSprzedaz()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Column indices follow the order in which InitDataSourceFirmaMagazyn adds the columns; for
    /// firms that is ID_FIRMY (hidden), NAZWA (read-only) and DOSTEP (moved first as a narrow
    /// caption-less checkbox). It must run only after the grids have built their columns from bound
    /// data, which OlapSprzedaz_Load checks.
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

    private void InitDataSourceFirmaMagazyn()
    {
      FirmaMagazyn = new System.Data.DataSet("FirmaMagazyn");

      Firma = new System.Data.DataTable("TableFirma");
      Firma.Columns.Add("ID_FIRMY", typeof(Int32));
      Firma.Columns.Add("NAZWA", typeof(String));
      Firma.Columns.Add("DOSTEP", typeof(bool));

      Magazyn = new System.Data.DataTable("TableMagazyn");
      Magazyn.Columns.Add("ID_FIRMY", typeof(Int32));
      Magazyn.Columns.Add("ID_MAGAZYNU", typeof(Int32));
      Magazyn.Columns.Add("NAZWA", typeof(String));
      Magazyn.Columns.Add("DOSTEP", typeof(bool));

      FirmaMagazyn.Tables.Add(Firma);
      FirmaMagazyn.Tables.Add(Magazyn);

      // Adding the relation to the DataSet also adds constraints, so firm IDs must be unique and
      // every warehouse's ID_FIRMY must already exist in Firma.
      System.Data.DataRelation FirMag = new System.Data.DataRelation("FirMag_Rel",
          Firma.Columns[0], Magazyn.Columns[0]);

      FirmaMagazyn.Relations.Add(FirMag);

      try
      {
        var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);

        // Both queries apply the same firm filter (ID_FIRMY <> 0 and MAG = 1), so every loaded
        // warehouse has its parent firm row. Firma is filled first for the same reason. DOSTEP
        // comes back as 0, so every row starts unchecked.
        string selComFirma = "select ID_FIRMY, NAZWA, 0 as DOSTEP from FIRMA where ID_FIRMY <> 0  and MAG = 1 order by ID_FIRMY";
        string selComMag = @"select m.ID_FIRMY, m.ID_MAGAZYNU, m.NAZWA, 0 as DOSTEP from MAGAZYN m inner join FIRMA f on (m.ID_FIRMY = f.ID_FIRMY and f.ID_FIRMY <> 0  and f.MAG = 1)
                                    order by m.ID_FIRMY , m.ID_MAGAZYNU";

        SqlCommand selCommandFirma = new SqlCommand(selComFirma, conn);
        SqlCommand selCommandMag = new SqlCommand(selComMag, conn);

        conn.Open();

        SqlDataAdapter adaptF = new SqlDataAdapter(selCommandFirma);
        SqlDataAdapter adaptM = new SqlDataAdapter(selCommandMag);

        adaptF.Fill(Firma);
        adaptM.Fill(Magazyn);

        conn.Close();
        adaptF.Dispose();

        FirmaBindingSource.DataSource = FirmaMagazyn;
        FirmaBindingSource.DataMember = "TableFirma";
        // Using the relation name as DataMember on the firm binding source makes this list follow
        // the firm source's current position.
        MagazynBindingSource.DataSource = FirmaBindingSource;
        MagazynBindingSource.DataMember = "FirMag_Rel";

      }
      catch (SqlException ex)
      {
        // Only a SqlException is caught. If it happens before the binding sources are set, the
        // grids get no columns and Load skips ConfGrid.
        MSG.Informacja(ex.Message);
      }

    }

    /// <summary>
    /// Value 0 ("Pełny zakres") disables the range editor; values 1 and 2 enable it.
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
    /// Value 0 means all firms and warehouses. bZapisz_Click then writes no firm or warehouse rows,
    /// so disabling both lists only reflects that.
    /// </summary>
    private void radioGroupFirmaMag_EditValueChanged(object sender, EventArgs e)
    {

      if (Convert.ToInt16(radioGroupFirmaMag.EditValue) == 0)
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

    private void OlapSprzedaz_Load(object sender, EventArgs e)
    {
      // The grids are bound before the binding sources receive data; they create their columns
      // once InitDataSourceFirmaMagazyn sets the DataSource and DataMember.
      gridFirma.DataSource = FirmaBindingSource;
      gridMagazyny.DataSource = MagazynBindingSource;

      InitDataSourceFirmaMagazyn();
      if (gridViewFirma.Columns.Count > 0 && gridViewMagazyny.Columns.Count > 0)
        ConfGrid();
    }
    
    /// <summary>
    /// CellValueChanging carries the new value in e.Value, and a checked box converts to 1. Only
    /// the rows the warehouse grid shows are changed, that is, the current firm's warehouses. For
    /// example, checking a firm with 3 warehouses sets DOSTEP on those 3 rows.
    /// </summary>
    private void gridViewFirma_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {
      if(e.Column.FieldName == "DOSTEP")
      {
        if(Convert.ToInt16(e.Value) == 1)
        {
          for (int i = 0; i < gridViewMagazyny.RowCount; i++)
          {
            gridViewMagazyny.SetRowCellValue(gridViewMagazyny.GetRowHandle(i), gridViewMagazyny.Columns["DOSTEP"] , 1);
          }
        }
        else
        {
          for (int i = 0; i < gridViewMagazyny.RowCount; i++)
          {
            gridViewMagazyny.SetRowCellValue(gridViewMagazyny.GetRowHandle(i) , gridViewMagazyny.Columns["DOSTEP"] , 0);
          }
        }
      }
    }

    /// <summary>
    /// Only checking propagates: a checked warehouse checks the firm row focused in the firm grid,
    /// while unchecking a warehouse leaves the firm as it is.
    /// </summary>
    private void gridViewMagazyny_CellValueChanging(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
    {

      if (e.Column.FieldName == "DOSTEP")
      {
        if (Convert.ToInt16(e.Value) == 1)
        {
          gridViewFirma.SetFocusedRowCellValue(gridViewFirma.Columns["DOSTEP"] , 1);
        }
      }
    }

    /// <summary>
    /// Nothing is written to the database on this path.
    /// </summary>
    private void bZamknij_Click(object sender, EventArgs e)
    {
      this.ParentForm.DialogResult = DialogResult.Cancel;
      this.ParentForm.Close();
    }

    /// <summary>
    /// The date order is checked whatever date type is selected, even "Pełny zakres".
    /// </summary>
    private void bZapisz_Click(object sender, EventArgs e)
    {
      
      if (Convert.ToDateTime(zakresCzasu1.RetDataOD) > Convert.ToDateTime(zakresCzasu1.RetDataDO))
      {
        MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
        return;
      }

      // Runs after the date check, so a rejected range leaves the user's earlier rows as they
      // were.
      SkasujZaznaczoneUzytkownika();

      // Each loop stops at its first failed insert, but rows inserted before the failure remain,
      // and the warehouse loop still runs after the firm loop breaks. The warehouse loop walks
      // every Magazyn row, not only the rows of the current firm.
      if (Convert.ToInt16(radioGroupFirmaMag.EditValue) != 0)
      {
        foreach (System.Data.DataRow row in Firma.Rows)
        {
          if (ZapiszDoBazyFirmy(row[0] , row[2]) == false)
            break;
        }

        foreach (System.Data.DataRow row in Magazyn.Rows)
        {
          if (ZapiszDoBazyMagazyny(row[1] , row[3]) == false)
            break;
        }
      }

      // A date row is written only when the range editor reports a nonzero range kind and the
      // radio value is 1 or 2.
      if (zakresCzasu1.RetRodzajZakresu != 0)
      {
        switch (Convert.ToInt16(radioGroupData.EditValue))
        {
          case 1:
            ZapiszDoBazyDaty(Uzycie.DataWystawienia);
            break;
          case 2:
            ZapiszDoBazyDaty(Uzycie.DataWydania);
            break;
          default:
            break;
        }
      }
      // For a form shown with ShowDialog, setting DialogResult is enough to close it.
      this.ParentForm.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Writes one row with ID 0 and both range ends. Unlike the other writers it catches nothing,
    /// so a SqlException leaves bZapisz_Click before DialogResult is set.
    /// </summary>
    private void ZapiszDoBazyDaty(Uzycie data)
    {
      string insertSQL = @"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)";

      var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
      SqlCommand myCommand = new SqlCommand(insertSQL, conn);

      myCommand.Parameters.Add("id_sesji" , System.Data.SqlDbType.Int);
      myCommand.Parameters["id_sesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
      myCommand.Parameters.Add("uzycie", System.Data.SqlDbType.Int);
      myCommand.Parameters["uzycie"].Value = Convert.ToInt16(data);

      myCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
      myCommand.Parameters["id"].Value = 0;

      myCommand.Parameters.Add("data_do", System.Data.SqlDbType.DateTime);
      myCommand.Parameters["data_do"].Value = zakresCzasu1.RetDataDO;
      myCommand.Parameters.Add("data_od", System.Data.SqlDbType.DateTime);
      myCommand.Parameters["data_od"].Value = zakresCzasu1.RetDataOD;

      conn.Open();
      myCommand.ExecuteNonQuery();
      conn.Close();
    }

    /// <summary>
    /// The user's ID serves as ID_SESJI, so this removes everything the user saved before and each
    /// save replaces the previous selection. On failure the message is shown and saving continues.
    /// </summary>
    private void SkasujZaznaczoneUzytkownika()
    {
      try
      {
        var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
        SqlCommand myCommand = new SqlCommand("DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", conn);
        myCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
        myCommand.Parameters["id"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;

        conn.Open();
        myCommand.ExecuteNonQuery();
        conn.Close();
      }
      catch (SqlException ex)
      {
        MSG.Informacja(ex.Message);
      }
    }

    /// <summary>
    /// Returns true when the firm is unchecked (nothing to write) or the insert succeeds, and false
    /// only on a SqlException, which stops the caller's loop.
    /// </summary>
    private bool ZapiszDoBazyFirmy(object _idFirmy, object _dostep)
    {
      if (Convert.ToBoolean(_dostep))
      {
        try
        {
          string insertSQL = "INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)";

          var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
          SqlCommand myCommand = new SqlCommand(insertSQL, conn);

          myCommand.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
          myCommand.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
          myCommand.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
          myCommand.Parameters["Uzycie"].Value = Uzycie.Firma;
          myCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
          myCommand.Parameters["id"].Value = Convert.ToInt32(_idFirmy);

          conn.Open();
          myCommand.ExecuteNonQuery();
          conn.Close();

          return true;
        }
        catch (SqlException ex)
        {

          MSG.Informacja(ex.Message);
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Works like ZapiszDoBazyFirmy but tags the row with Uzycie.Magazyn; the ID written is
    /// ID_MAGAZYNU (row[1]), not the firm ID.
    /// </summary>
    private bool ZapiszDoBazyMagazyny(object _idMagazynu, object _dostep)
    {
      if (Convert.ToBoolean(_dostep))
      {
        try
        {
          string insertSQL = "INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@IdSesji, @Uzycie, @id)";

          var conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString);
          SqlCommand myCommand = new SqlCommand(insertSQL, conn);

          myCommand.Parameters.Add("IdSesji", System.Data.SqlDbType.Int);
          myCommand.Parameters["IdSesji"].Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
          myCommand.Parameters.Add("Uzycie", System.Data.SqlDbType.Int);
          myCommand.Parameters["Uzycie"].Value = Uzycie.Magazyn;
          myCommand.Parameters.Add("id", System.Data.SqlDbType.Int);
          myCommand.Parameters["id"].Value = Convert.ToInt32(_idMagazynu);

          conn.Open();
          myCommand.ExecuteNonQuery();
          conn.Close();
          return true;
        }
        catch (SqlException ex)
        {

          MSG.Informacja(ex.Message);
          return false;
        }
      }
      return true;
    }

    /// <summary>
    /// Uses PerformClick, so the keys go through the same handlers as the buttons, including the
    /// date check on F10.
    /// </summary>
    public void OlapSprzedaz_KeyDown(object sender, KeyEventArgs e)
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
