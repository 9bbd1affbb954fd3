/*
 * Holds process-wide connection state for a SQL Server database named WAPRO_UPDATE and builds
 * every connection string, raw SqlConnection and XPO UnitOfWork the program gets from it. The
 * public inicjuj_polaczenie overloads take server and database from arguments or from
 * start_info.xml, read the Windows-login flag from polaczenieKonfig.xml, and pass everything to
 * the private five-argument overload. That overload stores the credentials, creates the database
 * and runs the structure script when the server changed, test-opens a connection and calls
 * polacz(true), which checks the schema and rebuilds uwork, uwork_log and uwork_powiadomienia.
 * Because all state is static, an initialising call must come before zwroc_connection, polacz_baza
 * or the unit-of-work properties are used. Other members report the OS version, check internet
 * reachability and list databases for the current user's group from tables read on the master
 * connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Core;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Xml.Serialization;
using System.Net;
using System.Diagnostics;
using System.Security.Cryptography;
using PELSANIA.IO;
using DevExpress.XtraEditors;
using DevExpress.Data.Filtering;
using System.Data.Common;
using DevExpress.Xpo.Logger;
using System.Transactions;

namespace WaproUpdateData
{
    public static class Polaczenie
    {
        
        /// <summary>
        /// Suppresses repeated event-log entries for connection failures: set to true after the
        /// first failure is logged and reset to false after a successful init or polacz, so a run
        /// of failures logs only once.
        /// </summary>
        private static bool byl_komunikat_polacz = false;
        public static bool polaczono { get; private set; }
        /// <summary>
        /// Used only to name the script archive: with dots removed it gives "89001", so
        /// aktualizacja_bazy looks for Skrypty\wubase89001.wapro.
        /// </summary>
        private static String wersja_bazy_plik = "8.90.0.1";
        /// <summary>
        /// Runs once before any member is used, so MyMSSqlConnectionProvider.Register is called
        /// before any UnitOfWork here gets a connection string with XpoProvider=MyMSSqlServer.
        /// </summary>
        static Polaczenie()
        {
            MyMSSqlConnectionProvider.Register();
			nowe_logowanie = true;
        }
        /// <summary>
        /// Returns an empty string when the key or the value is missing or when reading throws, so
        /// callers only need to test for empty.
        /// </summary>
        private static string HKLM_GetString(string key, string value) {
            try {
                using (var rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(key)) {
                    return rk?.GetValue(value)?.ToString() ?? String.Empty;
                }
            } catch (Exception) {
                return String.Empty;
            }
        }
        /// <summary>
        /// Builds multi-line text: product name, service pack on its own line if present,
        /// architecture, then "(Release x)" or "(Build y)" when ReleaseId is empty, the culture
        /// name, then serwerinfo.wersja and serwerWU. For name "Windows 10 Pro", release "1909" and
        /// culture "pl-PL" the first two lines are "Windows 10 Pro 64-bit" and "(Release 1909)
        /// pl-PL". If ProductName cannot be read the whole result is empty, even when server data
        /// is known.
        /// </summary>
        public static string GetWindowsVersion() {
			string architecture;
			// Is64BitOperatingSystem is guarded so a failure yields a fixed label instead of an
			// exception.
			try {
				architecture = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";
			} catch (Exception) {
				architecture = "32/64-bit (Undetermined)";
			}

			var name = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
			var sp = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");
			var build = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentBuild");
			var release = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ReleaseId");
			var plkul = System.Globalization.CultureInfo.CurrentCulture.Name;
			var serwer = Polaczenie.serwerWU;
			var serwerinfo = Polaczenie.serwerinfo.wersja;

			if (!String.IsNullOrEmpty(name))
				return name + (!String.IsNullOrEmpty(sp) ? Environment.NewLine + sp : String.Empty) + " " + architecture + Environment.NewLine
					 + (!String.IsNullOrEmpty(release) ? "(Release " + release + ")" : "(Build " + build + ")") + " " + plkul + Environment.NewLine
					 + serwerinfo + Environment.NewLine + serwer;
			else
				return String.Empty;
        }

		/// <summary>
		/// Same data as GetWindowsVersion on one line with "; " separators and without the server
		/// part, e.g. "Windows 10 Pro 64-bit; (Release 1909) pl-PL"; empty when ProductName cannot
		/// be read.
		/// </summary>
		public static string GetWindowsVersionLog() {
			string architecture;
			try {
				architecture = Environment.Is64BitOperatingSystem ? "64-bit" : "32-bit";
			} catch (Exception) {
				architecture = "32/64-bit (Undetermined)";
			}

			var name = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductName");
			var sp = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CSDVersion");
			var build = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "CurrentBuild");
			var release = HKLM_GetString(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ReleaseId");
			var plkul = System.Globalization.CultureInfo.CurrentCulture.Name;

			if (!String.IsNullOrEmpty(name))
				return name + (!String.IsNullOrEmpty(sp) ? "; " + sp : String.Empty) + " " + architecture + "; "
					 + (!String.IsNullOrEmpty(release) ? "(Release " + release + ")" : "(Build " + build + ")") + " " + plkul;
			else
				return String.Empty;
		}

		/// <summary>
		/// Set to true by the static constructor; not read in this class.
		/// </summary>
		public static bool nowe_logowanie { get; set; }

		public static string serwerWU { get; private set; }

		public static string bazaWAPRO { get; private set; }
        
        /// <summary>
        /// Chooses integrated security over the SQL login in the connection strings built here,
        /// except the zaloguj_test overloads, which fix their own mode.
        /// </summary>
        public static bool logowanie_windows { get; private set; }

        /// <summary>
        /// Result of the last polacz(true) made by the private inicjuj_polaczenie; stays unchanged
        /// when that overload returns early on an empty server.
        /// </summary>
        public static bool czy_polaczano { get; private set; }

        /// <summary>
        /// Replaced on each polacz(true) and set to null when polacz fails.
        /// </summary>
        public static UnitOfWork uwork { get; private set; }

        /// <summary>
        /// A separate unit when trybWO is false; the same object as uwork when polacz ran with
        /// trybWO true.
        /// </summary>
        public static UnitOfWork uwork_log { get; private set; }

		public static UnitOfWork uwork_powiadomienia { get; private set; }

		public static string wersja { get { return "8.90.0"; } }

        /// <summary>
        /// Compared in aktualizacja_bazy with the stored version after its dots are removed and it
        /// is parsed as an int.
        /// </summary>
        public static int wersja_bazy { get { return 8900002; } }

        public static String nazwaAplikacji { get; set; }

        public static bool trybWO { get; set; }
		
		/// <summary>
		/// login and haslo feed zwroc_connection() and the UnitOfWork connection strings;
		/// polacz_baza(), polacz_master and zwroc_connection(string) use the fixed waproking login
		/// instead.
		/// </summary>
		private static string login;
		private static string haslo;
		/// <summary>
		/// internetOK and ost_spr cache the last successful reachability check for
		/// CheckForInternetConnection.
		/// </summary>
		private static bool internetOK = false;
		private static DateTime ost_spr;
		/// <summary>
		/// Set to true the first time polacz builds units in WO mode and never set back to false in
		/// this class.
		/// </summary>
		private static bool byltrybWO;

		/// <summary>
		/// A success is cached for 2 seconds from the start of the check, so calls within that
		/// window skip DNS; failures are not cached and each later call retries the lookup. The
		/// error is logged only on a change from reachable to unreachable, and since internetOK
		/// starts false, a failure before any success is not logged.
		/// </summary>
		public static bool CheckForInternetConnection() {
            if (internetOK && ost_spr.AddSeconds(2) > DateTime.Now)
				return true;

			ost_spr = DateTime.Now;

			try {
				Dns.GetHostEntry("connectivity-check.example");
				internetOK = true;
				return true;
			} catch (Exception e) {
				if (internetOK) { // tylko raz zglaszamy blad
					HandleException.SaveToEventLog("Nie można nawiązać połaczenia z connectivity-check.example. " + e.Message, EventLogEntryType.Error);
				}
				internetOK = false;
				return false;
			}
		}

        /// <summary>
        /// Connects with the fixed waproking login. When ws is true it first saves server and
        /// database to start_info.xml next to the executable, returning false if that write fails,
        /// and reloads logowanie_windows from polaczenieKonfig.xml. zaloz is true when no server is
        /// stored yet or the new one differs ignoring case, e.g. stored "SRV" and new "srv" gives
        /// false, so creation and the structure script run only on the first or a changed server.
        /// </summary>
        public static bool inicjuj_polaczenie(String _serwer, String _baza, bool ws)
        {
			if (String.IsNullOrEmpty(nazwaAplikacji))
                nazwaAplikacji = "WAPROUpdateApp";

			bool zaloz = false;
			if (String.IsNullOrEmpty(Polaczenie.serwerWU))
				zaloz = true;
			else if (Polaczenie.serwerWU.ToUpper() != _serwer.ToUpper())
				zaloz = true;

			try
            {
                if (ws)
                {
                    // Both XML files live in the folder of the running executable, not the working
                    // directory.
                    string sciezka_exe = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                    try
                    {
                        WaproUpdateData.ParametryStartowe ps = new WaproUpdateData.ParametryStartowe();
                        ps.serwer = _serwer;
                        ps.baza = _baza;
                        XmlSerializer xs_w = new XmlSerializer(typeof(WaproUpdateData.ParametryStartowe));
                        using (StreamWriter sw = new StreamWriter(Path.Combine(sciezka_exe, "start_info.xml"))) xs_w.Serialize(sw, ps);
                    }
                    catch (Exception e)
                    {
                        HandleException.SaveToEventLog("Błąd podczas zapisywania połączenia z bazą danych do pliku " + e.Message, EventLogEntryType.Error);                       
                        return false;
                    }
                    try
                    {
                        // A read failure here is only logged, so logowanie_windows keeps its
                        // previous value and connecting continues.
                        if (File.Exists(Path.Combine(sciezka_exe, "polaczenieKonfig.xml")))
                        {
                            PolaczenieKonfig pk = new PolaczenieKonfig();
                            XmlSerializer xs = new XmlSerializer(typeof(PolaczenieKonfig));
                            using (StreamReader sr = new StreamReader(Path.Combine(sciezka_exe, "polaczenieKonfig.xml")))
                                pk = (PolaczenieKonfig)xs.Deserialize(sr);
                            Polaczenie.logowanie_windows = pk.logowanieWindows;
                        }
                    }
                    catch (Exception e)
                    {
                        HandleException.SaveToEventLog("Błąd podczas odczytywania konfiguracji połączenia z bazą danych z pliku " + e.Message, EventLogEntryType.Error);
                    }
                }
                return inicjuj_polaczenie(_serwer, _baza, "waproking", "<db-password>",zaloz);
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Błąd podczas inicjacji połączenia z bazą danych " + e.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Reads server and database from start_info.xml and the Windows flag from
        /// polaczenieKonfig.xml. In WO mode a missing file, a read error or no server at all throws
        /// to the caller; otherwise errors are logged and connecting goes on with an empty server,
        /// which makes the private overload return false.
        /// </summary>
        public static bool inicjuj_polaczenie(bool _trybWO)
        {
			if (String.IsNullOrEmpty(nazwaAplikacji))
				nazwaAplikacji = "WAPROUpdateApp";

			string serwer = "";
            string baza = "";

            try
            {
                string sciezka_exe = Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName);
                if (File.Exists(Path.Combine(sciezka_exe, "start_info.xml")))
                {
                    WaproUpdateData.ParametryStartowe ps = new WaproUpdateData.ParametryStartowe();
                    XmlSerializer xs = new XmlSerializer(typeof(WaproUpdateData.ParametryStartowe));
                    StreamReader sr = new StreamReader(Path.Combine(sciezka_exe, "start_info.xml"));
                    ps = (WaproUpdateData.ParametryStartowe)xs.Deserialize(sr);
                    sr.Close();
                    serwer = ps.serwer;
                    baza = ps.baza;
                }
                else
                {
                    if (_trybWO)
                        throw new Exception("Nie znaleziono pliku " + Path.Combine(sciezka_exe, "start_info.xml"));
                }

                if (File.Exists(Path.Combine(sciezka_exe, "polaczenieKonfig.xml")))
                {
                    PolaczenieKonfig pk = new PolaczenieKonfig();
                    XmlSerializer xs = new XmlSerializer(typeof(PolaczenieKonfig));
                    StreamReader sr = new StreamReader(Path.Combine(sciezka_exe, "polaczenieKonfig.xml"));
                    pk = (PolaczenieKonfig)xs.Deserialize(sr);
                    sr.Close();
                    Polaczenie.logowanie_windows = pk.logowanieWindows;
                }
            }          
            catch(Exception e)
            {
                HandleException.SaveToEventLog("Błąd podczas odczytywania połączenia z bazą danych z pliku " + e.Message, EventLogEntryType.Error);
                if (_trybWO)
                    throw;
            }

			// With no server from the file but one already stored, the names differ, so zaloz is
			// true; the private overload then stores the empty server and returns false before
			// using it.
			bool zaloz = false;
			if (String.IsNullOrEmpty(Polaczenie.serwerWU))
				zaloz = true;
			else if (Polaczenie.serwerWU.ToUpper() != serwer.ToUpper())
				zaloz = true;

			// Only in WO mode, and only when neither the stored nor the file value has a server.
			if (_trybWO && String.IsNullOrEmpty(Polaczenie.serwerWU) && String.IsNullOrEmpty(serwer))
				throw new Exception("W pliku XML brak nazwy serwera");

			return inicjuj_polaczenie(serwer, baza, "waproking", "<db-password>", zaloz);
        }

        /// <summary>
        /// Unlike inicjuj_polaczenie, uses the caller's login and always passes false, so it never
        /// creates the database or runs the structure script.
        /// </summary>
        public static bool zaloguj(String _serwer, String _baza, bool _logowanie_windows, String _login, String _haslo)
        {
            Polaczenie.logowanie_windows = _logowanie_windows;
            return inicjuj_polaczenie(_serwer, _baza, _login, _haslo, false);
        }

        /// <summary>
        /// Works through the master connection: creates WAPRO_UPDATE if it does not exist, then
        /// switches it to SIMPLE recovery if it uses another model. Any error is rethrown as a new
        /// exception carrying only the message, which the private inicjuj_polaczenie logs.
        /// </summary>
        private static void zaloz_baze()
        {
            try
            {
                SqlConnection sqlCon = Polaczenie.polacz_master();
                if (sqlCon.State.ToString() != "Open")
                    sqlCon.Open();
                String skryptText = "if not exists (select 1 from sys.databases where name = 'WAPRO_UPDATE')\r\n"
                                + @"                                begin 
                                    CREATE DATABASE WAPRO_UPDATE;
                                end
                                ";
                SqlCommand sqlCom = new SqlCommand(skryptText, sqlCon);
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Parameters.Clear();
                sqlCom.ExecuteNonQuery();
                sqlCon.Close();
                // Pools are cleared after each step, and the same closed SqlConnection object is
                // reopened for the second script.
                SqlConnection.ClearAllPools();
                if (sqlCon.State.ToString() != "Open")
                    sqlCon.Open();
                skryptText = "if exists (select 1 from sys.databases where name = 'WAPRO_UPDATE' and recovery_model_desc <> 'SIMPLE')\r\n";
                skryptText += @"                                begin 
                                    ALTER DATABASE WAPRO_UPDATE SET RECOVERY SIMPLE;
                                end
                                ";
                sqlCom = new SqlCommand(skryptText, sqlCon);
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Parameters.Clear();
                sqlCom.ExecuteNonQuery();
                sqlCon.Close();
                SqlConnection.ClearAllPools();
            }
            catch (Exception e)
            {
                throw new Exception("Błąd podczas zakładania bazy danych " + e.Message);
            }
        }

		/// <summary>
		/// Stores login, password, server and database first, because zwroc_connection and polacz
		/// read these fields. An empty server returns false without touching czy_polaczano.
		/// Creation has to run before the test open, since that string names WAPRO_UPDATE as its
		/// catalog; the structure script runs after it. Exceptions are logged once through
		/// byl_komunikat_polacz and turn into false.
		/// </summary>
		private static bool inicjuj_polaczenie(String _serwer, String _baza, String _login, String _haslo, bool _zakladanie_struktut)
        {
            try
            {
				Polaczenie.login = _login;
				Polaczenie.haslo = _haslo;
				Polaczenie.serwerWU = _serwer;
				Polaczenie.bazaWAPRO = _baza;
                if (String.IsNullOrEmpty(Polaczenie.serwerWU))
                    return false;

                String connection_expresion = zwroc_connection();

                if (_zakladanie_struktut)
                    zaloz_baze();

				SqlConnection sqlCon = new SqlConnection(connection_expresion);
                if (sqlCon.State.ToString() != "Open")
                    sqlCon.Open();
                sqlCon.Close();
                SqlConnection.ClearPool(sqlCon);

                // aktualizacja_bazy logs and swallows its own errors, so a failed script does not
                // stop polacz from running.
                if (_zakladanie_struktut)
                    aktualizacja_bazy();
                // serwerinfo is filled on success and cleared on failure, which GetWindowsVersion
                // later reads.
                Polaczenie.czy_polaczano = Polaczenie.polacz(true);
                if (Polaczenie.czy_polaczano)
                    Polaczenie.serwerinfo.ustawinfo();
                else
                    Polaczenie.serwerinfo.wyczysc();
                byl_komunikat_polacz = false;
                return Polaczenie.czy_polaczano;
            }
            catch(Exception e)
            {
                if(!byl_komunikat_polacz)
                    HandleException.SaveToEventLog("Błąd połączenia z bazą danych WAPRO Update na serwerze " + _serwer + ". Błąd: " + e.Message,EventLogEntryType.Error);
                byl_komunikat_polacz = true;
                return false;
            }
        }

        /// <summary>
        /// Runs the structure script unless table WAPRO_WERSJA_STRUKTUR exists and its prg_kod 120
        /// row holds a version that, with dots removed, parses to at least wersja_bazy. For example
        /// "8.900.001" becomes 8900001, which is below 8900002, so the script runs; a missing
        /// table, a missing row or an unparsable value also run it.
        /// </summary>
        private static void aktualizacja_bazy()
        {
            try
            {
                string connection_expresion = zwroc_connection();
                bool zakladanie_bazy = true;
                using (SqlConnection sqlCon = new SqlConnection(connection_expresion))
                {
                    if (sqlCon.State.ToString() != "Open")
                        sqlCon.Open();
                    SqlCommand sqlCom = new SqlCommand(@"select 1
	                                from  sysobjects
	                                where  id = object_id('WAPRO_WERSJA_STRUKTUR')
	                                and   type = 'U'", sqlCon);
                    sqlCom.CommandType = CommandType.Text;
                    using (SqlDataReader rdr = sqlCom.ExecuteReader())
                        if (rdr.Read())
                        {
                            // The first reader is closed before the second command, because only
                            // one open reader per connection is possible without MARS, which these
                            // strings do not enable.
                            rdr.Close();
                            SqlCommand sqlCom2 = new SqlCommand("select wersja from WAPRO_WERSJA_STRUKTUR where prg_kod = 120", sqlCon);
                            sqlCom2.CommandType = CommandType.Text;
                            using (SqlDataReader rdr2 = sqlCom2.ExecuteReader())
                            {
                                if (rdr2.Read())
                                {
                                    int wersja_baza_int = 0;
                                    if (int.TryParse(rdr2[0].ToString().Replace(".", ""), out wersja_baza_int))
                                        if (wersja_baza_int >= wersja_bazy)
                                            zakladanie_bazy = false;
                                }
                                rdr2.Close();
                                
                            }

                        }
                        else
                            rdr.Close();
                }
				if (zakladanie_bazy)
                {
                    // The archive Skrypty\wubase89001.wapro next to the executable is extracted to
                    // wu_temp.sql in the temp folder, run by ObslugaSkryptu.obsluga against
                    // WAPRO_UPDATE, and then deleted.
                    wypakuj_spakowane(Path.Combine(Path.Combine(Path.GetDirectoryName(Process.GetCurrentProcess().MainModule.FileName), "Skrypty"),
                        "wubase" + wersja_bazy_plik.Replace(".", "") + ".wapro"),
                        Path.Combine(Path.GetTempPath(), "wu_temp.sql"));
                    ObslugaSkryptu.obsluga(Path.Combine(Path.GetTempPath(), "wu_temp.sql"), "WAPRO_UPDATE");
                    File.Delete(Path.Combine(Path.GetTempPath(), "wu_temp.sql"));
                }
            }
            catch(Exception e)
            {
                HandleException.SaveToEventLog("Bład aktualizacji bazy programu WAPRO Update. Błąd: " + e.Message, EventLogEntryType.Error);
            }
        }

        /// <summary>
        /// outFolder is used as a file path, not a folder. Each file entry is copied to that same
        /// path and File.Create replaces earlier content, so the last file entry is what remains.
        /// Errors are rethrown with a fixed prefix and the original message.
        /// </summary>
        private static void wypakuj_spakowane(string archivePath, string outFolder)
        {
            try
            {
				using (ZipFile zipFile = new ZipFile(archivePath))
                {
					// The archive password is set before any entry stream is opened, so encrypted
					// entries can be read.
					zipFile.Password = "<zip-password>";
					foreach (ZipEntry zipEntry in zipFile)
                    {
						if (!zipEntry.IsFile)
                            continue;           // Ignore directories

                        byte[] buffer = new byte[4096];
                        Stream zipStream = zipFile.GetInputStream(zipEntry);

                        using (FileStream streamWriter = File.Create(outFolder))
                        {
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("Błąd rozpakowywania skryptu aktualizacji programu WAPRO Update! " + e.Message);
            }
        }

        /// <summary>
        /// polaczono is cleared first, so any failure leaves it false. A query on
        /// WAPRO_PROGRAMY_ZAINSTALOWANE confirms that the WAPRO_UPDATE schema is reachable with the
        /// stored login. With _zmienUwork the old units are disconnected and new ones built from
        /// the current server, login and Windows flag. On failure the error is logged once, uwork
        /// becomes null while uwork_log and uwork_powiadomienia keep their values, and false is
        /// returned.
        /// </summary>
        public static bool polacz(bool _zmienUwork)
        {
            try
            {
                if(String.IsNullOrEmpty(nazwaAplikacji))
                    nazwaAplikacji = "WAPROUpdateApp";
                String connection_expresion = zwroc_connection();
                polaczono = false;
                using (SqlConnection sqlCon = new SqlConnection(connection_expresion))
                {
					sqlCon.Open();

					int ret = 0;
					// Open is synchronous, so this loop usually ends at once; otherwise it sleeps
					// 500 ms up to 11 times, about 5.5 seconds, before going on.
					while (sqlCon.State.ToString() != "Open") {
						System.Threading.Thread.Sleep(500);
						if (++ret > 10)
							break;
					}

					string sqlText = @"select 1 from WAPRO_PROGRAMY_ZAINSTALOWANE with (nolock)";
                    try
                    {
                        SqlCommand sqlCom = new SqlCommand(sqlText, sqlCon);
                        sqlCom.CommandType = CommandType.Text;
                        using (SqlDataReader reader = sqlCom.ExecuteReader())
                        {
                            reader.Close();
                        }
                    }
                    catch (Exception e)
                    {
                        // Rethrown with the query text; the outer catch logs it and returns false.
                        throw new Exception("Błąd podczas zapytania " + sqlText + "; " + Environment.NewLine + e.Message);
                    }
                    sqlCon.Close();
                    SqlConnection.ClearPool(sqlCon);
				}

				SqlConnection.ClearAllPools();
				if (_zmienUwork)
                {
                    // A failure while disconnecting is only logged; uwork is replaced below either
                    // way.
                    if(uwork != null)
                        try
                        {
                            uwork.DropIdentityMap();
                            uwork.Disconnect();
                            SqlConnection.ClearAllPools();
                            uwork = null;
							System.GC.Collect();
						}
                        catch (Exception e)
                        {
                            HandleException.SaveToEventLog("Błąd zamknięcia połączenia z bazą danych WAPRO Update na serwerze " + Polaczenie.serwerWU + ". Błąd: " + e.Message, EventLogEntryType.Error);
                        }
                    // Once WO mode has run, uwork_log and uwork_powiadomienia were the same object
                    // as uwork, which was disconnected above, so this block is skipped; since
                    // byltrybWO stays true, later calls skip it too.
                    if (!byltrybWO)
                    {
                        try
                        {
                            if (uwork_log != null)
                            {
                                uwork_log.DropIdentityMap();
                                uwork_log.Disconnect();
								SqlConnection.ClearAllPools();
								uwork_log = null;
								System.GC.Collect();
							}
                        }
                        catch (Exception e)
                        {
                            HandleException.SaveToEventLog("Błąd zamknięcia połączenia z bazą danych WAPRO Update na serwerze " + Polaczenie.serwerWU + ". Błąd: " + e.Message, EventLogEntryType.Error);
                        }
						try
						{
							if (uwork_powiadomienia != null)
							{
								uwork_powiadomienia.DropIdentityMap();
								uwork_powiadomienia.Disconnect();
								SqlConnection.ClearAllPools();
								uwork_powiadomienia = null;
								System.GC.Collect();
							}
						}
						catch (Exception e)
						{
							HandleException.SaveToEventLog("Błąd zamknięcia połączenia z bazą danych WAPRO Update na serwerze " + Polaczenie.serwerWU + ". Błąd: " + e.Message, EventLogEntryType.Error);
						}
					}

                    // DatabaseAndSchema lets XPO create missing tables. The unit uses a 20-second
                    // timeout, the stored login or integrated security, and the XpoProvider prefix
                    // that zwroc_connection lacks.
                    uwork = new UnitOfWork();
                    uwork.AutoCreateOption = AutoCreateOption.DatabaseAndSchema;
                    if(!logowanie_windows)
                        uwork.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=20;USER ID=" + login + ";Password=" + haslo;
                    else
                        uwork.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=20";

                    // Outside WO mode the log and notification units get their own connections
                    // with the same string; in WO mode all three properties point to one unit.
                    if (!trybWO)
                    {
                        uwork_log = new UnitOfWork();
                        uwork_log.AutoCreateOption = AutoCreateOption.DatabaseAndSchema;
                        if (!logowanie_windows)
                            uwork_log.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=20;USER ID=" + login + ";Password=" + haslo;
                        else
                            uwork_log.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=20";
						
						uwork_powiadomienia = new UnitOfWork();
						uwork_powiadomienia.AutoCreateOption = AutoCreateOption.DatabaseAndSchema;
						if (!logowanie_windows)
							uwork_powiadomienia.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=20;USER ID=" + login + ";Password=" + haslo;
						else
							uwork_powiadomienia.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=20";
					}
					else
                    {
                        uwork_log = uwork;
						uwork_powiadomienia = uwork;
						byltrybWO = true;
					}
				}
                polaczono = true;
                byl_komunikat_polacz = false;
                return true;
            }
            catch (Exception e)
            {
                if(!byl_komunikat_polacz)
                    HandleException.SaveToEventLog("Błąd połączenia z bazą danych WAPRO Update na serwerze " + Polaczenie.serwerWU + ". Błąd: " + e.Message,EventLogEntryType.Error);
                byl_komunikat_polacz = true;
                uwork = null;
                try
                {
                    SqlConnection.ClearAllPools();
					System.GC.Collect();
				}
				catch { }
				return false;
            }
        }

        /// <summary>
        /// Opens the master catalog through zwroc_connection("master"), so it uses the fixed
        /// waproking login and a 600-second timeout. On failure it logs and returns null instead of
        /// throwing.
        /// </summary>
        public static SqlConnection polacz_master()
        {
            try
            {
                if (String.IsNullOrEmpty(nazwaAplikacji))
                    nazwaAplikacji = "WAPROUpdateApp";
                SqlConnection sqlCon = new SqlConnection(zwroc_connection("master"));
                sqlCon.Open();
                return sqlCon;
            }
			catch (Exception e)
			{
				HandleException.SaveToEventLog("Błąd podczas połączenia z bazą master " + Polaczenie.serwerWU + "." + e.Message.ToString(), EventLogEntryType.Error);
				return null;
			}
        }

        /// <summary>
        /// True when sys.databases has a row with that name; a null name is sent as an empty
        /// string. Any error, including a null connection from polacz_master, is rethrown with only
        /// the database name, without the original message.
        /// </summary>
        public static bool czy_jest_baza(String _baza)
        {
            try
            {
                if(String.IsNullOrEmpty(nazwaAplikacji))
                    nazwaAplikacji = "WAPROUpdateApp";
                bool zakladanie_bazy = false;
                using (SqlConnection sqlCon = polacz_master())
                {
                    if (sqlCon.State.ToString() != "Open")
                        sqlCon.Open();
                    SqlCommand sqlCom = new SqlCommand(@"select 1 from sys.databases where name = @baza", sqlCon);
                    sqlCom.CommandType = CommandType.Text;
                    sqlCom.Parameters.Clear();
                    sqlCom.Parameters.AddWithValue("@baza", _baza ?? String.Empty);
                    using (SqlDataReader rdr = sqlCom.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            if (rdr[0].ToString() == "1")
                                zakladanie_bazy = true;
                        }
                        rdr.Close();
                    }
                    sqlCon.Close();
                }
                return zakladanie_bazy;
            }
            catch
            {
                throw new Exception("Błąd podczas werifikacji bazy " + _baza);
            }
        }

        /// <summary>
        /// In sys.databases state 0 means ONLINE, so this is true when the database exists and is
        /// in any other state, such as offline, restoring or recovering.
        /// </summary>
        public static bool czy_jest_baza_offline(String _baza)
        {
            try
            {
                if (String.IsNullOrEmpty(nazwaAplikacji))
                    nazwaAplikacji = "WAPROUpdateApp";
                bool zakladanie_bazy = false;
                using (SqlConnection sqlCon = polacz_master())
                {
                    if (sqlCon.State.ToString() != "Open")
                        sqlCon.Open();
                    SqlCommand sqlCom = new SqlCommand(@"select 1 from sys.databases where name = @baza and state <> 0", sqlCon);
                    sqlCom.CommandType = CommandType.Text;
                    sqlCom.Parameters.Clear();
                    sqlCom.Parameters.AddWithValue("@baza", _baza ?? String.Empty);
                    using (SqlDataReader rdr = sqlCom.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            if (rdr[0].ToString() == "1")
                                zakladanie_bazy = true;
                        }
                        rdr.Close();
                    }
                    sqlCon.Close();
                }
                return zakladanie_bazy;
            }
            catch
            {
                throw new Exception("Błąd podczas werifikacji bazy " + _baza);
            }
        }

		/// <summary>
		/// Builds a new unit for any catalog on the stored server with the stored login or
		/// integrated security and Timeout=0, which waits without limit for the connection. The
		/// caller owns the returned unit.
		/// </summary>
		public static UnitOfWork zwrocUnitOfWorkBaza(String _baza)
		{
			UnitOfWork ret = new UnitOfWork();
			ret.AutoCreateOption = AutoCreateOption.DatabaseAndSchema;
			if (!logowanie_windows)
				ret.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=" + _baza + ";App=" + nazwaAplikacji + ";Timeout=0;USER ID=" + login + ";Password=" + haslo;
			else
				ret.ConnectionString = "XpoProvider=MyMSSqlServer; Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=" + _baza + ";App=" + nazwaAplikacji + ";Timeout=0";
			return ret;
		}

		/// <summary>
		/// Connects to the stored bazaWAPRO catalog with a 10-second timeout and the fixed
		/// waproking login, not the stored one; returns an open connection the caller must close,
		/// or null after logging a failure.
		/// </summary>
		public static SqlConnection polacz_baza()
        {
            try
            {
                String dane_polaczenia = "Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=" + bazaWAPRO + ";App=" + nazwaAplikacji + ";Timeout=10;USER ID=waproking;Password=<db-password>";
                if (logowanie_windows)
                    dane_polaczenia = "Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=" + bazaWAPRO + ";App=" + nazwaAplikacji + ";Timeout=10";
                SqlConnection polaczenie = new SqlConnection(dane_polaczenia);
                polaczenie.Open();
                return polaczenie;
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Błąd podczas połączenia z bazą " + Polaczenie.serwerWU + " " + bazaWAPRO + "." + e.Message.ToString(), EventLogEntryType.Error);
                return null;
            }
        }

		/// <summary>
		/// Plain ADO.NET string for WAPRO_UPDATE with the stored login and a 10-second timeout;
		/// with the Windows flag the credentials are left out.
		/// </summary>
		public static string zwroc_connection()
		{
			string expresion = "Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=10;USER ID=" + login + ";Password=" + haslo;
			if (Polaczenie.logowanie_windows)
				expresion = "Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=10";
			return expresion;
		}

		/// <summary>
		/// For any catalog, with the fixed waproking login and a 600-second timeout; used by
		/// polacz_master and polacz_baza(string).
		/// </summary>
		public static string zwroc_connection(String _baza)
        {
            string expresion = "Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=" + _baza + ";App=" + nazwaAplikacji + ";Timeout=600;USER ID=waproking;Password=<db-password>";
            if (Polaczenie.logowanie_windows)
                expresion = "Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=" + _baza + ";App=" + nazwaAplikacji + ";Timeout=600";
            return expresion;

        }

        /// <summary>
        /// Unlike the other helpers, a failure here is not logged; the caller gets null.
        /// </summary>
        public static SqlConnection polacz_baza(String _baza)
        {
            try
            {
                SqlConnection polaczenie = new SqlConnection(zwroc_connection(_baza));
                polaczenie.Open();
                return polaczenie;
            }
            catch
            {
                return null;
            }
            
        }
        
        /// <summary>
        /// Always tries integrated security against WAPRO_UPDATE, whatever logowanie_windows says,
        /// and changes no stored state.
        /// </summary>
        public static bool zaloguj_test()
        {
            try
            {
                if (String.IsNullOrEmpty(nazwaAplikacji))
                    nazwaAplikacji = "WAPROUpdateApp";
                SqlConnection polaczenie = new SqlConnection("Data Source=" + serwerWU + ";Integrated security=true;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=10");
                polaczenie.Open();
                polaczenie.Close();
                return true;
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Wystąpił błąd podczas logowania do bazy!" + Environment.NewLine + e.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// The parameters hide the static login and haslo fields, so a test with other credentials
        /// leaves the stored ones untouched.
        /// </summary>
        public static bool zaloguj_test(String login, String haslo)
        {
            try
            {
                if (String.IsNullOrEmpty(nazwaAplikacji))
                    nazwaAplikacji = "WAPROUpdateApp";
                SqlConnection polaczenie = new SqlConnection("Data Source=" + serwerWU + ";Integrated security=false;Initial Catalog=WAPRO_UPDATE;App=" + nazwaAplikacji + ";Timeout=10;USER ID=" + login + ";Password=" + haslo);
                polaczenie.Open();
                polaczenie.Close();
                return true;
            }
            catch (Exception e)
            {
                HandleException.SaveToEventLog("Wystąpił błąd podczas logowania do bazy!" + Environment.NewLine + e.Message, EventLogEntryType.Error);
                return false;
            }
        }

        /// <summary>
        /// Cuts the user name at its first "_usr" and builds an upper-case group name, e.g.
        /// "abc_usr1" gives "ASP\WAPRO_ABC", which matches the upper(nazwa_grupy) comparison in the
        /// queries below.
        /// </summary>
        public static string WO_nazwaGrupy()
        {
            string nazwaGrupy = System.Environment.UserName.Trim();
            if (nazwaGrupy.IndexOf("_usr") > -1)
                nazwaGrupy = nazwaGrupy.Substring(0, nazwaGrupy.IndexOf("_usr"));
            nazwaGrupy = "ASP\\WAPRO_" + nazwaGrupy;
            return nazwaGrupy.ToUpper();
        }

        /// <summary>
        /// Reads WAPRODEFINI through the master connection and returns every id_produktu for the
        /// user's group in reader order, duplicates included.
        /// </summary>
        public static List<int> WOPobierzProgramy()
        {
            List<int> lista = new List<int>();
            using (SqlConnection sqlCon = polacz_master())
            {
                if (sqlCon.State.ToString() != "Open")
                    sqlCon.Open();

                SqlCommand sqlCom = new SqlCommand(@"select id_produktu from WAPRODEFINI with (nolock) where upper(nazwa_grupy) = @grupa", sqlCon);
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Parameters.AddWithValue("@grupa", WO_nazwaGrupy());
                using (SqlDataReader rdr = sqlCom.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        lista.Add(rdr.GetInt32(0));
                    }
                }
                sqlCon.Close();
            }
            return lista;
        }

        /// <summary>
        /// Merges two sources. The first query adds every DBNAZWA for the group, filtered by
        /// id_produktu only when _prg_kod is above zero. The second adds registered databases for
        /// the group, filtered by that product code or by a fixed list of codes when _prg_kod is
        /// zero or less, and skips names already present.
        /// </summary>
        public static List<string> WOPobierzBazy(int _prg_kod)
        {
            List<String> lista = new List<string>();
            using (SqlConnection sqlCon = polacz_master())
            {
                if (sqlCon.State.ToString() != "Open")
                    sqlCon.Open();

                String skrypt = "select DBNAZWA from WAPRODEFINI with (nolock) where upper(nazwa_grupy) = @grupa";
                if (_prg_kod > 0)
                    skrypt += " and id_produktu = " + _prg_kod.ToString();
                SqlCommand sqlCom = new SqlCommand(skrypt, sqlCon);
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Parameters.AddWithValue("@grupa", WO_nazwaGrupy());
                using (SqlDataReader rdr = sqlCom.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        lista.Add(rdr.GetString(0));
                    }
                }

                skrypt = "select i.DBNAZWA from WAPRODEFINIDB i join WAPRODBREG r on r.DBNAZWA = i.DBNAZWA where upper(i.nazwa_grupy) = @grupa";
                if (_prg_kod > 0)
                    skrypt += " and r.PRGKOD = " + _prg_kod.ToString();
                else
                    skrypt += " and r.PRGKOD in (1, 2, 3, 4, 5, 6, 7, 9, 10, 14)";
				sqlCom = new SqlCommand(skrypt, sqlCon);
                sqlCom.CommandType = CommandType.Text;
                sqlCom.Parameters.AddWithValue("@grupa", WO_nazwaGrupy());
                using (SqlDataReader rdr = sqlCom.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // The name check ignores case, so "Baza1" and "BAZA1" count as one;
                        // duplicates from the first query are kept as they are.
                        if(lista.Find(en => en.ToUpper() == rdr.GetString(0).ToUpper()) == null)
                        {
                            lista.Add(rdr.GetString(0));
                        }
                    }
                }
                sqlCon.Close();
            }
            return lista;
        }
    }
}
