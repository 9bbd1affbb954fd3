/*
 * Wraps the analysis module's database reads and writes, two save-file dialogs and the launch of
 * an external cube generator. Every database method builds a fresh SqlConnection from the main
 * database's connection string and runs one query, function or stored procedure. Most turn errors
 * into a warning box plus a sentinel return (-1, 0, "", null or false) instead of throwing. The
 * analysis record ties the methods together: ZaktualizujDateGeneracji and UstawSciezkeAnalizy
 * write DATA_GENERACJI and PLIK_ANALIZY, and PobierzDaneAnalizy and PobiezSciezkeSerwer read them
 * back. GenCube.StartGenCube re-reads the stored path and passes it, with the server login, to
 * GenCube.exe.
 */
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Static helpers for the analysis module. Each database method opens its own connection on the
    /// main database connection string, and most close it only on the success path.
    /// </summary>
    internal class funkcje
    {
        /// <summary>
        /// Translates a DevExpress grid format condition into the module's FormatConditionEnumEx.
        /// The eight comparison kinds map one to one, and any value not listed falls through to
        /// Żaden.
        /// </summary>
        static public FormatConditionEnumEx ReturnAZFormatConditionEnum(FormatConditionEnum item)
        {
            switch (item)
            {
                case FormatConditionEnum.Between:
                    return FormatConditionEnumEx.Pomiędzy;
                case FormatConditionEnum.NotBetween:
                    return FormatConditionEnumEx.Nie_pomiędzy;
                case FormatConditionEnum.Less:
                    return FormatConditionEnumEx.Mniejszy;
                case FormatConditionEnum.LessOrEqual:
                    return FormatConditionEnumEx.Mniejszy_lub_równy;
                case FormatConditionEnum.Equal:
                    return FormatConditionEnumEx.Równy;
                case FormatConditionEnum.NotEqual:
                    return FormatConditionEnumEx.Różny;
                case FormatConditionEnum.Greater:
                    return FormatConditionEnumEx.Większy;
                case FormatConditionEnum.GreaterOrEqual:
                    return FormatConditionEnumEx.Większy_lub_równy;
                default:
                    return FormatConditionEnumEx.Żaden;
            }
        }

        /// <summary>
        /// Quotes a possibly schema-qualified name as a SQL Server identifier. Each dot-separated
        /// part loses its outer brackets, has any inner ] doubled, and is wrapped in brackets
        /// again, so dbo.[Sprzedaz] becomes [dbo].[Sprzedaz] and a]b becomes [a]]b].
        /// </summary>
        private static string CytujNazweObiektu(string nazwa)
        {
            return string.Join(".", nazwa.Split('.').Select(czesc => "[" + czesc.Trim('[', ']').Replace("]", "]]") + "]"));
        }

        /// <summary>
        /// Counts the rows of the view named by wybranaAnaliza.NazwaWidoku with SELECT COUNT(*).
        /// Both commands share one connection opened once, and the first runs against the view
        /// table for the analysis ID. Any exception shows a warning and returns -1, so callers must
        /// treat a negative count as failure.
        /// </summary>
        static public int GetViewRowCout(BI_UZYTK_ANALIZA wybranaAnaliza)
        {
            try
            {
                SqlConnection sqlConnection1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
                string cmdText1 = "select distinct NAZWA_WIDOKU from ANAL_WIDOK_ANALITYCZNY where ID_UZYTK_ANALIZA = @IdUzytkAnaliza";
                // A table or view name cannot be a SQL parameter in a FROM clause, so it is
                // concatenated here only after quoting through CytujNazweObiektu.
                string cmdText2 = "select count(*) from " + CytujNazweObiektu(wybranaAnaliza.NazwaWidoku);
                SqlCommand sqlCommand1 = new SqlCommand(cmdText1, sqlConnection1);
                sqlCommand1.Parameters.Add("IdUzytkAnaliza", System.Data.SqlDbType.Int);
                sqlCommand1.Parameters["IdUzytkAnaliza"].Value = wybranaAnaliza.ID_UZYTK_ANALIZY;
                SqlCommand sqlCommand2 = new SqlCommand(cmdText2, sqlConnection1);
                // Zero removes the command timeout, so counting a large view waits as long as the
                // server takes.
                sqlCommand2.CommandTimeout = 0;
                sqlConnection1.Open();
                string nazwawidoku = Convert.ToString(sqlCommand1.ExecuteScalar());
                int result = Convert.ToInt32(sqlCommand2.ExecuteScalar());
                sqlConnection1.Close();
                return result;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania ilości rekordów widoku analitycznego");
                return -1;
            }
        }

        /// <summary>
        /// Reads DATA_GENERACJI for one analysis and returns it as text. The returned DateTime is
        /// formatted by ToString in the client's current culture. Only SqlException is caught and
        /// turned into ""; if no row matches, ExecuteScalar yields null and the ToString call
        /// throws to the caller.
        /// </summary>
        static public string GetDataGeneracjiSerwer(int _idAnalizy)
        {

            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                // convert(datetime, int) counts days from 1900-01-01, and subtracting an integer
                // from a datetime subtracts days. A stored 40000 therefore comes out as 40000 −
                // 36163 = 3837 days after 1900-01-01.
                SqlCommand sqlCmd = new SqlCommand(@"SELECT convert(datetime,A.DATA_GENERACJI) - 36163 as DATA_GENERACJI
                                FROM ANAL_UZYTK_ANALIZA A WHERE A.ID_UZYTK_ANALIZA = @IdUzytkAnaliza", con1)
                { Parameters = { { "IdUzytkAnaliza", System.Data.SqlDbType.Int } } };
                sqlCmd.Parameters["IdUzytkAnaliza"].Value = _idAnalizy;

                con1.Open();
                string dataGeneracji = sqlCmd.ExecuteScalar().ToString();
                con1.Close();
                return dataGeneracji;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return "";
            }

        }

        /// <summary>
        /// Reads WARTOSC of the configuration row with id_konf 1 as text. A NULL value comes back
        /// as "" through DBNull's ToString, the same value returned after a warning on
        /// SqlException.
        /// </summary>
        static public string GetWaznoscAnalizySerwer()
        {

            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select WARTOSC from anal_ini_konfiguracja where id_konf = 1", con1);
                con1.Open();
                string waznosc = sqlCmd.ExecuteScalar().ToString();
                con1.Close();
                return waznosc;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return "";
            }

        }

        /// <summary>
        /// Proposes the next ANAL_UZYTK_ANALIZA key as the current maximum plus one, so MAX 41
        /// gives 42. On an empty table MAX is NULL and NULL + 1 stays NULL. Convert.ToInt32 on
        /// DBNull then throws, and the catch returns -1.
        /// </summary>
        static public int GetIdUzytkAnalizy()
        {
            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select MAX(ID_UZYTK_ANALIZA) + 1 from ANAL_UZYTK_ANALIZA", con1);
                con1.Open();
                int idUzytkAnal = Convert.ToInt32(sqlCmd.ExecuteScalar());
                con1.Close();
                return idUzytkAnal;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania \"ID_UZYTK_ANALIZA\".");
                return -1;
            }
        }

        /// <summary>
        /// Same MAX + 1 pattern as GetIdUzytkAnalizy, applied to ANAL_UZYTK_WYMIAR. Any failure, an
        /// empty table included, gives -1.
        /// </summary>
        static public int GetIdUzytkWymiar()
        {
            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select MAX(ID_UZYTK_WYMIAR) + 1 from ANAL_UZYTK_WYMIAR", con1);
                con1.Open();
                int idUzytkAnal = Convert.ToInt32(sqlCmd.ExecuteScalar());
                con1.Close();
                return idUzytkAnal;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania \"ID_UZYTK_WYMIAR\".");
                return -1;
            }
        }

        /// <summary>
        /// Same MAX + 1 pattern for ANAL_UZYTK_POZIOM, with -1 on any failure or an empty table.
        /// </summary>
        static public int GetIdUzytkPoziom()
        {
            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select MAX(ID_UZYTK_POZIOM) + 1 from ANAL_UZYTK_POZIOM", con1);
                con1.Open();
                int idUzytkAnal = Convert.ToInt32(sqlCmd.ExecuteScalar());
                con1.Close();
                return idUzytkAnal;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania \"ID_UZYTK_POZIOM\".");
                return -1;
            }
        }

        /// <summary>
        /// Same MAX + 1 pattern, reading ID_UZYTK_MIARA from ANAL_UZYTK_MIARA_ANALIZY, with -1 on
        /// any failure or an empty table.
        /// </summary>
        static public int GetIdUzytkMiara()
        {
            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select MAX(ID_UZYTK_MIARA) + 1 from ANAL_UZYTK_MIARA_ANALIZY", con1);
                con1.Open();
                int idUzytkAnal = Convert.ToInt32(sqlCmd.ExecuteScalar());
                con1.Close();
                return idUzytkAnal;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania \"ID_UZYTK_MIARA\".");
                return -1;
            }
        }

        /// <summary>
        /// Unlike the other key helpers, ISNULL turns an empty table's NULL maximum into 0. The
        /// first KPI key is therefore 1 rather than -1.
        /// </summary>
        static public int GetIdUzytkKPI()
        {
            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select ISNULL(MAX(ID_UZYTK_KPI),0) + 1 from ANAL_UZYTK_KPI", con1);
                con1.Open();
                int idUzytkAnal = Convert.ToInt32(sqlCmd.ExecuteScalar());
                con1.Close();
                return idUzytkAnal;
            }
            catch
            {
                MSG.Blad("Wystąpił problem podczas pobierania \"ID_UZYTK_KPI\".");
                return -1;
            }
        }

        /// <summary>
        /// Passes the three ints to the scalar function fn_bi_SprPowiazanieMiaryNazwa and returns
        /// its result as a string. Convert.ToString maps a NULL result to "", the same value
        /// returned after a warning on SqlException, so "" alone does not tell the two apart.
        /// </summary>
        static public string SprCzyMiaraJestPowiazana(int IdDefMiara, int rodzaj, int miaraKPI)
        {

            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString); ;
                SqlCommand sqlCmd = new SqlCommand(@"select dbo.fn_bi_SprPowiazanieMiaryNazwa(@IdDefMiara,@rodzaj,@miaraKPI)", con1)
                {
                    Parameters = {
                        {"IdDefMiara",System.Data.SqlDbType.Int},
                        {"rodzaj",System.Data.SqlDbType.Int},
                        {"miaraKPI",System.Data.SqlDbType.Int}}
                };
                sqlCmd.Parameters["IdDefMiara"].Value = IdDefMiara;
                sqlCmd.Parameters["rodzaj"].Value = rodzaj;
                sqlCmd.Parameters["miaraKPI"].Value = miaraKPI;
                con1.Open();
                string nazwaMiary = Convert.ToString(sqlCmd.ExecuteScalar());
                con1.Close();
                return nazwaMiary;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return "";
            }
        }

        /// <summary>
        /// Shows a modal save dialog and returns the chosen full path, or "" when the user does not
        /// confirm with OK. RestoreDirectory puts the process's current directory back after the
        /// dialog closes.
        /// </summary>
        static public string ShowSaveFileDialog(string tytul, string filter)
        {
            SaveFileDialog box = new SaveFileDialog();
            box.InitialDirectory = System.Windows.Forms.Application.ExecutablePath.ToString();
            box.Filter = filter;
            box.Title = tytul;
            box.RestoreDirectory = true;

            if (box.ShowDialog() == DialogResult.OK)
            {
                return box.FileName.ToString();
            }

            return "";

        }

        /// <summary>
        /// Preselects _fileName and starts in filePath, falling back to the executable's path only
        /// when filePath is exactly "". Unlike the first overload it leaves RestoreDirectory unset,
        /// so browsing in the dialog can change the process's current directory.
        /// </summary>
        static public string ShowSaveFileDialog(string tytul, string filter, string _fileName, string filePath)
        {
            SaveFileDialog box = new SaveFileDialog();
            if (filePath != "")
            {
                box.InitialDirectory = filePath;
            }
            else
            {
                box.InitialDirectory = System.Windows.Forms.Application.ExecutablePath.ToString();
            }
            box.FileName = _fileName;
            box.Filter = filter;
            box.Title = tytul;

            if (box.ShowDialog() == DialogResult.OK)
            {
                return box.FileName.ToString();
            }


            return "";

        }

        /// <summary>
        /// Marks an analysis as generated with an up-to-date file and stamps DATA_GENERACJI with
        /// today's date, stored as the integer from Extension.DateTimeEx.Clarion.
        /// PobierzDaneAnalizy reads that value back through IntEx.ClarionDateToDatetime. There is
        /// no catch, so connection or SQL errors reach the caller.
        /// </summary>
        static public void ZaktualizujDateGeneracji(BI_UZYTK_ANALIZA wybranaAnaliza)
        {

            SqlConnection sqlConnection1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand dateCommand = new SqlCommand(
                @"UPDATE ANAL_UZYTK_ANALIZA SET CZY_WYGENEROWANO=1, CZY_PLIK_AKTUALNY=1, DATA_GENERACJI= @dataGeneracji WHERE ID_UZYTK_ANALIZA= @IdUzytkAnaliza", sqlConnection1)
            { Parameters = { { "IdUzytkAnaliza", System.Data.SqlDbType.Int } } };

            dateCommand.Parameters["IdUzytkAnaliza"].Value = wybranaAnaliza.ID_UZYTK_ANALIZY;
            dateCommand.Parameters.Add("dataGeneracji", System.Data.SqlDbType.Int);
            // DateTime.Today drops the time of day, so generating twice on one day stores the same
            // value.
            dateCommand.Parameters["dataGeneracji"].Value = Extension.DateTimeEx.Clarion(System.DateTime.Today);
            sqlConnection1.Open();
            dateCommand.ExecuteNonQuery();
            sqlConnection1.Close();


        }

        /// <summary>
        /// Loads one analysis into a new BI_UZYTK_ANALIZA: ID, generation date, file path, view
        /// flag, name and group type. The left join keeps the analysis when it has no view row, and
        /// ISNULL then supplies group type 1. If no analysis matches, the loop never runs and an
        /// object with default fields comes back; null is returned only after a SqlException.
        /// </summary>
        static public BI_UZYTK_ANALIZA PobierzDaneAnalizy(int idAnalizy)
        {
            SqlConnection sqlConnection1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand sqlCommand1 = new SqlCommand(@"select a.ID_UZYTK_ANALIZA,a.DATA_GENERACJI, a.PLIK_ANALIZY, a.CZY_WIDOK, a.NAZWA, ISNULL(w.TYP_GRUPY,1) as TYP_GRUPY from ANAL_UZYTK_ANALIZA a left join ANAL_WIDOK_ANALITYCZNY w on a.ID_UZYTK_ANALIZA = w.ID_UZYTK_ANALIZA where a.ID_UZYTK_ANALIZA = @IdUzytkAnaliza", sqlConnection1);
            sqlCommand1.Parameters.Add("IdUzytkAnaliza", System.Data.SqlDbType.Int);
            sqlCommand1.Parameters["IdUzytkAnaliza"].Value = idAnalizy;
            BI_UZYTK_ANALIZA result = new BI_UZYTK_ANALIZA();
            try
            {
                sqlConnection1.Open();
                SqlDataReader dataReader1 = sqlCommand1.ExecuteReader();
                // With several view rows for one analysis, each Read overwrites the fields, so the
                // last row read wins.
                while (dataReader1.Read())
                {
                    result.ID_UZYTK_ANALIZY = Convert.ToInt32(dataReader1["ID_UZYTK_ANALIZA"]);
                    // The stored integer date is turned back into a DateTime and kept only as a
                    // short date string in the current culture.
                    result.DataGeneracji = Extension.IntEx.ClarionDateToDatetime(Convert.ToInt32(dataReader1["DATA_GENERACJI"])).ToShortDateString();
                    result.CubSciezka = dataReader1["PLIK_ANALIZY"].ToString();
                    result.CzyWidok = Convert.ToInt32(dataReader1["CZY_WIDOK"]);
                    result.NazwaAnalizy = dataReader1["NAZWA"].ToString();
                    // TYP_GRUPY is read as Int16 and cast straight to AnalizaTypGrupy. A number
                    // with no matching member still casts without error.
                    result.TypGrupy = (DBModel.DbModel.Enumerators.AnalizaTypGrupy)Convert.ToInt16(dataReader1["TYP_GRUPY"]);

                }
                sqlConnection1.Close();
                return result;
            }
            catch (SqlException sqlEx)
            {
                MSG.Blad("PobierzDaneAnalizy \n " + sqlEx.Message);
                return null;
            }

        }

        /// <summary>
        /// Finds the analysis linked to the current report, keyed by IdRaportu and ProductCodeId of
        /// the ApplicationParameters singleton. When no row matches, ExecuteScalar returns null and
        /// Convert.ToInt32 gives 0, the same value returned after a SqlException.
        /// </summary>
        static public int GetIdUzytkAnalizyFromBiInterRaport()
        {

            SqlConnection sqlCon = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand sqlCmd = new SqlCommand(@"select ID_UZYTK_ANALIZA from BI_INTER_RAPORT where ID_RAPORTU = @idRaportu and PRGKOD = @prgKod", sqlCon);
            sqlCmd.Parameters.Add("idRaportu", System.Data.SqlDbType.Int);
            sqlCmd.Parameters.Add("prgKod", System.Data.SqlDbType.Int);
            sqlCmd.Parameters["idRaportu"].Value = RD.Base.Singleton<PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching.ApplicationParameters>.Instance.IdRaportu;
            sqlCmd.Parameters["prgKod"].Value = RD.Base.Singleton<PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching.ApplicationParameters>.Instance.ProductCodeId;
            try
            {
                sqlCon.Open();
                int idAnalizy = Convert.ToInt32(sqlCmd.ExecuteScalar());
                sqlCon.Close();
                return idAnalizy;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return 0;
            }

        }

        /// <summary>
        /// Returns, joined with commas, the Identyfikator of each user who has a saved
        /// configuration for the analysis. COALESCE leaves out the comma before the first name: for
        /// users A and B the variable goes NULL, A, then A,B. The list is declared varchar(2000),
        /// so longer text is cut at that length.
        /// </summary>
        static public string SprawdzCzySaZapisaneKonfiguracjeAnalizy(int IdAnalizy)
        {

            SqlConnection sqlCon = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand sqlCmd = new SqlCommand(@"declare @listUzy varchar(2000)
	                          select @listUzy = COALESCE(@listUzy + ',','') + Identyfikator from bi_Uzytkownik where Id_Uzytkownika in (select ID_UZYTKOWNIKA from ANAL_KONFIGURACJA_ANALIZY where ID_UZYTK_ANALIZA = @IdAnalizy)
	                          select @listUzy", sqlCon);
            sqlCmd.Parameters.Add("IdAnalizy", System.Data.SqlDbType.Int);
            sqlCmd.Parameters["IdAnalizy"].Value = IdAnalizy;
            try
            {
                sqlCon.Open();
                // ExecuteScalar reads the first column of the first result set. The assigning
                // SELECT returns no rows, so that set is the final select @listUzy. When no user
                // matches it holds NULL, which DBNull's ToString turns into "".
                string czyKonfigExists = sqlCmd.ExecuteScalar().ToString();
                sqlCon.Close();
                return czyKonfigExists;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return null;
            }

        }

        /// <summary>
        /// Builds the cube path from ApplicationParameters.PlikuProgramu, a backslash, the analysis
        /// name and .cub, so C:\Analizy and Sprzedaz give C:\Analizy\Sprzedaz.cub. It stores that
        /// path in PLIK_ANALIZY and returns the same string. There is no catch, so database errors
        /// reach the caller.
        /// </summary>
        static public string UstawSciezkeAnalizy(BI_UZYTK_ANALIZA _analiza)
        {
            string sciezkaOknaAnalizy = RD.Base.Singleton<PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching.ApplicationParameters>.Instance.PlikuProgramu + "\\" + _analiza.NazwaAnalizy + ".cub";
            SqlConnection sqlCon = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand sqlCmd = new SqlCommand(@"UPDATE ANAL_UZYTK_ANALIZA SET PLIK_ANALIZY = @sciezka WHERE ID_UZYTK_ANALIZA = @IdAnalizy", sqlCon)
            { Parameters = { { "sciezka", System.Data.SqlDbType.VarChar } } };

            sqlCmd.Parameters["sciezka"].Value = sciezkaOknaAnalizy;
            sqlCmd.Parameters.Add("IdAnalizy", System.Data.SqlDbType.Int);
            sqlCmd.Parameters["IdAnalizy"].Value = _analiza.ID_UZYTK_ANALIZY;
            sqlCon.Open();
            sqlCmd.ExecuteNonQuery();
            sqlCon.Close();
            return sciezkaOknaAnalizy;
        }

        /// <summary>
        /// Reads back the PLIK_ANALIZY path that UstawSciezkeAnalizy stores; GenCube.StartGenCube
        /// calls it before launching the generator. A NULL column comes back as "", and null is
        /// returned after a SqlException.
        /// </summary>
        static public string PobiezSciezkeSerwer(int _Idanalizy)
        {

            SqlConnection sqlCon = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand sqlCmd = new SqlCommand(@"SELECT PLIK_ANALIZY FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @IdAnalizy", sqlCon);
            sqlCmd.Parameters.Add("IdAnalizy", System.Data.SqlDbType.Int);
            sqlCmd.Parameters["IdAnalizy"].Value = _Idanalizy;

            try
            {
                sqlCon.Open();
                string currentFilePath = sqlCmd.ExecuteScalar().ToString();
                sqlCon.Close();
                return currentFilePath;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return null;
            }

        }

        static public Stream OdczytKonfiguracjiPaneli()
        {

            try
            {
                using (SqlConnection sqlCon = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString))
                {
                SqlCommand sqlCmd = new SqlCommand(@"[dbo].[pr_bi_OdczytKonfiguracjiOkien]", sqlCon);
                sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The SqlParameter(name, object) constructor infers the parameter type from the
                // user ID value.
                sqlCmd.Parameters.Add(new SqlParameter("@IdUzytkownika", Common.ApplicationLaunching.Data.User.ID_UZYTKOWNIKA)).Direction = System.Data.ParameterDirection.Input;
                sqlCmd.Parameters.Add(new SqlParameter("@konf", System.Data.SqlDbType.Xml, 1)).Direction = System.Data.ParameterDirection.Output;
                sqlCmd.Parameters.Add(new SqlParameter("@return_value", System.Data.SqlDbType.Int)).Direction = System.Data.ParameterDirection.ReturnValue;
                sqlCon.Open();
                sqlCmd.ExecuteNonQuery();

                // Output and return values are filled only once ExecuteNonQuery has completed, so
                // they are read after it.
                if ((int)sqlCmd.Parameters["@return_value"].Value == 1 && sqlCmd.Parameters["@konf"].Value != System.DBNull.Value)
                {
                    // The XML arrives as a string and is re-encoded as UTF-8 bytes for the stream.
                    return new System.IO.MemoryStream(Encoding.UTF8.GetBytes((sqlCmd.Parameters["@konf"].Value).ToString()));

                }
                else return null;
                }
            }
            catch (Exception e)
            {
                MSG.Blad(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Asks fn_bi_PobierzeUprGrupy about one user, group definition and code, and converts the
        /// scalar to bool: numeric 0 is false and any other number true. Only SqlException is
        /// mapped to false after a warning, so false can mean either no permission or a failed
        /// query.
        /// </summary>
        static public bool PobierzeUprGrupy(int _idUzytkownika, int _idDefGrupy, string _kod)
        {
            try
            {
                SqlConnection con1 = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
                SqlCommand sqlCmd = new SqlCommand(@"select dbo.fn_bi_PobierzeUprGrupy(@IdUzytkownika,@IdDefGrupy,@Kod)", con1)
                {
                    Parameters = {
                        {"IdUzytkownika",System.Data.SqlDbType.Int},
                        {"IdDefGrupy",System.Data.SqlDbType.Int},
                        {"Kod",System.Data.SqlDbType.VarChar}}
                };
                sqlCmd.Parameters["IdUzytkownika"].Value = _idUzytkownika;
                sqlCmd.Parameters["IdDefGrupy"].Value = _idDefGrupy;
                sqlCmd.Parameters["Kod"].Value = _kod;
                con1.Open();
                bool wartoscUprawnien = Convert.ToBoolean(sqlCmd.ExecuteScalar());
                con1.Close();
                return wartoscUprawnien;
            }
            catch (SqlException sqlEx)
            {

                MSG.Blad(sqlEx.Message);
                return false;
            }

        }

        /// <summary>
        /// Runs pr_bi_AktualizujWymiaryMag with no command timeout and returns true only when it
        /// finishes. A SqlException shows a warning and leaves the result false.
        /// </summary>
        static public bool AktualizujWymiaryMag()
        {
            SqlConnection oConn = new SqlConnection(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);
            SqlCommand oCmd = new SqlCommand
            {
                Connection = oConn,
                CommandType = System.Data.CommandType.StoredProcedure,
                CommandText = "pr_bi_AktualizujWymiaryMag",
                CommandTimeout = 0
            };

            bool result = false;

            try
            {
                oConn.Open();
                oCmd.ExecuteNonQuery();
                oConn.Close();
                // result is set after Close, so a SqlException raised while closing also yields
                // false.
                result = true;
            }
            catch (SqlException aSqlEx)
            {
                MSG.Blad("AktualizujWymiaryMag \n " + aSqlEx.Message);
            }
            return result;
        }
    }

    /// <summary>
    /// Launches GenCube.exe to build the cube file of one analysis and waits for it to finish.
    /// </summary>
    class GenCube
    {
        const int ERROR_ACCESS_DENIED = 5;
        /// <summary>
        /// Returns 1 when the generator exits with code 0 and 0 otherwise, including when the
        /// process cannot be started. Only Win32Exception is caught; any other exception reaches
        /// the caller.
        /// </summary>
        public static int StartGenCube(BI_UZYTK_ANALIZA analiza)
        {
            Process p = new Process();
            try
            {
                SqlConnectionStringBuilder sqlCon = new SqlConnectionStringBuilder(((Administrator.RalsavelDatabase)Common.ApplicationLaunching.Data.MainDB).ConnectionString);

                // The stored path is fetched fresh and overwrites the caller's CubSciezka before
                // it goes into the arguments.
                analiza.CubSciezka = funkcje.PobiezSciezkeSerwer(analiza.ID_UZYTK_ANALIZY);
                
                // The first argument passes server, database and user joined by commas.
                // Values that contain commas or spaces would shift the argument fields.
                // The password goes through standard input, out of the command line that other
                // processes can read.
                string[] parametry = {
                        Administrator.WaproAdmin.Parametry.Server + "," + Administrator.WaproAdmin.Parametry.Database + "," + sqlCon.UserID,                                        
                        analiza.ID_UZYTK_ANALIZY + ",\"" + Path.GetFullPath(analiza.CubSciezka) + "\"," + Common.ApplicationLaunching.Data.User.ID_UZYTKOWNIKA + "," + (int)RD.Base.Singleton<PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching.ApplicationParameters>.Instance.StartUpMode
                    };


                // The generator sits in the program's folder; under Mono a bare name would be looked up
                // only in the working directory and PATH.
                p.StartInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GenCube.exe");
                // Redirecting standard input requires UseShellExecute to be false.
                p.StartInfo.UseShellExecute = false;
                // The two fields are separated by one space. For analysis 12, path
                // C:\Analizy\Sprzedaz.cub, user 3 and start-up mode 1, the second field reads
                // 12,"C:\Analizy\Sprzedaz.cub",3,1.
                p.StartInfo.Arguments = string.Join(" ", parametry);
                p.StartInfo.RedirectStandardInput = true;
                p.Start();
                // The password comes from the parsed main connection string. When that string has
                // none, the builder yields "" and an empty line is written.
                p.StandardInput.WriteLine(sqlCon.Password);
                // Closing standard input after the single line lets the child see end of input.
                p.StandardInput.Close();
                // Waits with no time limit; the calling thread stays blocked until the generator
                // exits.
                p.WaitForExit();
                if (p.ExitCode == 0)
                    return 1;
                else
                    return 0;
            }
            catch (Win32Exception e)
            {
                // Code 5 is the Win32 access-denied error and gets a short fixed message. Any
                // other start failure shows the system's own message text.
                if (e.NativeErrorCode == ERROR_ACCESS_DENIED)
                {
                    MessageBox.Show("Brak uprawnień");
                }
                else
                {
                    MessageBox.Show(e.Message);
                }
                return 0;
            }
        }

    }
}
