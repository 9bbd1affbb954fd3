/*
 * Handles the main form's ribbon and toolbar commands. These print the pivot export grid together
 * with the chart, save and restore a user's pivot and chart layout through stored procedures, and
 * check which program codes exist in the database. They also toggle favourite analyses, generate
 * the time dimension and open the add and edit dialogs for analyses and views. Saving turns
 * CurrentPivot and CurrentChart into strings sent with the user and analysis ids from Glo; reading
 * reverses this and rebinds the chart to the pivot. Each database call opens its own SqlConnection
 * from DbConnectionString and catches failures locally, reporting them through MSG.Blad or a
 * message box. The add and edit handlers reload the current list by replaying the last clicked
 * navigation link, then refocus the affected row.
 */
using DevExpress.XtraPrintingLinks;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraCharts;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using System.Xml;
using System.IO;

namespace OlapBrowser_v2
{
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region MENU
        /// <summary>
        /// Builds two separate print documents: the export grid in the default orientation, and the
        /// chart in landscape with smart vertical splitting. The chart pages are then appended to
        /// the grid's page collection, so a single print dialog covers both, grid pages first.
        /// </summary>
        private void Drukuj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The grid document is created after this call returns, so it reflects whatever state
            // RefreshExport leaves in exportGrid.
            RefreshExport();

