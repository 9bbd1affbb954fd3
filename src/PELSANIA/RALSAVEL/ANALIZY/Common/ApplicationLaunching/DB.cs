/*
 * Wires the application's login and database life cycle. A static constructor builds the shared
 * WaproAdmin from assembly attributes and the version, builds MainDB over it, and subscribes
 * handlers to their before and after events. The login handlers write to the event log and check
 * the licence. The database open and close handlers record the current user's session in
 * bi_Uzytkownik through RepositoryUser and create ProgramAccess. ProgramAccess queries
 * waprodbstate once per product code to learn which products are present.
 */
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;

using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers.Repository;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching
{
    public class Data
    {
        /// <summary>
        /// Assigned only in the static constructor; the private setter keeps other classes from
        /// replacing it.
        /// </summary>
        public static WaproAdmin WaproAdmin { get; private set; }

        #region Logowanie

        /// <summary>
        /// Runs once, before any static member of Data is first used, so WaproAdmin and MainDB
        /// exist whenever another class reads them. WaproAdmin is created before MainDB because
        /// MainDB is built over it.
        /// </summary>
        static Data()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            WAPRO.ProductCodeId productCode = myAssembly.GetAttribute<AssemblyProductCodeAttribute>(true).ProductCode;
            int commonVersion = myAssembly.GetAttribute<AssemblyCommonVersionAttribute>(true).CommonVersion;
            Version version = myAssembly.GetName().Version;
            // Packs the assembly version into one integer, for example version 2.3.4 gives 2*1000
            // + 3*10 + 4 = 2034.
            int myVersion = version.Major * 1000 + version.Minor * 10 + version.Build;
            WaproAdmin = new WaproAdmin(productCode, myVersion, commonVersion);
            WaproAdmin.BeforeLogin += WaproAdmin_BeforeLogin;
            WaproAdmin.VerifyLogin += WaproAdmin_VerifyLogin;
            WaproAdmin.AfterLogin += WaproAdmin_AfterLogin;
            WaproAdmin.BeforeLogout += WaproAdmin_BeforeLogout;
            WaproAdmin.AfterLogout += WaproAdmin_AfterLogout;
            MainDB = new RalsavelXPDatabase(WaproAdmin, new Assembly[] { typeof(FIRMA).Assembly }); 
            MainDB.BeforeOpen += MainDB_BeforeOpen;
            MainDB.AfterOpen += MainDB_AfterOpen;
            MainDB.BeforeClose += MainDB_BeforeClose;
            MainDB.AfterClose += MainDB_AfterClose;
        }

        private static void WaproAdmin_BeforeLogin(object sender, CancelEventArgs e)
        {
            HandleException.SaveToEventLog("Rozpoczęcie logowania", EventLogEntryType.Information);
        }

        /// <summary>
        /// Checks the licence and takes only the first matching case. An expired Wstepna or
        /// Wekendowa licence is downgraded to Ograniczona, but login goes on with a warning. A
        /// licence already Ograniczona on entry cancels the login. A current time earlier than
        /// Licencja.Start also cancels it. A licence downgraded in this call is therefore not
        /// cancelled in the same call.
        /// </summary>
        private static void WaproAdmin_VerifyLogin(object sender, CancelEventArgs e)
        {
            WaproAdmin waproAdmin = sender as WaproAdmin;
            string msg = null;
            if (waproAdmin.Licencja.State == WaproAdmin.LicenseState.Wstepna
                && DateTime.Now > waproAdmin.Licencja.Stop)
            {
                waproAdmin.Licencja.State = WaproAdmin.LicenseState.Ograniczona;
                msg = "Termin aktywności wstępnej został przekroczony." +
                      "\nLicencja przejdzie w stan aktywności ograniczonej!";
            }
            else if (waproAdmin.Licencja.State == WaproAdmin.LicenseState.Wekendowa
                && DateTime.Now > waproAdmin.Licencja.Stop)
            {
                waproAdmin.Licencja.State = WaproAdmin.LicenseState.Ograniczona;
                msg = "Termin aktywności weekendowej został przekroczony." +
                      "\nLicencja przejdzie w stan aktywności ograniczonej!";
            }
            else if (waproAdmin.Licencja.State == WaproAdmin.LicenseState.Ograniczona)
            {
                e.Cancel = true;
                msg = "W aktywności ograniczonej nie możesz pracować z aplikacją!";
            }
            else if (DateTime.Now < waproAdmin.Licencja.Start)//ingerencja w czas systemowy
            {
                e.Cancel = true;
                msg = "Dokonano ingerencji w czas systemowy." +
                      "\nProszę powrócić do prawidłowych ustawień!";
            }
            // e.Cancel is read after the branches set it, so cancelled cases are logged and shown
            // as errors and downgrades as warnings.
            if (msg != null)
            {
                HandleException.SaveToEventLog(msg, e.Cancel ? EventLogEntryType.Error : EventLogEntryType.Warning);
                XtraMessageBox.Show(msg, "Logowanie", MessageBoxButtons.OK, e.Cancel ? MessageBoxIcon.Error : MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Logs the login parameters and the licence, each formatted by ToString with a three-space
        /// indent and a newline separator.
        /// </summary>
        private static void WaproAdmin_AfterLogin(object sender, EventArgs e)
        {
            HandleException.SaveToEventLog($"Zalogowano pomyślnie:" +
                                     $"\n{WaproAdmin.Parametry.ToString("   ", "\n")}" +
                                     $"\nLicencja produktu ({WaproAdmin.ProductCode.Description()}):" +
                                     $"\n{WaproAdmin.Licencja.ToString("   ", "\n")}",
                                     EventLogEntryType.Information);
        }

        private static void WaproAdmin_BeforeLogout(object sender, CancelEventArgs e)
        {
            HandleException.SaveToEventLog("Rozpoczęcie wylogowywania", EventLogEntryType.Information);
        }

        /// <summary>
        /// Replaces the longer text assigned in MainDB_BeforeOpen before the logout entry is
        /// written.
        /// </summary>
        private static void WaproAdmin_AfterLogout(object sender, EventArgs e)
        {
            HandleException.LogEventAppendInfo = $"Czas kompilacji: {WaproAdmin.LinkerTimestamp()}\n";
            HandleException.SaveToEventLog("Wylogowano", EventLogEntryType.Information);
        }

        public static RalsavelXPDatabase MainDB { get; private set; }
        #endregion

        /// <summary>
        /// Row of the logged-in user. It is set in MainDB_AfterOpen, cleared in MainDB_AfterClose
        /// and null before the first open.
        /// </summary>
        public static BI_UZYTKOWNIK User { get; private set; }


        #region Połącznie z DB
        /// <summary>
        /// Stores the link time, connection parameters and licence in
        /// HandleException.LogEventAppendInfo before the database opens, then logs the start of
        /// opening.
        /// </summary>
        private static void MainDB_BeforeOpen(object sender, CancelEventArgs e)
        {
            HandleException.LogEventAppendInfo = $"Czas kompilacji: {WaproAdmin.LinkerTimestamp()}" +
                                                  $"\nPołączenie z bazą danych:" +
                                                  $"\n{WaproAdmin.Parametry.ToString("   ", "\n")}" +
                                                  $"\nLicencja produktu ({WaproAdmin.ProductCode.Description()}):" +
                                                  $"\n{WaproAdmin.Licencja.ToString("   ", "\n")}";
            HandleException.SaveToEventLog($"Rozpoczęto otwieranie bazy danych:\n{WaproAdmin.Parametry.ToString("   ", "\n")}", EventLogEntryType.Information);
        }

        /// <summary>
        /// Loads the user whose IDENTYFIKATOR equals WaproAdmin.Parametry.UserName. It then
        /// overwrites that user's session fields with this connection's address, SPID, host id and
        /// the current time, and saves them with LogInOut. ProgramAccess is created last and
        /// queries through MainDB's connection string.
        /// </summary>
        private static void MainDB_AfterOpen(object sender, EventArgs e)
        {
            HandleException.SaveToEventLog("Otwarto bazę danych", EventLogEntryType.Information);
            RepositoryUser repositoryUser = new RepositoryUser();

            // When no row matches, GetUserByLogin returns a new object that GetData never filled,
            // not null.
            User = repositoryUser.GetUserByLogin(WaproAdmin.Parametry.UserName);
            // A positive NR_SPID means an earlier session on this account was not cleared; it only
            // logs a warning and does not stop the login.
            if (User.NR_SPID > 0) 
            {
                HandleException.SaveToEventLog($"Uzytkownik {User.IDENTYFIKATOR} już jest zalogowany." +
                                     "\nJednoczesna praca na tym samym koncie nie jest zalecana i może powodować błędne wyświetlanie danych!", EventLogEntryType.Warning);
            }
            User.ADRES_IP = MainDB.GetClientNetAddress();
            User.NR_SPID = (int)MainDB.GetSPID();
            User.HOSTPROCESS = MainDB.GetHostID();
            User.LOGIN_TIME = DateTime.Now;
            repositoryUser.LogInOut(User);
            ProgramAccess = new ProgramAccess();
        }

        /// <summary>
        /// Clears address, SPID and host process on User and writes them back with LogInOut before
        /// the close; LOGIN_TIME keeps its login value. It relies on User having been set by
        /// MainDB_AfterOpen.
        /// </summary>
        private static void MainDB_BeforeClose(object sender, CancelEventArgs e)
        {
            HandleException.SaveToEventLog("Rozpoczęto zamykanie bazy danych", EventLogEntryType.Information);
            RepositoryUser repositoryUser = new RepositoryUser();
            User.ADRES_IP = null;
            User.NR_SPID = 0;
            User.HOSTPROCESS = null;
            repositoryUser.LogInOut(User);
        }

        /// <summary>
        /// User is cleared only after the close, so MainDB_BeforeClose can still use it.
        /// </summary>
        private static void MainDB_AfterClose(object sender, EventArgs e)
        {
            HandleException.SaveToEventLog("Zamknięto bazę danych", EventLogEntryType.Information);
            User = null;
        }
        #endregion

        /// <summary>
        /// Replaced on every database open and null until the first open.
        /// </summary>
        public static ProgramAccess ProgramAccess { get; private set; }
    }

    /// <summary>
    /// Records, at construction, whether each of six product codes has a row in dbo.waprodbstate;
    /// the flags cannot change afterwards. Mobile is checked with the MobileMag code.
    /// </summary>
    public class ProgramAccess
    {
        public bool Mag { get; private set; }
        public bool Fakir { get; private set; }
        public bool Kaper { get; private set; }
        public bool Best { get; private set; }
        public bool Gang { get; private set; }
        public bool Mobile { get; private set; }

        public ProgramAccess()
        {
            GetPrgDostep();
        }

        private void GetPrgDostep()
        {
            Mag = GetPrgKod(WAPRO.ProductCodeId.Mag);
            Fakir = GetPrgKod(WAPRO.ProductCodeId.Fakir);
            Kaper = GetPrgKod(WAPRO.ProductCodeId.Kaper);
            Best = GetPrgKod(WAPRO.ProductCodeId.Best);
            Gang = GetPrgKod(WAPRO.ProductCodeId.Gang);
            Mobile = GetPrgKod(WAPRO.ProductCodeId.MobileMag);
        }

        /// <summary>
        /// Runs SELECT 1 for the code on a new connection. ExecuteScalar returns null when no row
        /// matches, and Convert.ToInt32(null) gives 0, so the result is true only when a row
        /// exists. Any exception becomes a plain Exception with a fixed message.
        /// </summary>
        private bool GetPrgKod(WAPRO.ProductCodeId _rodzaj)
        {
            string sqlCmd = "SELECT " +
                            "1 " +
                            "FROM dbo.waprodbstate where PrgKod=@kod";
            try
            {
                var connection = new System.Data.SqlClient.SqlConnection(Data.MainDB.ConnectionString);
                System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(sqlCmd, connection)
                {
                    Parameters = { { "kod", System.Data.SqlDbType.Int } }
                };
                command.Parameters["kod"].Value = (int)_rodzaj;
                connection.Open();
                int result = Convert.ToInt32(command.ExecuteScalar());
                connection.Close();

                return result == 1;
            }
            catch
            {
                throw new Exception("Wystąpił problem podczas pobierania PrgKod");
            }
        }
    }
}
