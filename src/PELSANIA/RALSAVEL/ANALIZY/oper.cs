/*
 * Reads analysis metadata from the main database through SqlClient and shapes it for a Windows
 * Forms UI. The group query builds a sortable list of analysis groups, then marks each group
 * enabled or disabled against the program access flags and licence variant held in Data. The user
 * query returns only analyses the current user has rights to, joined with that user's favourites
 * and any analytical view, and narrowed by a caller-supplied SQL condition. A third method calls a
 * database function to fetch a caption for a KPI. Each method opens and disposes its own
 * connection.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using TelveMex = PELSANIA.RALSAVEL.ANALIZY.DBModel;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Only static helpers and no fields, so the connection string, the current user and the access
    /// flags all come from Data.
    /// </summary>
    class oper
    {
        #region BI_GRUPA_ANALIZ

        /// <summary>
        /// Returns null only when a SqlException occurs before the list is created, for example in
        /// conn.Open. If the exception comes later, the partly filled list is still returned and
        /// still filtered. Other exception types are not caught and leave the method.
        /// </summary>
        public static SortableBindingList<AnalDefGrupaAnaliz> PobierzGrupyAnaliz()
        {
            SortableBindingList<AnalDefGrupaAnaliz> _list = null;
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                // The command is created with empty text. The real query is assigned after the
                // connection opens.
                string cmdText = "";

                using (SqlCommand cmd = new SqlCommand(cmdText, conn))
                {
                    try
                    {
                        conn.Open();
                        _list = new SortableBindingList<AnalDefGrupaAnaliz>();

                        // ULU is the group id taken from the favourites view, or 0 when the group
                        // has no row there, so any nonzero value marks a favourite. The row with
                        // group id 0 is excluded.
                        cmdText =
                            @"SELECT g.CZY_WIDOK
                                      ,g.ID_DEF_GRUPA_ANALIZ
                                      ,g.NAZWA
                                      ,g.OPIS
                                      ,isnull(a.ID_DEF_GRUPA_ANALIZ,0) as ULU 
                                      ,g.MAG
                                      ,g.FAKIR
                                      ,g.KAPER
                                      ,g.GANG
                                      ,g.BEST
                                      ,g.MOBILE
                                FROM [ANAL_DEF_GRUPA_ANALIZ] g
                                    left join V_ANAL_GRUPA_ULUBIONE a on g.ID_DEF_GRUPA_ANALIZ = a.ID_DEF_GRUPA_ANALIZ
                                WHERE g.ID_DEF_GRUPA_ANALIZ <> 0";
                        cmd.CommandText = cmdText;
                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                AnalDefGrupaAnaliz item = new AnalDefGrupaAnaliz();
                                // A database null in any of these integer columns throws during
                                // conversion. That exception is not a SqlException, so the catch
                                // below does not handle it.
                                item.CzyWidok = Convert.ToInt32(rdr["CZY_WIDOK"].ToString());
                                item.IdGrupy = Convert.ToInt32(rdr["ID_DEF_GRUPA_ANALIZ"].ToString());
                                item.NazwaGrupy = rdr["NAZWA"].ToString();
                                item.OpisGrupy = rdr["OPIS"].ToString();
                                item.Ulubione = Convert.ToInt32(rdr["ULU"].ToString());
                                item.Mag = Convert.ToInt32(rdr["MAG"]);
                                item.Fakir = Convert.ToInt32(rdr["FAKIR"]);
                                item.Kaper = Convert.ToInt32(rdr["KAPER"]);
                                item.Gang = Convert.ToInt32(rdr["GANG"]);
                                item.Best = Convert.ToInt32(rdr["BEST"]);
                                item.Mobile = Convert.ToInt32(rdr["MOBILE"]);
                                // Every group starts enabled. The loop below can only switch
                                // Enable off and never switches it back on.
                                item.Enable = true;

                                _list.Add(item);
                            }
                            rdr.Close();
                        }
                    }
                    catch (SqlException ex)
                    {
                        MessageBox.Show(ex.ToString());
                    }
                    finally
                    {
                        conn.Close();
                    }
                    // This is reached with null only when the list was never created. The access
                    // checks then have nothing to work on.
                    if (_list == null) return null;
                    //sprawdza czy analizy sa dla dms fk i inne
                    foreach (AnalDefGrupaAnaliz grupa in _list)
                    {
                        // Each module check is independent, so a group needing several modules is
                        // disabled if any one of them is missing. Example: Mag=1 with Mag access
                        // off gives Enable=false, whatever Fakir and the other flags hold.
                        if (grupa.Mag == 1 && Data.ProgramAccess.Mag == false)
                        {
                            grupa.Enable = false;
                        }
                        if (grupa.Fakir == 1 && Data.ProgramAccess.Fakir == false)
                        {
                            grupa.Enable = false;
                        }
                        if (grupa.Kaper == 1 && Data.ProgramAccess.Kaper == false)
                        {
                            grupa.Enable = false;
                        }
                        if (grupa.Gang == 1 && Data.ProgramAccess.Gang == false)
                        {
                            grupa.Enable = false;
                        }
                        if (grupa.Best == 1 && Data.ProgramAccess.Best == false)
                        {
                            grupa.Enable = false;
                        }
                        if (grupa.Mobile == 1 && Data.ProgramAccess.Mobile == false)
                        {
                            grupa.Enable = false;
                        }
                        // Group id 3 is disabled when Fakir access is off, unless the licence
                        // variant is PODGLĄD or PODGLĄD_MODERN. Under those two variants it keeps
                        // whatever the earlier checks decided.
                        if (grupa.IdGrupy == 3 && Data.ProgramAccess.Fakir == false && Data.WaproAdmin.Licencja.Variant != PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PODGLĄD && Data.WaproAdmin.Licencja.Variant != PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PODGLĄD_MODERN) 
                        {//jeżeli analizy fakira a nie ma opcji fakir lub nie zainstalowano modułu ANALIZY WYMAGANE W PODGLĄDZIE 
                            grupa.Enable = false;
                        }
                        // Groups marked as views (CzyWidok 1) are disabled under every licence
                        // variant other than PODGLĄD and PODGLĄD_MODERN.
                        if (grupa.CzyWidok == 1 && Data.WaproAdmin.Licencja.Variant != PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PODGLĄD && Data.WaproAdmin.Licencja.Variant != PELSANIA.RALSAVEL.Administrator.WaproAdmin.LicenseVariant.PODGLĄD_MODERN)
                        {//jeżeli analizy z widokami a nie ma podglądu wyłącz
                            grupa.Enable = false;
                        }
                    }
                }
            }
            return _list;

        }
        #endregion

        #region BI_ANALIZA <-> BI_UZYTK_ANALIZA <-> BI_GRUPA_ANALIZ           

        /// <summary>
        /// Pobiera analizy użytkownika na podstwie przekazanych parametrów 
        /// </summary>
        public static SortableBindingList<BI_UZYTK_ANALIZA> PobierzeAnalizyUzytkownika(string _filtr)
        {
            // Stays null only if a SqlException occurs before the list is created. A failure after
            // that returns an empty or partial list, and the error text is shown through MSG.Blad.
            SortableBindingList<BI_UZYTK_ANALIZA> _lista = null;
            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                string cmdText = "";
                using (SqlCommand cmd = new SqlCommand(cmdText, conn))
                {
                    try
                    {
                        conn.Open();
                        _lista = new SortableBindingList<BI_UZYTK_ANALIZA>();

                        // _filtr is appended verbatim after "and", so it must be a complete SQL
                        // boolean condition. An empty string leaves a trailing "and", which makes
                        // the query fail with a SqlException and the method return an empty list.
                        // Because of the left join, an analysis with several rows in
                        // ANAL_WIDOK_ANALITYCZNY appears once per view. An analysis with no view
                        // gets ID_WIDOKU 0, TYP_GRUPY 1 and empty text fields.
                        cmdText =
                            @"SELECT A.ID_UZYTK_ANALIZA
                                      ,A.ID_DEF_GRUPA_ANALIZ
                                      ,A.NAZWA
                                      ,A.OPIS
                                      ,ISNULL(A.CZY_PREDEF,0) AS CZY_PREDEF
                                      ,ISNULL(A.KODPREDEF,0) AS KOD_PREDEF        
                                      ,ISNULL(A.CZY_WIDOK,0) AS CZY_WIDOK
                                      ,case ISNULL(U.IDANALIZY,0) when 0 then 0 else 1 end AS U_IDANALIZY
                                      ,ISNULL(U.IDUZYTKOWNIKA,0) AS U_IDUZYTKOWNIKA
                                      ,A.PLIK_ANALIZY
                                      ,convert(datetime,A.DATA_GENERACJI) - 36163 as DATA_GENERACJI
                                      ,isnull(w.NAZWA_WIDOKU,'') as NAZWA_WIDOKU
                                      ,isnull(w.ID_WIDOKU,0) as ID_WIDOKU
                                      ,isnull(w.WARUNEK,'') as WARUNEK
                                      ,isnull(w.TYP_GRUPY,1) as TYP_GRUPY
                                      ,isnull(w.CZY_FILTR,0) as CZY_FILTR
                                FROM ANAL_UZYTK_ANALIZA A
                                LEFT JOIN BI_ANALIZAULUBIONA U ON (A.ID_UZYTK_ANALIZA = U.IDANALIZY and U.IdUzytkownika = @IdUzytkownika)
                                LEFT JOIN ANAL_WIDOK_ANALITYCZNY w on (A.ID_UZYTK_ANALIZA = w.ID_UZYTK_ANALIZA)
                                WHERE A.ID_UZYTK_ANALIZA in (select ID_UZYTK_ANALIZA from ANAL_UPRAWNIENIA_ANALIZA where ID_UZYTKOWNIKA = @IdUzytkownika)
                                and " + _filtr;

                        cmd.CommandText = cmdText;

                        // One parameter serves both uses of @IdUzytkownika, so favourites and
                        // rights are both tied to the logged-in user.
                        cmd.Parameters.Add("IdUzytkownika", System.Data.SqlDbType.Int);
                        cmd.Parameters["IdUzytkownika"].Value = Data.User.ID_UZYTKOWNIKA;

                        using (SqlDataReader rdr = cmd.ExecuteReader())
                        {
                            while (rdr.Read())
                            {
                                BI_UZYTK_ANALIZA _item = new BI_UZYTK_ANALIZA();
                                _item.ID_UZYTK_ANALIZY = Convert.ToInt32(rdr["ID_UZYTK_ANALIZA"]);
                                _item.ID_DEF_GRUPA_ANALIZ = Convert.ToInt32(rdr["ID_DEF_GRUPA_ANALIZ"]);
                                _item.NazwaAnalizy = rdr["NAZWA"].ToString();
                                _item.OpisAnalizy = rdr["OPIS"].ToString();
                                _item.CzyPredef = Convert.ToInt32(rdr["CZY_PREDEF"]);
                                _item.KodPredef = Convert.ToInt32(rdr["KOD_PREDEF"]);
                                _item.CzyWidok = Convert.ToInt32(rdr["CZY_WIDOK"]);
                                // Every item gets the same fixed Link value, regardless of the
                                // row.
                                _item.Link = "www.product-site.example";
                                // SqlDataReader falls back to a case-insensitive name match, so
                                // "U_IdAnalizy" finds the U_IDANALIZY alias. That value is 1 when
                                // the user has a favourite row and 0 otherwise.
                                _item.UIdAnalizy = Convert.ToInt32(rdr["U_IdAnalizy"]);
                                _item.UIdUzytkownik = Convert.ToInt32(rdr["U_IdUzytkownika"]);
                                _item.CubSciezka = rdr["PLIK_ANALIZY"].ToString();
                                // The date is stored as text, so its format follows the current
                                // culture of the process.
                                _item.DataGeneracji = rdr["DATA_GENERACJI"].ToString();
                                _item.NazwaWidoku = rdr["NAZWA_WIDOKU"].ToString();
                                _item.IdWidoku = Convert.ToInt32(rdr["ID_WIDOKU"]);
                                _item.Warunek = rdr["WARUNEK"].ToString();
                                // The stored number is cast to the enum without a range check. A
                                // value outside the defined members gives an undefined enum value
                                // rather than an error.
                                _item.TypGrupy = (TelveMex.DbModel.Enumerators.AnalizaTypGrupy)Convert.ToInt16(rdr["TYP_GRUPY"]);
                                _item.CzyFiltr = Convert.ToInt16(rdr["CZY_FILTR"]);

                                _lista.Add(_item);
                            }

                            rdr.Close();
                        }
                    }
                    catch (SqlException e)
                    {
                        MSG.Blad(e.Message);

                    }
                    finally
                    {
                        conn.Close();
                    }
                }
            }
            return _lista;
        }
        #endregion
        #region BI_Z_WYRAZENIA_UZYTK
        /// <summary>
        /// Runs dbo.fn_bi_GetKpiCaption as a stored-procedure command and reads its result through
        /// a ReturnValue parameter. Returns null when the function yields NULL. No exceptions are
        /// caught here, so connection and SQL errors reach the caller.
        /// </summary>
        public static string GetKpiCaption(string kpiName)
        {
            string result = null;

            using (SqlConnection conn = new SqlConnection(Data.MainDB.ConnectionString))
            {
                // The using blocks dispose the connection after the return inside them, so no
                // explicit Close is needed.
                using (SqlCommand cmd = new SqlCommand("dbo.fn_bi_GetKpiCaption", conn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    SqlParameter parameterMeasureName = new SqlParameter("@measureName", System.Data.SqlDbType.VarChar);
                    SqlParameter parameterResult = new SqlParameter("@Result", System.Data.SqlDbType.VarChar);
                    parameterMeasureName.Direction = System.Data.ParameterDirection.Input;
                    parameterResult.Direction = System.Data.ParameterDirection.ReturnValue;
                    parameterMeasureName.Value = kpiName;
                    cmd.Parameters.Add(parameterMeasureName);
                    cmd.Parameters.Add(parameterResult);
                    conn.Open();
                    cmd.ExecuteNonQuery();

                    // A NULL from the function arrives as DBNull, which would fail the string
                    // cast. The check leaves result as null instead.
                    if (parameterResult.Value != DBNull.Value)
                    {
                        result = (string)parameterResult.Value;
                    }
                    return result;
                }
            }
        }
        #endregion
    }
}