            PrintableComponentLink link1 = new PrintableComponentLink(new PrintingSystem());
            link1.Component = exportGrid;
            link1.CreateDocument();
            PrintableComponentLink link2 = new PrintableComponentLink(new PrintingSystem());
            link2.Component = CurrentChart;
            link2.VerticalContentSplitting = VerticalContentSplitting.Smart;
            link2.Landscape = true;
            link2.CreateDocument();
            // Runs after both CreateDocument calls so the chart's generated pages exist when they
            // are added to the grid document.
            link1.PrintingSystem.Pages.AddRange(link2.PrintingSystem.Pages);
            link1.PrintDlg();
        }

        /// <summary>
        /// Same page assembly as Drukuj_ItemClick, but it ends in a preview window instead of the
        /// print dialog, so changes to the composition belong in both handlers.
        /// </summary>
        private void PodgladDrukuj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshExport();

            PrintableComponentLink link1 = new PrintableComponentLink(new PrintingSystem());
            link1.Component = exportGrid;
            link1.CreateDocument();

            PrintableComponentLink link2 = new PrintableComponentLink(new PrintingSystem());
            link2.Component = CurrentChart;
            link2.VerticalContentSplitting = VerticalContentSplitting.Smart;
            link2.Landscape = true;
            link2.CreateDocument();

            link1.PrintingSystem.Pages.AddRange(link2.PrintingSystem.Pages);
            link1.ShowPreview();
        }

        private void SaveConf_ItemClick(object sender, ItemClickEventArgs e)
        {
            ZapisKonfiguracji();
        }

        /// <summary>
        /// Saves one layout for every user in the list whose Dostep flag is true, keyed by
        /// usr.IdUzytkownika and the analysis id from Glo.GetIdUzytkAnalizy. Pivot and chart are
        /// serialized once, before the loop, and the same two strings go to every user. Unlike the
        /// parameterless overload, it never checks for an existing configuration and never asks
        /// before overwriting.
        /// </summary>
        private void ZapisKonfiguracji(SortableBindingList<ListUserDostep> user)
        {
            Stream streamPivot = new MemoryStream();
            Stream streamChart = new MemoryStream();
            CurrentPivot.SaveLayoutToStream(streamPivot, DevExpress.Utils.OptionsLayoutBase.FullLayout);
            CurrentChart.SaveToStream(streamChart);

            // Both streams must be rewound after writing; otherwise ReadToEnd would start at the
            // end and read nothing.
            streamPivot.Seek(0, SeekOrigin.Begin);
            streamChart.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(streamPivot);
            StreamReader srChart = new StreamReader(streamChart);

            // Read once here, outside the loop, because a StreamReader is consumed by ReadToEnd;
            // every user then receives identical text.
            string konf = sr.ReadToEnd();
            string konfWykres = srChart.ReadToEnd();

            try
            {
                List<PivotGridField> f = CurrentPivot.GetFieldsByArea(PivotArea.ColumnArea);
                List<PivotGridField> fa = CurrentPivot.GetFieldsByArea(PivotArea.DataArea);
                List<PivotGridField> fi = CurrentPivot.GetFieldsByArea(PivotArea.RowArea);
                List<PivotGridField> p = CurrentPivot.GetFieldsByArea(PivotArea.FilterArea);

                // When all four pivot areas are empty, nothing is written for anyone. The layout
                // has already been serialized at this point; only the database writes are skipped.
                if (f.Count == 0 && fa.Count == 0 && fi.Count == 0 && p.Count == 0)
                {
                    MessageBox.Show("Należy wybrać co najmniej jedno pole.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    foreach (ListUserDostep usr in user)
                    {
                        if (usr.Dostep == true)
                        {
                            SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                            SqlCommand myCommand = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", myConnection);
                            myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", usr.IdUzytkownika)).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Glo.GetIdUzytkAnalizy)).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@konf", konf)).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@konfWykres", konfWykres)).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;

                            myCommand.CommandType = CommandType.StoredProcedure;

                            myConnection.Open();
                            myCommand.ExecuteNonQuery();
                            myConnection.Close();

                            // The procedure signals success with return value 1. Any other value
                            // shows an error box for that user and the loop continues, so several
                            // failing users give several boxes.
                            if ((int)myCommand.Parameters["@return_value"].Value != 1)
                            {
                                MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }//if
                        }//if - dostep
                    }//foreach
                }//else
            }
            catch (SqlException ex)
            {
                // The handler sits outside the loop, so a SqlException for one user ends the loop:
                // users after it are not saved, while those before it keep their new layout.
                if (Glo.DEBUG == 1)
                    MSG.Blad(ex.Message);
                else MSG.Blad("Wystąpił problem podczas zapisu konfiguracji analizy.");
            }
        }

        /// <summary>
        /// Saves the current layout for the signed-in user (Glo.GetIdUzytkownika) and the current
        /// analysis. It first counts existing rows with SprIstnieniaKonfiguracji. Zero saves at
        /// once; otherwise the user is asked to confirm overwriting, and answering No leaves the
        /// stored layout untouched. Both paths call the same stored procedure with the same
        /// parameters; the only difference is the confirmation.
        /// </summary>
        private void ZapisKonfiguracji()
        {
            Stream streamPivot = new MemoryStream();
            Stream streamChart = new MemoryStream();
            // Serialization runs before the try block, so only SqlExceptions raised later in the
            // method are caught by the handler below.
            CurrentPivot.SaveLayoutToStream(streamPivot, DevExpress.Utils.OptionsLayoutBase.FullLayout);
            CurrentChart.SaveToStream(streamChart);

            streamPivot.Seek(0, SeekOrigin.Begin);
            streamChart.Seek(0, SeekOrigin.Begin);
            StreamReader sr = new StreamReader(streamPivot);
            StreamReader srChart = new StreamReader(streamChart);

            try
            {
                List<PivotGridField> f = CurrentPivot.GetFieldsByArea(PivotArea.ColumnArea);
                List<PivotGridField> fa = CurrentPivot.GetFieldsByArea(PivotArea.DataArea);
                List<PivotGridField> fi = CurrentPivot.GetFieldsByArea(PivotArea.RowArea);
                List<PivotGridField> p = CurrentPivot.GetFieldsByArea(PivotArea.FilterArea);

                if (f.Count == 0 && fa.Count == 0 && fi.Count == 0 && p.Count == 0)
                {
                    MessageBox.Show("Należy wybrać co najmniej jedno pole.", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }
                else
                {
                    // A result of 0 also comes back when the existence check itself fails. In that
                    // case the save goes ahead without asking.
                    int i = SprIstnieniaKonfiguracji();
                    if (i == 0)
                    {
                        SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                        SqlCommand myCommand = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", myConnection);
                        myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", Glo.GetIdUzytkownika)).Direction = ParameterDirection.Input;
                        myCommand.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Glo.GetIdUzytkAnalizy)).Direction = ParameterDirection.Input;
                        // The readers are consumed inside whichever branch runs, and exactly one
                        // branch reads them, so each ReadToEnd returns the whole serialized
                        // layout.
                        myCommand.Parameters.Add(new SqlParameter("@konf", sr.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                        myCommand.Parameters.Add(new SqlParameter("@konfWykres", srChart.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                        myCommand.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;

                        myCommand.CommandType = CommandType.StoredProcedure;

                        myConnection.Open();
                        myCommand.ExecuteNonQuery();
                        myConnection.Close();

                        // Success is silent; only a return value other than 1 is reported to the
                        // user.
                        if ((int)myCommand.Parameters["@return_value"].Value == 1)
                        {
                        }//if
                        else
                        {
                            MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        }//else if
                    }
                    else
                    {
                        DialogResult dialogResult = DialogResult.None;

                        // Yes is the default button. Any answer other than Yes skips the write
                        // entirely, and no message follows.
                        dialogResult = MessageBox.Show("Istnieje zapisana konfiguracja. Czy nadpisać zmiany ?", "WF-Analizy: Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (dialogResult == DialogResult.Yes)
                        {
                            SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                            SqlCommand myCommand = new SqlCommand("[dbo].[pr_bi_ZapiszKonfiguracjeAnalizy]", myConnection);
                            myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", Glo.GetIdUzytkownika)).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Glo.GetIdUzytkAnalizy)).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@konf", sr.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@konfWykres", srChart.ReadToEnd().ToString())).Direction = ParameterDirection.Input;
                            myCommand.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;

                            myCommand.CommandType = CommandType.StoredProcedure;

                            myConnection.Open();
                            myCommand.ExecuteNonQuery();
                            myConnection.Close();

                            if ((int)myCommand.Parameters["@return_value"].Value == 1)
                            {
                            }//if
                            else
                            {
                                MessageBox.Show("Wystąpił błąd podczas zapisu konfigracji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            }//else if
                        }
                    }
                }
            }
            catch (SqlException ex)
            {
                if (Glo.DEBUG == 1)
                    MSG.Blad(ex.Message);
                else MSG.Blad("Wystąpił problem podczas zapisu konfiguracji analizy.");
            }
        }

        private void LoadConf_ItemClick(object sender, ItemClickEventArgs e)
        {
            OdczytKonfiguracji();
        }

        /// <summary>
        /// Loads the saved pivot and chart layout for the current user and analysis from the output
        /// parameters of pr_bi_OdczytKonfiguracjiAnalizy. The pivot layout comes back as XML and
        /// the chart layout as varchar with size -1, meaning max length. Each part is restored only
        /// when it is not DBNull, so a missing chart part leaves the current chart as it is.
        /// </summary>
        private void OdczytKonfiguracji()
        {
            try
            {
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                SqlCommand myCommand = new SqlCommand("[dbo].[pr_bi_OdczytKonfiguracjiAnalizy]", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", Glo.GetIdUzytkownika)).Direction = ParameterDirection.Input;
                myCommand.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Glo.GetIdUzytkAnalizy)).Direction = ParameterDirection.Input;
                myCommand.Parameters.Add(new SqlParameter("@konf", SqlDbType.Xml, 1)).Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(new SqlParameter("@konfWykres", SqlDbType.VarChar, -1)).Direction = ParameterDirection.Output;
                myCommand.Parameters.Add(new SqlParameter("@return_value", SqlDbType.Int)).Direction = ParameterDirection.ReturnValue;

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                // Any return value other than 1 leaves the pivot and chart untouched, including
                // the chart binding further down.
                if ((int)myCommand.Parameters["@return_value"].Value == 1)
                {
                    //#pivot
                    if (myCommand.Parameters["@konf"].Value != System.DBNull.Value)
                    {
                        // The output text is turned into UTF-8 bytes for a fresh MemoryStream; a
                        // stream built over a byte array already starts at position 0.
                        Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(myCommand.Parameters["@konf"].Value.ToString()));
                        CurrentPivot.RestoreLayoutFromStream(stream, DevExpress.Utils.OptionsLayoutBase.FullLayout);
                    }
                    //#chart
                    if (myCommand.Parameters["@konfWykres"].Value != System.DBNull.Value)
                    {
                        Stream stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(myCommand.Parameters["@konfWykres"].Value.ToString()));
                        stream.Seek(0, SeekOrigin.Begin);
                        CurrentChart.LoadFromStream(stream);
                    }
                    // These settings run after LoadFromStream, so they override the same
                    // properties from any loaded chart layout. They keep the chart bound to
                    // CurrentPivot through its Series, Arguments and Values members, with values
                    // shown as numbers to 2 decimal places.
                    CurrentChart.RuntimeHitTesting = false;
                    CurrentChart.CacheToMemory = true;
                    CurrentChart.RefreshDataOnRepaint = false;
                    CurrentChart.DataSource = CurrentPivot;
                    CurrentChart.SeriesDataMember = "Series";
                    CurrentChart.SeriesTemplate.ArgumentDataMember = "Arguments";
                    CurrentChart.SeriesTemplate.ValueDataMembers.AddRange(new string[] { "Values" });
                    CurrentChart.SeriesTemplate.LegendPointOptions.PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
                    CurrentChart.SeriesTemplate.PointOptions.ValueNumericOptions.Format = NumericFormat.Number;
                    CurrentChart.SeriesTemplate.PointOptions.ValueNumericOptions.Precision = 2;
                }
            }
            catch (LayoutStreamException ex)
            {
                // A layout that cannot be parsed is reported only in debug mode. Because the
                // exception leaves the try block, every restore and chart binding step after the
                // failing call is skipped.
                if (Glo.DEBUG == 1)
                    MSG.Blad(ex.Message);
            }
            catch (SqlException ex)
            {
                // Database errors are always shown: the raw message in debug mode, otherwise a
                // generic text.
                if (Glo.DEBUG == 1)
                    MSG.Blad(ex.Message);
                else MSG.Blad("Wystąpił problem podczas odczytu konfiguracji analizy");
            }
        }
        /// <summary>
        /// Returns how many saved configurations exist for the current user and analysis;
        /// ZapisKonfiguracji treats 0 as none. The count comes from a parameterized text query. Any
        /// exception shows a message and returns 0, so a failed check looks the same as no saved
        /// configuration.
        /// </summary>
        private int SprIstnieniaKonfiguracji()
        {
            try
            {
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                string sql = "select count(*) from ANAL_KONFIGURACJA_ANALIZY where ID_UZYTKOWNIKA = @IdUzytkownika and ID_UZYTK_ANALIZA = @IdUzytkAnaliza";
                SqlCommand myCommand = new SqlCommand(sql, myConnection);
                myCommand.CommandType = CommandType.Text;
                myCommand.Parameters.Add(new SqlParameter("@IdUzytkownika", Glo.GetIdUzytkownika));
                myCommand.Parameters.Add(new SqlParameter("@IdUzytkAnaliza", Glo.GetIdUzytkAnalizy));
                
                myConnection.Open();
                // COUNT(*) yields an int, so the direct cast matches the boxed value ExecuteScalar
                // returns.
                int quantity = (int)myCommand.ExecuteScalar();
                myConnection.Close();

                return quantity;
            }
            catch (Exception)
            {
                MSG.Blad("Wystąpił problem podczas sprawdzania czy istnieje konfiguracja dla wybranej analizy");
                
                return 0;
            }            
        }
        #endregion

        #region TOOLBAR
        /// <summary>
        /// Fills the five Glo.dostep_ flags with GetPrgKod results, one per program code. On a
        /// non-UI thread it re-runs itself through Invoke, which waits for the UI thread, and then
        /// returns. The int argument 0 given to the delegate is ignored, and the re-entered call
        /// takes the else branch.
        /// </summary>
        private void CheckPrgKod()
        {
            if (InvokeRequired)
            {
                Invoke(new DevExpress.XtraGrid.Views.Base.MethodIntInvoker(delegate(int param0) { CheckPrgKod(); }), 0);
                return;
            }
            else
            {
                Glo.dostep_mag = GetPrgKod(AzEnum.PrgKod.Mag);
                Glo.dostep_fakir = GetPrgKod(AzEnum.PrgKod.Fakir);
                Glo.dostep_kaper = GetPrgKod(AzEnum.PrgKod.Kaper);
                Glo.dostep_best = GetPrgKod(AzEnum.PrgKod.Best);
                Glo.dostep_gang = GetPrgKod(AzEnum.PrgKod.Gang);
            }
        }
        /// <summary>
        /// Returns 1 when dbo.waprodbstate has a row whose PrgKod equals the enum's integer value,
        /// otherwise 0. Every listed case builds the same query; only the kod parameter changes.
        /// ExecuteScalar gives null when no row matches, and Convert.ToInt32(null) yields 0. Any
        /// exception also shows a message and returns 0.
        /// </summary>
        int GetPrgKod(AzEnum.PrgKod _rodzaj)
        {
            string query = "";
            switch (_rodzaj)
            {
                case AzEnum.PrgKod.Fakir: query = "SELECT 1 FROM dbo.waprodbstate where PrgKod=@kod"; break;
                case AzEnum.PrgKod.Kaper: query = "SELECT 1 FROM dbo.waprodbstate where PrgKod=@kod"; break;
                case AzEnum.PrgKod.Mag: query = "SELECT 1 FROM dbo.waprodbstate where PrgKod=@kod"; break;
                case AzEnum.PrgKod.Best: query = "SELECT 1 FROM dbo.waprodbstate where PrgKod=@kod"; break;
                case AzEnum.PrgKod.Gang: query = "SELECT 1 FROM dbo.waprodbstate where PrgKod=@kod"; break;
            }
            try
            {
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                SqlCommand myCommand = new SqlCommand(query, myConnection);
                myCommand.Parameters.Add("kod", SqlDbType.Int);
                myCommand.Parameters["kod"].Value = (int)_rodzaj;

                myConnection.Open();
                int _licznik = Convert.ToInt32(myCommand.ExecuteScalar());
                myConnection.Close();
                return _licznik;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania PrgKod");
                return 0;
            }
        }
        #endregion

        #region NAV_BAR
        /// <summary>
        /// Marks the focused analysis as a favourite of the current user. Thanks to the if not
        /// exists guard, a second click finds the existing row and inserts nothing, so one row per
        /// user and analysis remains. Afterwards the focused row's UIdAnalizy cell is set to 1 and
        /// redrawn, so the grid shows the change without reloading the list.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CurrentGridView == null) return;

            SortableBindingList<ListAnalizyUzytk> source = CurrentForm.GridControl.DataSource as SortableBindingList<ListAnalizyUzytk>;
            // GetDataSourceRowIndex maps the grid's row handle to a position in the bound list. A
            // negative result means no data row is focused and skips the whole operation.
            int index = CurrentGridView.GetDataSourceRowIndex(CurrentGridView.FocusedRowHandle);
            if (index >= 0)
                try
                {
                    SqlConnection sc = new SqlConnection(DbConnectionString.RetDbConnectionString);

                    string query = @"if not exists (select 1 from dbo.bi_AnalizaUlubiona where IdAnalizy=@IdAnalizy and IdUzytkownika=@IdUzytkownika)
                                        insert into dbo.bi_AnalizaUlubiona (IdAnalizy,IdUzytkownika) values (@IdAnalizy,@IdUzytkownika)";
                    SqlCommand command = new SqlCommand(query, sc);
                    command.Parameters.Add("IdAnalizy", SqlDbType.Int);
                    command.Parameters["IdAnalizy"].Value = source[index].IdUzytkAnalizy;
                    command.Parameters.Add("IdUzytkownika", SqlDbType.Int);
                    command.Parameters["IdUzytkownika"].Value = Glo.GetIdUzytkownika;
                    sc.Open();
                    command.ExecuteNonQuery();
                    sc.Close();

                    CurrentGridView.SetRowCellValue(CurrentGridView.FocusedRowHandle, "UIdAnalizy", 1);
                    CurrentGridView.RefreshRow(CurrentGridView.FocusedRowHandle);
                }
                catch
                {
                    MSG.Blad("Wystąpił problem podczas dodawania analizy do grupy ulubionych");
                }
        }

        /// <summary>
        /// Reverse of barButtonItem2_ItemClick: deletes the user's favourite row for the focused
        /// analysis and sets UIdAnalizy to 0. Deleting an absent row affects nothing and raises no
        /// error, so the cell is cleared either way.
        /// </summary>
        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (CurrentGridView == null) return;

            SortableBindingList<ListAnalizyUzytk> source = CurrentForm.GridControl.DataSource as SortableBindingList<ListAnalizyUzytk>;
            int index = CurrentGridView.GetDataSourceRowIndex(CurrentGridView.FocusedRowHandle);
            if (index >= 0)
                try
                {
                    SqlConnection sc = new SqlConnection(DbConnectionString.RetDbConnectionString);

                    string query = @"delete from dbo.bi_AnalizaUlubiona where IdAnalizy=@IdAnalizy and IdUzytkownika=@IdUzytkownika";
                    SqlCommand command = new SqlCommand(query, sc);
                    command.Parameters.Add("IdAnalizy", SqlDbType.Int);
                    command.Parameters["IdAnalizy"].Value = source[index].IdUzytkAnalizy;
                    command.Parameters.Add("IdUzytkownika", SqlDbType.Int);
                    command.Parameters["IdUzytkownika"].Value = Glo.GetIdUzytkownika;
                    sc.Open();
                    command.ExecuteNonQuery();
                    sc.Close();

                    CurrentGridView.SetRowCellValue(CurrentGridView.FocusedRowHandle, "UIdAnalizy", 0);
                    CurrentGridView.RefreshRow(CurrentGridView.FocusedRowHandle);
                }
                catch
                {
                    MSG.Blad("Wystąpił problem podczas usuwania analizy z grupy ulubionych");
                }
        }
        #endregion

        /// <summary>
        /// Regenerates the time dimension from the two date editors and the ISO-week radio value.
        /// Dates are passed as short-date text with dashes removed, so a yyyy-MM-dd short format
        /// reaches the procedure as yyyyMMdd; any separator other than a dash is kept.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int czyISOweek = 0;
            DateTime zakresDatOd, zakresDatDo;

            // Convert.ToInt16 turns a null EditValue into 0, so an unset radio group passes 0.
            czyISOweek = System.Convert.ToInt16(radioIloscTygodni.EditValue);
            zakresDatOd = System.Convert.ToDateTime(barEditItem6.EditValue);
            zakresDatDo = System.Convert.ToDateTime(barEditItem8.EditValue);

            GenerujZakresDat(zakresDatOd.ToShortDateString().Replace("-", ""), zakresDatDo.ToShortDateString().Replace("-", ""), czyISOweek);
        }

        /// <summary>
        /// Runs pr_bi_GenWymiarCzasu with the two date strings and the flag, and calls
        /// InitAktualnyZakresDat only after it succeeds. On any exception a message is shown and
        /// that refresh is skipped.
        /// </summary>
        private void GenerujZakresDat(string data_od, string data_do, int czyISOweek)
        {
            try
            {
                SqlConnection myConnection = new SqlConnection(DbConnectionString.RetDbConnectionString);
                string sql = "pr_bi_GenWymiarCzasu";
                SqlCommand myCommand = new SqlCommand(sql, myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                myCommand.Parameters.Add("startDate", SqlDbType.VarChar);
                myCommand.Parameters["startDate"].Value = data_od;
                myCommand.Parameters.Add("endDate", SqlDbType.VarChar);
                myCommand.Parameters["endDate"].Value = data_do;
                myCommand.Parameters.Add("czyISOweek", SqlDbType.TinyInt);
                myCommand.Parameters["czyISOweek"].Value = czyISOweek;

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                InitAktualnyZakresDat();
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas generowania wymiaru czasu");
            }
        }

        private void barButtonItem6_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the create dialog that matches the active navigation group. After OK, the list is
        /// reloaded by replaying the last clicked link, and the row whose IdUzytkAnalizy equals
        /// Glo.IdNowejAnalizy gets focus. source.IndexOf gives its list position, and GetRowHandle
        /// converts that into the grid's row handle.
        /// </summary>
        private void barButtonDodaj_ItemClick(object sender, ItemClickEventArgs e)
        {
            switch (navBarControl1.ActiveGroup.Name)
            {
                case "Olap":
                    var fm = new AzAnalizaForm(AzEnum.InsUpd.Insert, RetLastClickIdGrupy);
                    var rs = fm.ShowDialog(this);
                    if (rs == DialogResult.OK)
                    {
                        // _lastLinkClick is used here without a null check, unlike in the Widok
                        // branch.
                        navBarItem_LinkClicked(navBarControl1, new DevExpress.XtraNavBar.NavBarLinkEventArgs(_lastLinkClick));
                        var source = CurrentForm.GridControl.DataSource as SortableBindingList<ListAnalizyUzytk>;
                        foreach (ListAnalizyUzytk d in source)
                        {
                            ListAnalizyUzytk r = d;
                            if (r.IdUzytkAnalizy == Glo.IdNowejAnalizy)
                            {
                                CurrentGridView.FocusedRowHandle = CurrentGridView.GetRowHandle(source.IndexOf(r));
                                break;
                            }
                        }
                    }
                    break;
                case "Widok":
                    var fm2 = new AZWidokForm() { ShowInTaskbar = false };

                    var rs2 = fm2.ShowDialog(this);
                    if (rs2 == DialogResult.OK)
                    {
                        // In the Widok group the list is reloaded only if the last clicked link
                        // belongs to Widok; otherwise the grid keeps its current source. The
                        // as-cast below yields null for a source of another type, and the null
                        // check covers that.
                        if (_lastLinkClick != null)
                        {
                            if ((_lastLinkClick).Group.Name == "Widok")
                                navBarItem_LinkClicked(navBarControl1, new DevExpress.XtraNavBar.NavBarLinkEventArgs(_lastLinkClick));
                        }
                        var source2 = CurrentForm.GridControl.DataSource as SortableBindingList<ListAnalizyUzytk>;
                        if (source2 != null)
                            foreach (ListAnalizyUzytk d in source2)
                            {
                                ListAnalizyUzytk r = d;
                                if (r.IdUzytkAnalizy == Glo.IdNowejAnalizy)
                                {
                                    CurrentGridView.FocusedRowHandle = CurrentGridView.GetRowHandle(source2.IndexOf(r));
                                    break;
                                }
                            }
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the edit dialog for the focused row of the active group. For analyses, the cube
        /// path, name and description are first refreshed from funkcje.PobierzDaneAnalizy so the
        /// dialog starts from stored values; a null result keeps the cached ones. After OK the list
        /// is reloaded by replaying the last link, and focus is then set from the saved index.
        /// </summary>
        private void barButtonPopraw_ItemClick(object sender, ItemClickEventArgs e)
        {
            var source = CurrentForm.GridControl.DataSource as SortableBindingList<ListAnalizyUzytk>;
            int index = CurrentGridView.GetFocusedDataSourceRowIndex();

            switch (navBarControl1.ActiveGroup.Name)
            {
                case "Olap":
                    var r = funkcje.PobierzDaneAnalizy(source[index].IdUzytkAnalizy);
                    if (r != null)
                    {
                        source[index].CubSciezka = r.CubSciezka;
                        source[index].NazwaAnalizy = r.NazwaAnalizy;
                        source[index].OpisAnalizy = r.OpisAnalizy;
                    }
                    var fm = new AzAnalizaForm(AzEnum.InsUpd.Update, source[index]) { ShowInTaskbar = false };
                    var rs = fm.ShowDialog(this);
                    if (rs == System.Windows.Forms.DialogResult.OK) navBarItem_LinkClicked(navBarControl1, new DevExpress.XtraNavBar.NavBarLinkEventArgs(_lastLinkClick));
                    CurrentGridView.FocusedRowHandle = index;
                    break;
                case "Widok":
                    // The view dialog also receives the caption of the navigation link selected at
                    // that moment, along with the focused list item.
                    var fm2 = new AZWidokForm(AzEnum.InsUpd.Update, source[index], navBarControl1.SelectedLink.Caption) { ShowInTaskbar = false };
                    var rs2 = fm2.ShowDialog(this);
                    if (rs2 == System.Windows.Forms.DialogResult.OK) navBarItem_LinkClicked(navBarControl1, new DevExpress.XtraNavBar.NavBarLinkEventArgs(_lastLinkClick));
                    CurrentGridView.FocusedRowHandle = index;
                    break;
            }
        }
    }
}
