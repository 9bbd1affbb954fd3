/*
 * Holds the single configuration record shared by the whole program in a static property and
 * chooses the folder where files are saved. pobierz must run first: it loads the last record whose
 * HOST is empty, or creates one with defaults, and repairs out-of-range notification and telemetry
 * values. Every save goes through zapisz, which recomputes the next installation time from the
 * frequency type and commits the record's session. zwroc_katalog_zapisu tests the network folder
 * with sprawdz_dostep_do_sciezki_sieciowej and falls back to a folder under the system temp path
 * when the test fails.
 */
using System;
using System.Linq;

namespace WaproUpdateMain
{
    public static class Konfiguracja
    {
        /// <summary>
        /// Shared record that every other member reads and writes; it is null until pobierz has
        /// run.
        /// </summary>
        public static WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA rekord { get; set; }
        /// <summary>
        /// Returns a fixed subfolder of either the network folder from the record or the temp path,
        /// creating it when it does not exist, so callers can write there at once.
        /// </summary>
        public static string zwroc_katalog_zapisu()
        {
            string katalog = "";
            if (sprawdz_dostep_do_sciezki_sieciowej() == false)
            {
                katalog = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "WAPRO");
            }
            else
            {
                katalog = System.IO.Path.Combine(rekord.KATALOG_SIEC, "WAPRO");
            }
            if (!System.IO.Directory.Exists(katalog))
            {
                System.IO.Directory.CreateDirectory(katalog);                
            }
            return katalog;
        }
        /// <summary>
        /// Proves write access by creating the folder, writing a file with a fresh GUID name and
        /// deleting it again. Any exception along the way is logged and gives false, so callers
        /// fall back to a local folder.
        /// </summary>
        public static bool sprawdz_dostep_do_sciezki_sieciowej()
        {
            try
            {
                // No network folder is configured, so there is nothing to test.
                if (string.IsNullOrEmpty(rekord.KATALOG_SIEC))
                    return false;
                Guid plik = Guid.NewGuid();
                System.IO.Directory.CreateDirectory(rekord.KATALOG_SIEC);

                string[] tekst = new string[] { "Sprawdź katalog" };
                System.IO.File.WriteAllLines(System.IO.Path.Combine(rekord.KATALOG_SIEC, plik.ToString()), tekst);
                System.IO.File.Delete(System.IO.Path.Combine(rekord.KATALOG_SIEC, plik.ToString()));
                return true;
            }
            catch(Exception e)
            {
                WaproUpdateData.LogZdarzen.dodaj_log("Błąd podczas próby dostępu do ścieżki " + rekord.KATALOG_SIEC + ". Użyty zostanie katalog lokalny." + Environment.NewLine + e.Message.ToString(),true, rekord.TRYB_PRACY == WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.telemetria);
                return false;
            }        
        }
        /// <summary>
        /// Loads the configuration into rekord, or creates and saves a default record when none
        /// exists; when ws is true it then also fetches configuration through the web service.
        /// </summary>
        public static void pobierz(bool ws)
        {
            var wynik = new DevExpress.Xpo.XPCollection<WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA>(WaproUpdateData.Polaczenie.uwork);
            // Only records without a HOST value are general; the last one loaded is used.
            wynik.CriteriaString = "isnull(HOST,'') = ''";
            wynik.Reload();
            wynik.Load();
            if (wynik.Count > 0)
            {
                rekord = wynik.ToList().Last();
                rekord.Reload();
                // A notification count of zero or above 999 is out of range and is reset to 7.
                if (rekord.ILOSC_POWIAD_LIC == 0 || rekord.ILOSC_POWIAD_LIC > 999)
                {
                    rekord.ILOSC_POWIAD_LIC = 7;
                    // When the telemetry frequency is still zero, the block below saves the record
                    // anyway, so saving here would only commit twice.
                    if(rekord.TELEMETRIA_CZESTOTLIWOSC >0) // zapisujemy jeżeli inna już jest niż zero. 
                    {
                        rekord.Save();
                        zapisz();
                    }
                }
                // Zero telemetry frequency marks an unset value: it becomes 24 with a package size
                // of 100.
                if(rekord.TELEMETRIA_CZESTOTLIWOSC == 0)
                {
                    rekord.TELEMETRIA_CZESTOTLIWOSC = 24;
                    rekord.TELEMETRIA_WIELKOSC_PAKIETOW = 100;
                    rekord.Save();
                    zapisz();
                }
            }
            else
            {
                rekord = new WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA(WaproUpdateData.Polaczenie.uwork);
                rekord.DATA_ZAPISU = DateTime.Now;
                rekord.OGOLNA = false;
                rekord.DOMYSLNA = true;
                rekord.KTO_ZAPISAL = Environment.UserName;
                rekord.KATALOG_ZAPISU = ""; 
                rekord.KATALOG_ZAPISU_SKOPIOWANYCH = ""; 
                rekord.KATALOG_ZAPISU_DOMYSLNY = @"C:\PELSANIA\WAPROUpdate";
                rekord.CZESTOTLIWOSC_TYP = "GODZINY";
                rekord.CZESTOTLIWOSC = 14;
                rekord.CZESTOTLIWOSC_SYNCHR_WEWN = 1;
                rekord.CZESTOTLIWOSC_SYNCHR_KONF = 24;
                // The past date makes the first scheduled run due at once; zapisz then replaces
                // the next date according to CZESTOTLIWOSC_TYP.
                rekord.DATA_INSTALACJI_NEXT = new DateTime(2018, 1, 1, 00, 00, 00);
                rekord.DATA_INSTALACJI_PREV = new DateTime(2018, 1, 1, 00, 00, 00);
                rekord.DATA_OST_SYNCHRONIZACJI = new DateTime(2018, 1, 1, 00, 00, 00);
                rekord.UPRAWNIENIA_INSTALL = WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA.uprawnienia.wapro;
                rekord.WYLACZ_BLADY = false;
                rekord.URUCHOM_START = true;
                rekord.AUTO_INSTALACJA = WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA.autoinstalacja.auto; // ustawienie instalacji automatycznej 
                rekord.LOGOWANIE_SQL = false;
                rekord.KOM_WSKAZANY = false;
                rekord.WSKAZANY_NAZWA = "";
                rekord.ODRACZANIE = true;
                rekord.WYLACZ_AUTO_POWIADOMIENIA = false;
                rekord.TELEMETRIA_CZESTOTLIWOSC = 24;
                rekord.TELEMETRIA_WIELKOSC_PAKIETOW = 100;
                rekord.ILOSC_POWIAD_LIC = 7;                
                rekord.Save();                
                zapisz();
            }
            if (ws)
            {
                PobieranieDanych.pobierz_konfiguracje_ws(false);
            }
        }
        /// <summary>
        /// Stamps the save time, recomputes the next installation time, and commits the session.
        /// With webservice true the schedule from the web service is kept unless it is still
        /// DateTime.MinValue. On failure the transaction is rolled back, written to the event log
        /// and rethrown.
        /// </summary>
        public static void zapisz(bool webservice = false)
        {
            try
            {
                rekord.DATA_ZAPISU = System.DateTime.Now;
                if (webservice == false || rekord.DATA_INSTALACJI_NEXT == DateTime.MinValue)
                {
                    Random rnd = new Random();

                    // Daily mode forces a frequency of 1 and keeps only the stored hour and
                    // minute. Example: at 15:00 with a stored 03:30, today's 03:30 has passed, so
                    // the next run is tomorrow at 03:30.
                    if (rekord.CZESTOTLIWOSC_TYP == "DNI")
                    {
                        if (rekord.CZESTOTLIWOSC != 1)
                        {
                            rekord.CZESTOTLIWOSC = 1;
                        }
                        rekord.DATA_INSTALACJI_NEXT = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, rekord.DATA_INSTALACJI_NEXT.Hour, rekord.DATA_INSTALACJI_NEXT.Minute, 0);
                        if (rekord.DATA_INSTALACJI_NEXT <= DateTime.Now)
                        {
                            rekord.DATA_INSTALACJI_NEXT = rekord.DATA_INSTALACJI_NEXT.AddDays(1);
                        }
                    }
                    if (rekord.CZESTOTLIWOSC_TYP == "GODZINY")
                    {
                        // Hourly mode adds a random offset of -1200 to 1199 seconds. Example: a
                        // frequency of 14 gives between 13h40m and about 14h20m from now.
                        rekord.DATA_INSTALACJI_NEXT = DateTime.Now.AddHours(rekord.CZESTOTLIWOSC).AddSeconds(rnd.Next(-1200, 1200));
                    }
                    if (rekord.CZESTOTLIWOSC_TYP == "NIGDY" || rekord.CZESTOTLIWOSC_TYP == "RECZNIE")
                    {
                        // Manual and never modes set the date to now; any other type leaves the
                        // date unchanged.
                        rekord.DATA_INSTALACJI_NEXT = DateTime.Now;
                    }
                }
                // Any install permission other than the default set in pobierz limits automatic
                // installation to the pobierz mode.
                if (rekord.UPRAWNIENIA_INSTALL != WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA.uprawnienia.wapro)
                {
                    rekord.AUTO_INSTALACJA = WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA.autoinstalacja.pobierz;
                }
                rekord.Session.CommitTransaction();
            }
            catch (Exception w)
            {
                rekord.Session.RollbackTransaction();
                PELSANIA.RALSAVEL.RD.Base.HandleException.SaveToEventLog("Wystąpił błąd podczas zapisu konfiguracji XML!\r\n" + w.Message, System.Diagnostics.EventLogEntryType.Error);
                throw;
            }
        }
    }
}
