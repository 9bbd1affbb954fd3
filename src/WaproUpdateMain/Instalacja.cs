/*
 * Installs downloaded update sets (WAPRO_ZESTAWY) for the programs registered to this machine.
 * Program files are copied into their folders with "_cpy" backups for rollback, and .SQL, .WF2 and
 * .WFS scripts are applied to the registered databases. uruchom is the entry point: it takes a
 * shared lock, picks the eligible sets for each program and passes each set to instaluj, which
 * calls instaluj_kompresja or instaluj_bezkompresji to unpack and verify it and then
 * przetwarzaj_pliki to copy files and run scripts. Finished installs are recorded in
 * WAPRO_UPDATE_INSTALACJE through dodajdozainstalowanych, and XML histories are kept in the
 * program folders. Two static fields span a run: listazatrzymanych collects services stopped while
 * closing programs so they can be restarted at the end, and przekroczonolimitbledowSQL reports the
 * per-script database error cap in the WO mode (_trybWO), which writes WO_LOG_INSTALACJI rows and
 * throws errors to its caller instead of using the pipe.
 */
using PELSANIA.RALSAVEL;
using PELSANIA.RALSAVEL.RD.Base;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Text;
using System.Transactions;
using System.Windows.Forms;
using System.Xml.Serialization;
using WaproUpdateData;
using WaproUpdateData.WAPRO_UPDATE;
using static WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA;
using static WaproUpdateData.WAPRO_UPDATE.WAPRO_PROGRAMY_ZAINSTALOWANE;
using static WaproUpdateData.WAPRO_UPDATE.WAPRO_ZESTAWY;

namespace WaproUpdateMain
{
    public static class Instalacja
    {
        /// <summary>
        /// Reset to false at the start of every uruchom call. In WO mode przetwarzaj_pliki sets it
        /// to true once more than 10 database failures have been counted for one script. It is
        /// public so the caller can read it after uruchom returns or throws.
        /// </summary>
        public static bool przekroczonolimitbledowSQL;

        /// <summary>
        /// Native entry point in waproadmin.dll, called only from wgraj_wfs to load a .WF2 or .WFS
        /// script into a database. The StringBuilder arguments are marshalled as writable character
        /// buffers, and wgraj_wfs treats any text left in Status after the call as an error.
        /// </summary>
        [DllImport(@"waproadmin.dll", EntryPoint = "UpDateDBaseServiceApp")]
        static extern void UpDateDBaseServiceApp(
        StringBuilder Server,
        StringBuilder DBase,
        int LoginType,
        int progKod,
        int wersja,
        int nrWspolny,
        StringBuilder FileName,
        StringBuilder Guid,
        StringBuilder Desc,
        StringBuilder Status);

        /// <summary>
        /// Selects how uruchom runs. normalna and bazowa take the main branch, and bazowa_awaryjna
        /// takes the fallback branch that only reapplies database scripts. normalna_wymuszona first
        /// clears the recorded install state and then runs as normalna with SQL forced. The three
        /// WO_ values become normalna at the start of uruchom and only set flags: WO_pliki
        /// restricts the run to files, WO_sql to scripts, and WO_pliki_info to files without
        /// installing anything.
        /// </summary>
        public enum typy_instalacji
        {
            normalna,
            bazowa,
            bazowa_awaryjna,
            normalna_wymuszona,
            WO_sql,
            WO_pliki,
            WO_pliki_info
        }

        /// <summary>
        /// One entry of the install history, written as a list to WAPROUpdateLOG.xml.
        /// przetwarzaj_pliki writes it in a program folder, and the self-update path in uruchom
        /// writes it next to this executable. The XmlElement and XmlArray names fix the element
        /// names, so changing them would stop existing logs from mapping onto these properties.
        /// </summary>
        public class instalowana_aktualizacja
        {
            [XmlElement("Wersja")]
            public string wersja { get; set; }
            [XmlElement("Numer")]
            public string numer { get; set; }
            [XmlElement("Lp")]
            public int lp { get; set; }
            [XmlElement("Opis")]
            public string opis { get; set; }
            [XmlElement("Data_instalacji")]
            public string data_instalacji { get; set; }
            [XmlElement("WersjaSQL")]
            public string wersja_sql { get; set; }
            [XmlArray("Lista_plikow")]
            [XmlArrayItem("Plik")]
            public List<string> lista_plikow { get; set; }
            [XmlArray("Lista_baz")]
            [XmlArrayItem("Baza")]
            public List<string> lista_baz { get; set; }
            [XmlArray("Lista_bledow")]
            [XmlArrayItem("Bład")]
            public List<string> lista_bledow { get; set; }

            /// <summary>
            /// Each new entry captures the server version text from serwerinfo.wersja_dluga at the
            /// moment it is created.
            /// </summary>
            public instalowana_aktualizacja() => wersja_sql = serwerinfo.wersja_dluga;
        }

        /// <summary>
        /// Services stopped by zamknijprogram_in during a run. Each entry is an install path or a
        /// fixed folder name, and uruchomPonownieZatrzymane matches it against service image paths
        /// to start those services again. The list is recreated empty at the start of every
        /// uruchom.
        /// </summary>
        static List<string> listazatrzymanych;

        /// <summary>
        /// Runs one installation pass for every program row of this machine that is active and has
        /// INSTALUJ above zero. _trybWO switches to WO mode, which skips connection setup, pipe
        /// messages and service restarts and throws failures to the caller. A non-empty
        /// _baza_do_aktualizacji limits the pass over additional databases to that one database and
        /// also makes sets already installed by SQL eligible again.
        /// </summary>
        public static void uruchom(typy_instalacji _typ_instal, bool _trybWO = false, string _baza_do_aktualizacji = "")
        {
            // These flags are derived from the WO_ install types below. blady_wersja_sql and
            // wersja_sql_min carry a failure caused by a too-old server through to the final pipe
            // message.
            bool tylko_plikiWO = false;
            bool tylko_SQLWO = false;
            bool blady_wersja_sql = false;
            string wersja_sql_min = "";
            bool tylkoinfooinstal = false;
            // The lock is shared with SynchronizacjaProgramow. It is released only in the finally
            // block at the end, so every return and throw below still frees it.
            System.Threading.Monitor.Enter(SynchronizacjaProgramow.m_oPadlock);
            // Cleared here so a value from an earlier run does not carry into this one.
            przekroczonolimitbledowSQL = false;
            string bladyWO = "";
            // A null argument becomes an empty string, which every later check reads as "all
            // databases".
            if (string.IsNullOrEmpty(_baza_do_aktualizacji))
            {
                _baza_do_aktualizacji = "";
            }
            // WO_pliki is rewritten to normalna so the branch choice below treats it as a normal
            // run; only tylko_plikiWO keeps the restriction.
            if (_typ_instal == typy_instalacji.WO_pliki)
            {
                _typ_instal = typy_instalacji.normalna;
                tylko_plikiWO = true;
            }
            // WO_pliki_info also sets tylkoinfooinstal, which skips the instaluj call for each set
            // while still running the bookkeeping. Sets are therefore marked installed for this
            // machine without any file being copied.
            if (_typ_instal == typy_instalacji.WO_pliki_info)
            {
                _typ_instal = typy_instalacji.normalna;
                tylko_plikiWO = true;
                tylkoinfooinstal = true;
            }
            // WO_sql becomes normalna with tylko_SQLWO set, which later limits przetwarzaj_pliki
            // to the script phase.
            if (_typ_instal == typy_instalacji.WO_sql)
            {
                _typ_instal = typy_instalacji.normalna;
                tylko_SQLWO = true;
            }
            try
            {
                bool blady = false;
                bool wymus_sql = false;
                // A fresh list per run means uruchomPonownieZatrzymane restarts only services
                // stopped during this run.
                listazatrzymanych = new List<string>();
                if (!_trybWO)
                {
                    // Outside WO mode, the unit of work's identity map is dropped and finalizers
                    // are run before reconnecting. Objects read later therefore come from the
                    // database rather than from cached instances.
                    WaproUpdateData.Polaczenie.uwork.DropIdentityMap();
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    // If reconnecting fails, the failure is written to the Windows event log and
                    // the method returns; the finally block still releases the lock.
                    if (!Polaczenie.polacz(true))
                    {
                        if (_trybWO)
                        {
                            throw new Exception("Bład połaczenia z bazą danych");
                        }
                        else
                        {
                            HandleException.SaveToEventLog("Bład połaczenia z bazą danych", System.Diagnostics.EventLogEntryType.Error);

                            return;
                        }
                    }
                    // After reconnecting, programs are synchronised and their install rows
                    // refreshed, so the INSTALUJ and AKTYWNY values queried below are current.
                    Polaczenie.nowe_logowanie = true;
                    SynchronizacjaProgramow.synchronizuj(false, false);

                    SynchronizacjaProgramow.uaktualnij_programy(true);
                }
                // The configured application server name is compared with this machine's name
                // without regard to case. An empty or missing value never matches.
                string serwer = Konfiguracja.rekord.WO_SERWER_APLIKACJI;
                if (string.IsNullOrEmpty(serwer))
                {
                    serwer = "";
                }
                // serwerAplikacji is read only at the mark-installed step. There, a WO_sql run
                // records a set with .SQL files as installed for this machine only when it runs on
                // the application server.
                bool serwerAplikacji = serwer.ToUpper() == System.Environment.MachineName.ToUpper();

                // Errors left by earlier runs on this machine are deleted in their own committed
                // transaction. Afterwards WAPRO_UPDATE_BLEDY_INSTALACJI holds only errors that the
                // catch blocks further down write during this run.
                Polaczenie.uwork.BeginTransaction();
                XPCollection<WAPRO_UPDATE_BLEDY_INSTALACJI> bldinst = new XPCollection<WAPRO_UPDATE_BLEDY_INSTALACJI>(Polaczenie.uwork);
                bldinst.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ?", System.Environment.MachineName.ToUpper());
                bldinst.Reload();
                bldinst.Load();
                Polaczenie.uwork.Delete(bldinst);
                Polaczenie.uwork.CommitTransaction();

                // Forced mode. For every program to be installed, autoupdate_info.xml is emptied,
                // WAPROUpdateLOG.xml in the program folder is overwritten with an empty list, and
                // this machine's install record of each set is deleted before everything is
                // committed. wymus_sql stays true, so the set filters below also accept sets
                // already marked installed.
                if (_typ_instal == typy_instalacji.normalna_wymuszona)
                {
                    _typ_instal = typy_instalacji.normalna;
                    wymus_sql = true;
                    XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> loaded_update = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                    loaded_update.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? and AKTYWNY = 1 and INSTALUJ > 0", System.Environment.MachineName.ToUpper());
                    loaded_update.Reload();
                    loaded_update.Load();

                    loaded_update.ToList().ForEach(pr =>
                    {
                        pr.Reload();
                        wyczyscstanprogramu(pr.KATALOG);
                        string stan_prog = Path.Combine(pr.KATALOG, "WAPROUpdateLOG.xml");
                        List<instalowana_aktualizacja> lista = new List<instalowana_aktualizacja>();
                        {
                            // The history is replaced, not appended: serialising an empty list
                            // leaves a file with no entries.
                            XmlSerializer xs = new XmlSerializer(typeof(List<instalowana_aktualizacja>));
                            using (StreamWriter wr = new StreamWriter(stan_prog))
                            {
                                xs.Serialize(wr, lista);
                            }
                        }
                        pr.zwroc_zestawy(true).ForEach(z =>
                        {
                            // Find returns the first record for this machine. For a TYLKOSQL set
                            // it returns the first record of any machine, because the set flag
                            // makes the predicate true for every row.
                            pr.Session.Delete(z.WAPRO_UPDATE_INSTALACJEs.ToList().Find(en => en.INSTALACJA.ToUpper() == System.Environment.MachineName.ToUpper() || z.TYLKOSQL));
                        });
                    });
                    loaded_update.Session.CommitTransaction();
                }
                SynchronizacjaProgramow.uaktualnij_programy(true);
                // With no deferral the cut-off lies ten years ahead, which lets every set through
                // the DATA_DODANIA checks below.
                DateTime dataograniczenia = DateTime.Now.AddYears(10);

                // Deferral example: with boundary date D and 14 days, on any day before D+14 only
                // sets added on or before D qualify. From D+14 onward the cut-off falls back to
                // ten years ahead. A day count of zero or below disables deferral.
                if (Konfiguracja.rekord.ILOSC_DNI_ODROCZENIE > 0)
                {
                    if (Konfiguracja.rekord.DATA_GRANICZNA_ODROCZENIE.Date.AddDays(Konfiguracja.rekord.ILOSC_DNI_ODROCZENIE) > System.DateTime.Today)
                    {
                        dataograniczenia = Konfiguracja.rekord.DATA_GRANICZNA_ODROCZENIE.Date;
                    }

                }

                // Main branch. Programs are scanned once to decide whether a download is needed,
                // read again after that download, and then each program's eligible sets are
                // installed in the order zwroc_zestawy returns them.
                if (_typ_instal == typy_instalacji.normalna || _typ_instal == typy_instalacji.bazowa)
                {
                    XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> loaded_update = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                    loaded_update.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? and AKTYWNY = 1 and INSTALUJ > 0", System.Environment.MachineName.ToUpper());
                    loaded_update.Reload();
                    loaded_update.Load();
                    bool pobierz_ponownie = false;

                    loaded_update.ToList().ForEach(pr =>
                    {
                        pr.Reload();
                        List<WAPRO_ZESTAWY> lista_znajdz_brak = pr.zwroc_zestawy(true);
                        // A download is needed when a set still present on the server is not ready
                        // or not in the pobrany state, and it is either not installed or forced
                        // mode is on.
                        if (lista_znajdz_brak.Find(z => (z.czy_gotowy == false || z.STATUS != WAPRO_ZESTAWY.statusy.pobrany) && (z.zainstalowany == false | wymus_sql) && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.STATUS != WAPRO_ZESTAWY.statusy.pobrany) != null)
                        {
                            pobierz_ponownie = true;
                        }
                    });
                    try
                    {


                        // Download errors are only logged. Installation carries on, and any set
                        // still missing makes its program fail at the check further down.
                        if (pobierz_ponownie && Polaczenie.CheckForInternetConnection())
                        {
                            PobieranieDanych.pobierz_aktualizacje_ws();
                            PobieranieDanych.pobierz_aktualizacje_ftp();
                            SynchronizacjaProgramow.uaktualnij_programy(true);
                        }
                    }
                    catch (Exception error)
                    {
                        LogZdarzen.dodaj_log("Sprawdzanie aktualizacji - błąd " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                    }

                    // The collection is rebuilt after the possible download, because
                    // uaktualnij_programy may have changed the rows.
                    loaded_update = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                    loaded_update.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? and AKTYWNY = 1 and INSTALUJ > 0", System.Environment.MachineName.ToUpper());
                    loaded_update.Reload();
                    loaded_update.Load();

                    loaded_update.ToList().ForEach(pr =>
                    {
                        pr.Reload();
                        int licz = 0;
                        List<WAPRO_ZESTAWY> zestawy = pr.zwroc_zestawy(true);
                        // licz is the number of files in the sets about to be installed and is
                        // sent as the total for the progress display. For example, two eligible
                        // sets with 3 and 5 files give 8.
                        zestawy.FindAll(z => z.DATA_DODANIA.Date <= dataograniczenia.Date && z.czy_gotowy && (!z.zainstalowany | wymus_sql) && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje).ForEach(z =>
                        {
                            licz = licz + z.pliki_v.ToList().Count();
                        });
                        if (!_trybWO)
                        {
                            sprawdzstanprogramu(pr.KATALOG);
                            PipeClient.PipeClientstart(false, PipeWymiana.akcje.instalacja_program, 0, pr.PRG_KOD.NAZWA_WYWSWIETLANA, "", licz);
                            LogZdarzen.dodaj_log("Instalowanie aktualizacji programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA, false, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                        }
                        WO_LOG_INSTALACJI loginstalacji = null;
                        // In WO mode a header row in WO_LOG_INSTALACJI is created only if at least
                        // one set is downloaded, ready and eligible. TYP records whether this is a
                        // file run or a script run, and both counters start at zero. Eligibility
                        // here also covers sets already installed by SQL when a single database is
                        // targeted and the program still has SQL updates.
                        if (_trybWO && zestawy.Find(z => z.DATA_DODANIA.Date <= dataograniczenia.Date && z.czy_gotowy && (z.zainstalowany == false || wymus_sql || (string.IsNullOrEmpty(_baza_do_aktualizacji) == false && pr.czy_sa_aktualizacjeSQL(false) == true && z.zainstalowanySQL)) && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.STATUS == statusy.pobrany) != null)
                        {
                            loginstalacji = new WO_LOG_INSTALACJI(Polaczenie.uwork);
                            loginstalacji.STANOWISKO = System.Environment.MachineName.ToUpper();
                            loginstalacji.DATA_ROZPOCZECIA = System.DateTime.Now;
                            loginstalacji.PRG_KOD = pr.PRG_KOD;
                            loginstalacji.TYP = (tylko_plikiWO ? "PLIKI" : "SQL");
                            loginstalacji.ILOSC_ZAINSTALOWANYCH = 0;
                            loginstalacji.ILOSC_ZAINSTALOWANYCH_SQL = 0;
                            loginstalacji.CZY_BLAD = false;
                            loginstalacji.Save();
                        }
                        try
                        {
                            // Any eligible set still on the server but not downloaded fails this
                            // program. The catch at the end of this lambda records the error, and
                            // the loop moves on to the next program.
                            if (zestawy.Find(z => (z.czy_gotowy == false || z.STATUS != WAPRO_ZESTAWY.statusy.pobrany) && (z.zainstalowany == false | wymus_sql || (string.IsNullOrEmpty(_baza_do_aktualizacji) == false && pr.czy_sa_aktualizacjeSQL(false) == true && z.zainstalowanySQL)) && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.STATUS != WAPRO_ZESTAWY.statusy.pobrany) != null)
                            {
                                throw new Exception("Nie wszystkie zestawy zostały pobrane z serwera WAPRO. Proszę spróbować ponownie.");
                            }
                            // For the program with code 12, the first eligible AUTOPOPRAWKA set is
                            // not installed in place. Instead it is unpacked, its file list and a
                            // history entry are written, and a separate installer process is
                            // started.
                            if (pr.PRG_KOD.PRG_KOD == 12)
                            {
                                // In WO mode this return leaves only this program's lambda, which
                                // also skips the commit and program refresh that follow the try.
                                if (_trybWO)
                                {
                                    return;
                                }
                                // Only a set flagged AUTOPOPRAWKA is taken. Without one, control
                                // falls through to the normal set loop, which ignores AUTOPOPRAWKA
                                // sets.
                                WAPRO_ZESTAWY zauto = zestawy.Find(z => z.czy_gotowy && (z.zainstalowany == false | wymus_sql) && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.STATUS == statusy.pobrany && z.AUTOPOPRAWKA);
                                if (zauto != null)
                                {
                                    // A WERSJA_MINIMALNA of 0 means no minimum. A value above the
                                    // server's numerwersji fails this program and sets
                                    // blady_wersja_sql, so the final pipe message names the
                                    // required version.
                                    if (zauto.WERSJA_MINIMALNA != 0 && zauto.WERSJA_MINIMALNA > serwerinfo.numerwersji)
                                    {
                                        blady_wersja_sql = true;
                                        wersja_sql_min = serwerinfo.zwroc_nazwe(zauto.WERSJA_MINIMALNA);
                                        throw new Exception("Aktualizacja programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA + ": " + zauto.OPIS + " nie mogła zostać zaistalowana. Wymagana jest minimalna wersja serwera " + serwerinfo.zwroc_nazwe(zauto.WERSJA_MINIMALNA));
                                    }
                                    // The installer is looked up next to this process's executable
                                    // and started hidden, with all three standard streams
                                    // redirected and no error dialog.
                                    System.Diagnostics.ProcessStartInfo info =
                                        new System.Diagnostics.ProcessStartInfo(Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "WaproInstalacjaSelf.exe"));
                                    info.UseShellExecute = false;
                                    info.RedirectStandardError = true;
                                    info.RedirectStandardInput = true;
                                    info.RedirectStandardOutput = true;
                                    info.CreateNoWindow = true;
                                    info.ErrorDialog = false;
                                    info.WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden;
                                    instalowana_aktualizacja ls = new instalowana_aktualizacja();
                                    ls.wersja = zauto.WERSJA;
                                    ls.lp = zauto.LP;
                                    ls.numer = zauto.ZESTAW_NR.ToString();
                                    ls.opis = zauto.LPOPIS;
                                    ls.data_instalacji = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
                                    ls.lista_baz = new List<string>();
                                    ls.lista_bledow = new List<string>();
                                    ls.lista_plikow = new List<string>();
                                    // With autoaktualizacja true, instaluj_kompresja unpacks and
                                    // checks the set but copies nothing. The returned temp folder
                                    // holds the unpacked files referenced below.
                                    string sciezka = instaluj_kompresja(zauto, pr, false, true, false, _trybWO, tylko_plikiWO, tylko_SQLWO, null, _baza_do_aktualizacji);
                                    zauto.pliki_v.ToList().ForEach(p =>
                                    {
                                        // Each entry pairs an unpacked source file with its target
                                        // in the program folder, or in KATALOG_DOCELOWY beneath
                                        // it. odinstaluj false and NOWY are passed on to the file
                                        // list saved below.
                                        plik_do_instalacji plik = new plik_do_instalacji();
                                        plik.id_zestawu = zauto.ID;
                                        plik.nr_zest = zauto.ZESTAW_NR;
                                        plik.nr_pliku = p.PLIK_NR;
                                        plik.sciezka = Path.Combine(sciezka, p.SERWER_NAZWA_PLIKU);
                                        string sciezka_dest = "";
                                        if (!String.IsNullOrEmpty(p.KATALOG_DOCELOWY))
                                        {
                                            sciezka_dest = Path.Combine(pr.KATALOG, p.KATALOG_DOCELOWY);
                                        }
                                        else
                                        {
                                            sciezka_dest = pr.KATALOG;
                                        }
                                        plik.sciezka_docelowa = Path.Combine(sciezka_dest, p.NAZWA_DOCELOWA + p.ROZSZERZENIE);
                                        plik.odinstaluj = false;
                                        plik.nowy = p.NOWY;
                                        pliki_do_instalacji.pliki.Add(plik);
                                        ls.lista_plikow.Add(plik.sciezka_docelowa);
                                    });
                                    // This history file sits beside the running executable, not in
                                    // the program folder that przetwarzaj_pliki uses.
                                    string logpath = Path.Combine(Path.GetDirectoryName(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName), "WAPROUpdateLOG.xml");
                                    List<instalowana_aktualizacja> lista = new List<instalowana_aktualizacja>();
                                    // The file is read, appended to and rewritten. An unreadable
                                    // or invalid file is replaced by a list holding only the new
                                    // entry, so it does not fail the install.
                                    if (File.Exists(logpath))
                                    {

                                        XmlSerializer xs = new XmlSerializer(typeof(List<instalowana_aktualizacja>));
                                        using (StreamReader rd = new StreamReader(logpath))
                                        {
                                            try
                                            {
                                                lista = (List<instalowana_aktualizacja>)xs.Deserialize(rd);
                                            }
                                            catch
                                            {
                                                lista = new List<instalowana_aktualizacja>();
                                            }
                                        }
                                    }
                                    lista.Add(ls);
                                    {
                                        XmlSerializer xs = new XmlSerializer(typeof(List<instalowana_aktualizacja>));
                                        using (StreamWriter wr = new StreamWriter(logpath))
                                        {
                                            xs.Serialize(wr, lista);
                                        }
                                    }

                                    // The order matters: the file list is saved and INSTALUJ is
                                    // cleared and committed before the pipe server stops and the
                                    // installer starts. The return then leaves this program's
                                    // lambda without running the commit that follows the try.
                                    pliki_do_instalacji.zapisz_do_pliku();
                                    Polaczenie.uwork.BeginTransaction();
                                    pr.INSTALUJ = akcja_instalacji.nie_instaluj;
                                    pr.Session.CommitTransaction();
                                    PipeServer.stop();
                                    System.Diagnostics.Process.Start(info);
                                    return;
                                }
                            }
                            // pomin_wszystko is declared outside the per-set lambda. Once one set
                            // triggers it, every later set of this program is skipped as well.
                            bool pomin_wszystko = false;
                            zestawy.FindAll(z => z.DATA_DODANIA.Date <= dataograniczenia.Date && z.czy_gotowy && (!z.zainstalowany | wymus_sql || (string.IsNullOrEmpty(_baza_do_aktualizacji) == false && pr.czy_sa_aktualizacjeSQL(false) == true && z.zainstalowanySQL)) && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.STATUS == statusy.pobrany).ForEach(z =>
                            {
                                bool aktualizacja_baz = false;
                                z.Reload();
                                //obsługa dla instalacji bazowej
                                if (!z.TYLKOSQL && _typ_instal == typy_instalacji.bazowa)
                                {
                                    // In a bazowa run, a set that is not TYLKOSQL is skipped in
                                    // this pass.
                                    aktualizacja_baz = true;
                                    pomin_wszystko = true;
                                }

                                //obsługa instalacji cichej bez zamykania programu
                                if (pr.INSTALUJ == akcja_instalacji.instaluj_wszystkie && !z.TYLKOSQL && !z.NIE_ZAMYKAJ && !_trybWO)
                                {
                                    // Outside WO mode, when the program is set to
                                    // instaluj_wszystkie, a set with files that is allowed to
                                    // close the program (NIE_ZAMYKAJ false) is skipped in this
                                    // pass.
                                    aktualizacja_baz = true;
                                    pomin_wszystko = true;
                                }

                                if (pomin_wszystko)
                                {
                                    aktualizacja_baz = true;
                                }
                                // AUTOPOPRAWKA sets are never installed by this loop.
                                if (z.AUTOPOPRAWKA == false)
                                {
                                    WO_LOG_INSTALACJI_AKTUALIZACJE logaktualizacja = null;
                                    if (!_trybWO)
                                    {
                                        //ubijanie instalatora samoinstalującego
                                        Process[] check = Process.GetProcessesByName("WaproInstalacjaSelfGUI");
                                        if (check != null)
                                        {
                                            // Outside WO mode, every running
                                            // WaproInstalacjaSelfGUI process is killed before a
                                            // set is installed, followed by a one-second pause.
                                            check.ToList().ForEach(en => en.Kill());
                                            System.Threading.Thread.Sleep(1000);
                                        }
                                    }
                                    if (aktualizacja_baz == false)
                                    {
                                        #region logWO
                                        // A per-set WO log row is created only in a WO file run,
                                        // and only for a set that has at least one non-.SQL file.
                                        if (_trybWO && loginstalacji != null && tylko_plikiWO && z.pliki_v.ToList().Find(p => p.ROZSZERZENIE.ToUpper() != ".SQL") != null)
                                        {
                                            logaktualizacja = new WO_LOG_INSTALACJI_AKTUALIZACJE(Polaczenie.uwork);
                                            logaktualizacja.ID_INST = loginstalacji;
                                            logaktualizacja.CZY_BLAD = false;
                                            logaktualizacja.DATA_INSTALACJI = System.DateTime.Now;
                                            logaktualizacja.ID_ZEST = z;
                                            logaktualizacja.STANOWISKO = System.Environment.MachineName.ToUpper();
                                            logaktualizacja.Save();
                                        }
                                        #endregion
                                        try
                                        {

                                            // This is the same minimum server version rule as
                                            // above. The throw is caught below, which marks the
                                            // per-set log and rethrows.
                                            if (z.WERSJA_MINIMALNA != 0 && z.WERSJA_MINIMALNA > serwerinfo.numerwersji)
                                            {
                                                blady_wersja_sql = true;
                                                wersja_sql_min = serwerinfo.zwroc_nazwe(z.WERSJA_MINIMALNA);
                                                throw new Exception("Aktualizacja programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA + ": " + z.OPIS + " nie mogła zostać zaistalowana. Wymagana jest minimalna wersja serwera " + serwerinfo.zwroc_nazwe(z.WERSJA_MINIMALNA));
                                            }

                                            if (!_trybWO)
                                            {
                                                PipeClient.PipeClientstart(false, PipeWymiana.akcje.instalacja_zestaw, 0, "", z.OPIS, 0);
                                            }
                                            // Info mode skips the install itself but still runs
                                            // the bookkeeping below.
                                            if (!tylkoinfooinstal)
                                            {
                                                Instalacja.instaluj(z, pr, false, wymus_sql, _trybWO, tylko_plikiWO, tylko_SQLWO, loginstalacji, _baza_do_aktualizacji);
                                            }
                                            // Decides whether the set counts as installed for this
                                            // machine. Outside WO mode that is every set that is
                                            // not TYLKOSQL. In a WO file run it is sets without
                                            // .SQL files, and in a WO script run it is sets with
                                            // .SQL files, but only on the application server.
                                            if ((!z.TYLKOSQL && !_trybWO) || (_trybWO && ((tylko_plikiWO && z.pliki_v.ToList().Find(pl => pl.ROZSZERZENIE.ToUpper() == ".SQL") == null) || (tylko_SQLWO && z.pliki_v.ToList().Find(pl => pl.ROZSZERZENIE.ToUpper() == ".SQL") != null && serwerAplikacji))))
                                            {
                                                // A machine-level record (empty BAZA) is added only
                                                // once. The WO install counter grows only when a
                                                // per-set log row exists.
                                                if (z.WAPRO_UPDATE_INSTALACJEs.ToList().Find(en => en.INSTALACJA.ToUpper() == System.Environment.MachineName.ToUpper() && string.IsNullOrEmpty(en.BAZA)) == null)
                                                {
                                                    Instalacja.dodajdozainstalowanych(z, "");
                                                    if (loginstalacji != null && logaktualizacja != null && _trybWO && tylko_plikiWO)
                                                    {


                                                        loginstalacji.ILOSC_ZAINSTALOWANYCH++;
                                                        loginstalacji.Save();
                                                    }
                                                }
                                            }
                                            if (!_trybWO)
                                            {
                                                // Appends the set number to autoupdate_info.xml in
                                                // the program folder.
                                                zapiszstanprogramu(pr.KATALOG, z);
                                            }
                                        }
                                        catch (Exception error)
                                        {
                                            // The error is stored on the per-set WO log row and
                                            // rethrown, so the remaining sets of this program are
                                            // not processed.
                                            if (_trybWO && tylko_plikiWO && logaktualizacja != null)
                                            {
                                                logaktualizacja.CZY_BLAD = true;
                                                logaktualizacja.BLAD = error.Message;
                                                logaktualizacja.Save();
                                            }
                                            throw;
                                        }
                                    }
                                }
                            });
                            // After all sets, the program is marked as needing no install. The
                            // deferral date is cleared only when no set still on the server
                            // remains uninstalled, and the save is committed at the end of the
                            // lambda.
                            pr.INSTALUJ = akcja_instalacji.nie_instaluj;
                            if (zestawy.Find(z => z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.zainstalowany == false) == null)
                            {
                                pr.PRG_KOD.ODROCZENIE = DateTime.MinValue;
                            }
                            pr.Save();
                            // In WO mode the log is committed and its per-database rows are
                            // reloaded, so rows written by przetwarzaj_pliki are included in the
                            // checks below.
                            if (loginstalacji != null && _trybWO)
                            {
                                loginstalacji.Session.CommitTransaction();
                                loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.Reload();
                                loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.Load();
                                // In a script run, any per-database error row marks the whole log
                                // as failed. Each message not already in bladyWO is added, cut to
                                // its first 50 characters plus "(...)" when it is 50 characters or
                                // longer; a 30-character message is added whole.
                                if (tylko_SQLWO == true)
                                {
                                    if (loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.ToList().FindAll(en => en.CZY_BLAD).Count() > 0)
                                    {
                                        loginstalacji.DATA_ZAKONCZENIA = System.DateTime.Now;
                                        loginstalacji.CZY_BLAD = true;
                                        loginstalacji.Save();
                                        blady = true;
                                        if (string.IsNullOrEmpty(bladyWO))
                                        {
                                            bladyWO = "Podczas instalacji skryptów SQL wystąpiły błędy ";
                                        }
                                        loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.ToList().FindAll(en => en.CZY_BLAD).ForEach(en =>
                                        {
                                            if (!bladyWO.Contains(en.BLAD))
                                            {
                                                if (en.BLAD.Length < 50)
                                                {
                                                    bladyWO = bladyWO + Environment.NewLine + en.BLAD;
                                                }
                                                else
                                                {
                                                    bladyWO = bladyWO + Environment.NewLine + en.BLAD.Substring(0, 50) + "(...)";
                                                }
                                            }
                                        });
                                    }
                                    else
                                    {
                                        loginstalacji.DATA_ZAKONCZENIA = System.DateTime.Now;
                                        loginstalacji.CZY_BLAD = false;
                                        loginstalacji.Save();
                                    }
                                }
                                else
                                {
                                    // File runs close the log as successful here, as do script
                                    // runs without error rows above.
                                    loginstalacji.DATA_ZAKONCZENIA = System.DateTime.Now;
                                    loginstalacji.CZY_BLAD = false;
                                    loginstalacji.Save();
                                }

                            }

                        }
                        catch (Exception error)
                        {
                            // blady decides the final pipe message; the other programs still run.
                            blady = true;
                            if (!_trybWO)
                            {
                                LogZdarzen.dodaj_log("Instalowanie aktualizacji programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA + " - błąd " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                                // Outside WO mode, the error is logged and stored as a
                                // WAPRO_UPDATE_BLEDY_INSTALACJI row for this machine in the
                                // program's session. The commit right after this catch saves it.
                                WAPRO_UPDATE_BLEDY_INSTALACJI blad = new WAPRO_UPDATE_BLEDY_INSTALACJI(pr.Session);
                                blad.INSTALACJA = System.Environment.MachineName.ToUpper();
                                blad.BLAD = error.Message;
                                blad.Save();
                            }
                            else
                            {
                                // In WO mode, the header log, if one exists, is closed as failed.
                                // The message is appended to bladyWO, which uruchom throws once
                                // all programs are done.
                                if (loginstalacji != null)
                                {
                                    loginstalacji.DATA_ZAKONCZENIA = System.DateTime.Now;
                                    loginstalacji.CZY_BLAD = true;
                                    loginstalacji.Save();
                                }
                                bladyWO = bladyWO + Environment.NewLine + error.Message;
                            }

                        }
                        // Changes are committed program by program, before the next program
                        // starts.
                        pr.Session.CommitTransaction();
                        SynchronizacjaProgramow.uaktualnij_programy(true);
                    });
                }
                else
                {
                    // Fallback branch for bazowa_awaryjna. Program code 12 is left out. For each
                    // other program, only sets already installed by SQL that include a .SQL, .WF2
                    // or .WFS file are passed to instaluj with tylko_baza true, which reruns their
                    // scripts without copying program files.
                    XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> loaded_update = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                    loaded_update.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? and AKTYWNY = 1 and INSTALUJ > 0", System.Environment.MachineName.ToUpper());
                    loaded_update.Reload();
                    loaded_update.Load();
                    loaded_update.ToList().FindAll(pr => pr.PRG_KOD.PRG_KOD != 12).ForEach(pr =>
                    {
                        pr.Reload();
                        sprawdzstanprogramu(pr.KATALOG);
                        if (!_trybWO)
                        {
                            // The progress total is fixed at 1 in this branch.
                            PipeClient.PipeClientstart(false, PipeWymiana.akcje.instalacja_program, 0, pr.PRG_KOD.NAZWA_WYWSWIETLANA, "", 1);
                        }
                        // This log line is written in WO mode as well.
                        LogZdarzen.dodaj_log("Instalowanie awaryjne aktualizacji bazy programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA, false, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                        try
                        {

                            pr.zwroc_zestawy(true).FindAll(z => z.DATA_DODANIA.Date <= dataograniczenia.Date && z.zainstalowanySQL && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.istnieje && z.STATUS == statusy.pobrany && z.pliki_v.ToList().Find(p => p.ROZSZERZENIE.ToUpper() == ".SQL" || p.ROZSZERZENIE.ToUpper() == ".WF2" || p.ROZSZERZENIE.ToUpper() == ".WFS") != null).ForEach(z =>
                            {
                                // The first set that needs a newer server stops this program; sets
                                // before it have already been applied.
                                if (z.WERSJA_MINIMALNA != 0 && z.WERSJA_MINIMALNA > serwerinfo.numerwersji)
                                {
                                    blady_wersja_sql = true;
                                    wersja_sql_min = serwerinfo.zwroc_nazwe(z.WERSJA_MINIMALNA);
                                    throw new Exception("Aktualizacja programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA + ": " + z.OPIS + " nie mogła zostać zaistalowana. Wymagana jest minimalna wersja serwera " + serwerinfo.zwroc_nazwe(z.WERSJA_MINIMALNA));
                                }
                                z.Reload();
                                if (!_trybWO)
                                {
                                    PipeClient.PipeClientstart(false, PipeWymiana.akcje.instalacja_zestaw, 0, "", z.OPIS, 0);
                                }
                                instaluj(z, pr, true, wymus_sql, _trybWO, tylko_plikiWO, tylko_SQLWO, null, _baza_do_aktualizacji);
                            });
                            // INSTALUJ is reset only when every set went through. After an error,
                            // the catch below leaves it unchanged.
                            pr.INSTALUJ = akcja_instalacji.nie_instaluj;
                        }
                        catch (Exception error)
                        {
                            blady = true;
                            LogZdarzen.dodaj_log("Instalowanie aktualizacji programu " + pr.PRG_KOD.NAZWA_WYWSWIETLANA + " - błąd " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                            WAPRO_UPDATE_BLEDY_INSTALACJI blad = new WAPRO_UPDATE_BLEDY_INSTALACJI(pr.Session);
                            blad.INSTALACJA = System.Environment.MachineName.ToUpper();
                            blad.BLAD = error.Message;
                            blad.Save();

                        }
                        pr.Session.CommitTransaction();
                    });
                }

                // Final pipe message outside WO mode: powodzenie when no program failed, otherwise
                // blad, or blad_wersja_sql with the minimum version name when a too-old server
                // caused a failure. Services stopped while closing programs are then started
                // again.
                if (!_trybWO)
                {
                    if (!blady)
                        PipeClient.PipeClientstart(false, PipeWymiana.akcje.powodzenie, 0, "", "", 0);
                    else
                    {
                        if (!blady_wersja_sql)
                        {
                            PipeClient.PipeClientstart(false, PipeWymiana.akcje.blad, 0, "", "", 0);
                        }
                        else
                        {
                            PipeClient.PipeClientstart(false, PipeWymiana.akcje.blad_wersja_sql, 0, "", "", 0, wersja_sql_min);
                        }
                    }
                    uruchomPonownieZatrzymane();
                }
                else
                {
                    // In WO mode, errors collected in bladyWO are raised together as one exception
                    // after every program has been handled.
                    if (blady && string.IsNullOrEmpty(bladyWO) == false)
                    {
                        throw new Exception(bladyWO);
                    }
                }
            }
            catch (Exception error)
            {
                // WO callers get the exception as it is. Otherwise it is logged and a blad message
                // is attempted on the pipe; a failure of that send is only logged.
                if (_trybWO)
                {
                    throw;
                }
                else
                {
                    LogZdarzen.dodaj_log("Instalowanie aktualizacji - błąd " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                    try
                    {
                        PipeClient.PipeClientstart(false, PipeWymiana.akcje.blad, 0, "", "", 0);
                    }
                    catch (Exception error1)
                    {
                        LogZdarzen.dodaj_log("Instalowanie aktualizacji - błąd " + error1.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                    }
                }
            }
            finally
            {
                // Released on every path, including the early return after a failed connection.
                System.Threading.Monitor.Exit(SynchronizacjaProgramow.m_oPadlock);
            }

        }

        /// <summary>
        /// Upserts one WAPRO_UPDATE_INSTALACJE row for a set through plain ADO.NET, then reloads
        /// the set's XPO collection so in-memory checks such as the one in uruchom see the new row.
        /// An empty _baza gives a machine-level record keyed by set and machine. A database name
        /// gives a record keyed by set and database, shared by all machines. Any failure is
        /// rethrown as a new exception carrying the original message.
        /// </summary>
        public static void dodajdozainstalowanych(WAPRO_ZESTAWY _zestaw, string _baza)
        {
            try
            {
                // The connection opened inside the scope enlists in this ambient transaction. The
                // ten-minute timeout and read-uncommitted isolation apply to the existence check
                // and the write.
                TransactionOptions tsos;
                tsos = new TransactionOptions();
                tsos.Timeout = TimeSpan.FromMinutes(10);
                tsos.IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
                using (var trans = new TransactionScope(TransactionScopeOption.Required, tsos))
                {
                    using (SqlConnection cn = new SqlConnection(WaproUpdateData.Polaczenie.zwroc_connection()))
                    {
                        cn.Open();
                        string sql = "";
                        if (string.IsNullOrEmpty(_baza))
                        {
                            // Machine-level form: insert when this set has no row for this
                            // machine, otherwise refresh only DATA_INSTALACJI. BAZA is inserted as
                            // the empty string here.
                            sql = @"
                                if not exists(select 1 from WAPRO_UPDATE_INSTALACJE where ID_ZEST = @ID_ZEST and INSTALACJA = @INSTALACJA)
	                            begin
	                                insert into WAPRO_UPDATE_INSTALACJE 
		                            (
			                            ID_ZEST,
			                            BAZA,
			                            INSTALACJA,
			                            DATA_INSTALACJI
		                            )
		                            values
		                            (
			                            @ID_ZEST,
			                            @BAZA,
			                            @INSTALACJA,
			                            @DATA_INSTALACJI
		                            )
	                            end
                                else
                                begin
                                    update WAPRO_UPDATE_INSTALACJE set DATA_INSTALACJI = @DATA_INSTALACJI where ID_ZEST = @ID_ZEST and INSTALACJA = @INSTALACJA
                                end
                            ";
                        }
                        else
                        {
                            // Database-level form: the lookup ignores INSTALACJA. A second machine
                            // installing the same set on the same database therefore only
                            // refreshes the date and leaves INSTALACJA unchanged.
                            sql = @"
                                if not exists(select 1 from WAPRO_UPDATE_INSTALACJE where ID_ZEST = @ID_ZEST and BAZA = @BAZA)
	                            begin
	                                insert into WAPRO_UPDATE_INSTALACJE 
		                            (
			                            ID_ZEST,
			                            BAZA,
			                            INSTALACJA,
			                            DATA_INSTALACJI
		                            )
		                            values
		                            (
			                            @ID_ZEST,
			                            @BAZA,
			                            @INSTALACJA,
			                            @DATA_INSTALACJI
		                            )
	                            end
                                else
                                begin
                                    update WAPRO_UPDATE_INSTALACJE set DATA_INSTALACJI = @DATA_INSTALACJI where ID_ZEST = @ID_ZEST and BAZA = @BAZA
                                end
                            ";
                        }

                        SqlCommand cmd = new SqlCommand(sql, cn);
                        cmd.CommandType = System.Data.CommandType.Text;

                        // All values go in as parameters. INSTALACJA is the upper-case machine
                        // name, matching how the rest of this class compares it.
                        cmd.Parameters.Add(new SqlParameter("@ID_ZEST", _zestaw.ID));
                        cmd.Parameters.Add(new SqlParameter("@BAZA", _baza));
                        cmd.Parameters.Add(new SqlParameter("@INSTALACJA", System.Environment.MachineName.ToUpper()));
                        cmd.Parameters.Add(new SqlParameter("@DATA_INSTALACJI", DateTime.Now));
                        cmd.ExecuteNonQuery();

                        // Complete is what commits the scope. An exception before it rolls the
                        // write back when the scope is disposed.
                        trans.Complete();

                        cn.Close();
                    }

                }
                // The reload runs after the scope has committed, so rows written by raw SQL become
                // visible to the XPO session.
                _zestaw.WAPRO_UPDATE_INSTALACJEs.Reload();
                _zestaw.WAPRO_UPDATE_INSTALACJEs.Load();
            }
            catch (Exception error)
            {
                throw new Exception("Wystąpił błąd podczas zapisu informacji o instalacji zestawu " + error.Message);
            }
        }
        /// <summary>
        /// Logs the start for normal file installs, then dispatches one set to the unpacking path
        /// that matches its format.
        /// </summary>
        static void instaluj(WAPRO_ZESTAWY zestaw, WAPRO_PROGRAMY_ZAINSTALOWANE program, bool tylko_baza, bool wymus_sql, bool _trybWO, bool _tylko_plikiWO, bool _tylko_SQLWO, WO_LOG_INSTALACJI _loginstalacji, string _baza_do_aktualizacji)
        {
            if (tylko_baza == false && _trybWO == false)
            {
                LogZdarzen.dodaj_log(program.PRG_KOD.NAZWA_WYWSWIETLANA + " wersja " + program.WERSJA + " - instalowanie aktualizacji " + zestaw.LP.ToString() + " - " + zestaw.OPIS, false, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
            }

            // The first three characters of WERSJA, with dots removed, decide the format. "8.5.2"
            // gives "8.5" and then 85, which takes the compressed path, while "8.4.1" gives 84 and
            // the uncompressed path. A WERSJA shorter than three characters, or not numeric there,
            // throws.
            if (Convert.ToInt32(zestaw.WERSJA.Substring(0, 3).Replace(".", "")) >= 85)
            {
                instaluj_kompresja(zestaw, program, tylko_baza, false, wymus_sql, _trybWO, _tylko_plikiWO, _tylko_SQLWO, _loginstalacji, _baza_do_aktualizacji);
            }
            else
            {
                instaluj_bezkompresji(zestaw, program, tylko_baza, wymus_sql, _trybWO, _tylko_plikiWO, _tylko_SQLWO, _loginstalacji, _baza_do_aktualizacji);
            }

        }

        /// <summary>
        /// Handles older, uncompressed sets in which every file is stored separately. Files are
        /// gathered in a temp folder named after the set number: first from the network share when
        /// it is reachable, otherwise from the binary rows in WAPRO_UPDATE_PLIKIs. They are then
        /// checked, the status is committed, and the set is handed to przetwarzaj_pliki with
        /// kompresja false.
        /// </summary>
        static void instaluj_bezkompresji(WAPRO_ZESTAWY zestaw, WAPRO_PROGRAMY_ZAINSTALOWANE program, bool tylko_baza, bool wymus_sql, bool _trybWO, bool _tylko_plikiWO, bool _tylko_SQLWO, WO_LOG_INSTALACJI _loginstalacji, string _baza_do_aktualizacji)
        {


            string sciezka_wypakuj = Path.Combine(Path.GetTempPath(), zestaw.ZESTAW_NR.ToString());
            DirectoryInfo di = System.IO.Directory.CreateDirectory(sciezka_wypakuj);
            // The status is put back to pobrany before the checks, so only a change made while
            // checking files can trigger the status throws further down.
            zestaw.STATUS = statusy.pobrany;
            //sprawdz dostep do sciezki sieciowej
            if (Konfiguracja.sprawdz_dostep_do_sciezki_sieciowej())
            {
                //wyszukaj w tej sciezce czy sa pliki o danym numerze
                string sciezka_pobierz = Path.Combine(Konfiguracja.zwroc_katalog_zapisu(), zestaw.ZESTAW_NR.ToString());
                if (System.IO.Directory.Exists(sciezka_pobierz))
                {
                    zestaw.pliki_v.ToList().ForEach(p =>
                    {
                        string sciezka_plik_nowy = Path.Combine(sciezka_wypakuj, p.SERWER_NAZWA_PLIKU);
                        string sciezka_do_sprawdzenia = Path.Combine(sciezka_pobierz, p.SERWER_NAZWA_PLIKU);
                        // A file missing on the share is not copied; nothing fails at this point.
                        if (File.Exists(sciezka_do_sprawdzenia))
                        {
                            File.Copy(sciezka_do_sprawdzenia, sciezka_plik_nowy, true);
                        }
                    });

                    zestaw.STATUS = statusy.pobrany;
                    if (System.IO.Directory.Exists(sciezka_wypakuj))
                    {
                        zestaw.pliki_v.ToList().ForEach(p =>
                        {
                            p.sprawdz(sciezka_wypakuj, zestaw, false, false);
                        });
                    }
                }
            }
            if (!System.IO.Directory.Exists(sciezka_wypakuj))
            {
                throw new Exception("Nie znaleziono foderu " + sciezka_wypakuj);
            }
            // The database copy is used whenever the share is unreachable or the status is no
            // longer pobrany after the share checks.
            if (System.IO.Directory.Exists(sciezka_wypakuj) == false || zestaw.STATUS != statusy.pobrany || Konfiguracja.sprawdz_dostep_do_sciezki_sieciowej() == false)
            {

                zestaw.WAPRO_UPDATE_PLIKIs.Reload();
                zestaw.WAPRO_UPDATE_PLIKIs.Load();

                // No file rows, or any row whose content is not in the database (plik_w_bazie
                // false), marks the set uszkodzony. That state is committed before the throw, so
                // it is stored even though the install fails.
                if (zestaw.WAPRO_UPDATE_PLIKIs.Count == 0)
                {
                    zestaw.STATUS = statusy.uszkodzony;
                    zestaw.Session.CommitTransaction();
                    throw new Exception("Nie znaleziono plików w tabeli dla zestawu ");
                }
                if (zestaw.WAPRO_UPDATE_PLIKIs.ToList().Find(p => p.plik_w_bazie == false) != null)
                {
                    zestaw.STATUS = statusy.uszkodzony;
                    zestaw.Session.CommitTransaction();
                    throw new Exception("Pliki w zestawie są uszkodzone ");
                }


                zestaw.WAPRO_UPDATE_PLIKIs.ToList().ForEach(p =>
                {
                    // Writes raw data to disk
                    File.WriteAllBytes(Path.Combine(sciezka_wypakuj, p.SERWER_NAZWA_PLIKU), p.PLIK);
                });
                // The status is reset again before the freshly written files are checked.
                zestaw.STATUS = statusy.pobrany;
                zestaw.pliki_v.ToList().ForEach(p =>
                {
                    p.sprawdz(sciezka_wypakuj, zestaw, false, false);
                });

            }

            // The status left by the checks is committed before it is acted on.
            zestaw.Session.CommitTransaction();

            if (zestaw.STATUS == statusy.uszkodzony)
            {
                throw new Exception("Zestaw uszkodzony");
            }
            if (zestaw.STATUS == statusy.nie_pobrany)
            {
                throw new Exception("Zestaw nie jest pobrany");
            }

            przetwarzaj_pliki(zestaw, sciezka_wypakuj, program, tylko_baza, false, wymus_sql, _trybWO, _tylko_plikiWO, _tylko_SQLWO, _loginstalacji, _baza_do_aktualizacji);
            // The temp folder is deleted only when the share is unreachable; with a reachable
            // share it stays in the temp directory.
            if (Konfiguracja.sprawdz_dostep_do_sciezki_sieciowej() == false)
            {
                Directory.Delete(sciezka_wypakuj, true);
            }
        }

        /// <summary>
        /// Handles newer sets, which come as one archive "pack&lt;number&gt;.wapro" copied or
        /// written into a temp folder named after the set number and extracted there; for set 1234
        /// that is "&lt;temp&gt;\1234\pack1234.wapro". The share copy is preferred, and the
        /// database blob is used only when the share copy is absent or its files fail the checks.
        /// With autoaktualizacja true the method stops after unpacking and checking. In every case
        /// it returns the extraction folder.
        /// </summary>
        static string instaluj_kompresja(WAPRO_ZESTAWY zestaw, WAPRO_PROGRAMY_ZAINSTALOWANE program, bool tylko_baza, bool autoaktualizacja, bool wymus_sql, bool _trybWO, bool _tylko_plikiWO, bool _tylko_SQLWO, WO_LOG_INSTALACJI _loginstalacji, string _baza_do_aktualizacji)
        {
            string sciezka_wypakuj = Path.Combine(Path.GetTempPath(), zestaw.ZESTAW_NR.ToString());
            string sciezka_plik_nowy = Path.Combine(sciezka_wypakuj, "pack" + zestaw.ZESTAW_NR.ToString() + ".wapro");
            DirectoryInfo di = System.IO.Directory.CreateDirectory(sciezka_wypakuj);
            bool pobierz_pliki = true;

            //sprawdz dostep do sciezki sieciowej
            if (Konfiguracja.sprawdz_dostep_do_sciezki_sieciowej())
            {
                //wyszukaj w tej sciezce czy sa pliki o danym numerze
                string sciezka_pobierz = Path.Combine(Path.Combine(Konfiguracja.zwroc_katalog_zapisu(), zestaw.ZESTAW_NR.ToString()), "pack" + zestaw.ZESTAW_NR.ToString() + ".wapro");
                if (System.IO.File.Exists(sciezka_pobierz))
                {
                    if (System.IO.File.Exists(sciezka_plik_nowy))
                    {
                        System.IO.File.Delete(sciezka_plik_nowy);
                    }
                    System.IO.File.Copy(sciezka_pobierz, sciezka_plik_nowy, true);
                    // A share archive that cannot be extracted is deleted from the share, the set
                    // is marked uszkodzony and committed, and the error propagates.
                    try
                    {
                        wypakuj_spakowane(sciezka_plik_nowy, sciezka_wypakuj);
                    }
                    catch
                    {
                        System.IO.File.Delete(sciezka_pobierz);
                        zestaw.STATUS = statusy.uszkodzony;
                        zestaw.Session.CommitTransaction();
                        throw;
                    }
                    if (System.IO.Directory.Exists(sciezka_wypakuj))
                    {
                        zestaw.pliki_v.ToList().ForEach(p =>
                        {
                            p.sprawdz(sciezka_wypakuj, zestaw, true, false);
                        });
                        // The database copy is skipped only when the checks leave the status at
                        // pobrany.
                        if (zestaw.STATUS == statusy.pobrany)
                        {
                            pobierz_pliki = false;
                        }
                    }
                }
            }

            if (pobierz_pliki)
            {
                // The archive is the first row of WAPRO_ZESTAWY_PLIKIs. With no rows, the set is
                // marked uszkodzony and committed before the throw.
                zestaw.WAPRO_ZESTAWY_PLIKIs.Reload();
                zestaw.WAPRO_ZESTAWY_PLIKIs.Load();
                if (zestaw.WAPRO_ZESTAWY_PLIKIs.Count == 0)
                {
                    zestaw.STATUS = statusy.uszkodzony;
                    zestaw.Session.CommitTransaction();
                    throw new Exception("Nie znaleziono pliku zestawu");
                }
                if (File.Exists(sciezka_plik_nowy))
                {
                    File.Delete(sciezka_plik_nowy);
                }
                File.WriteAllBytes(sciezka_plik_nowy, zestaw.WAPRO_ZESTAWY_PLIKIs.First().PLIK);
                try
                {
                    wypakuj_spakowane(sciezka_plik_nowy, sciezka_wypakuj);
                }
                catch
                {
                    zestaw.STATUS = statusy.uszkodzony;
                    zestaw.Session.CommitTransaction();
                    throw;
                }
            }

            // The files are checked once more whichever source was used, and the resulting status
            // is committed before it is tested.
            zestaw.pliki_v.ToList().ForEach(p =>
            {
                p.sprawdz(sciezka_wypakuj, zestaw, true, false);
            });
            zestaw.Session.CommitTransaction();
            if (zestaw.STATUS == statusy.uszkodzony)
            {
                throw new Exception("Zestaw uszkodzony (" + zestaw.OPIS + ")");
            }
            if (zestaw.STATUS == statusy.nie_pobrany)
            {
                throw new Exception("Zestaw nie jest pobrany (" + zestaw.OPIS + ")");
            }
            // With autoaktualizacja false the set is installed immediately. The temp folder is
            // removed afterwards only when the share is unreachable.
            if (autoaktualizacja == false)
            {
                przetwarzaj_pliki(zestaw, sciezka_wypakuj, program, tylko_baza, true, wymus_sql, _trybWO, _tylko_plikiWO, _tylko_SQLWO, _loginstalacji, _baza_do_aktualizacji);
                if (Konfiguracja.sprawdz_dostep_do_sciezki_sieciowej() == false)
                {
                    Directory.Delete(sciezka_wypakuj, true);
                }
            }
            return sciezka_wypakuj;


        }

        /// <summary>
        /// Extracts every file entry of a password-protected zip archive into outFolder, replacing
        /// existing files and skipping directory entries. Any failure is rethrown inside a message
        /// saying the set will be marked damaged and downloaded again; the callers do the marking
        /// by setting uszkodzony.
        /// </summary>
        static void wypakuj_spakowane(string archivePath, string outFolder)
        {
            try
            {
                // The target is normalised and given a trailing separator so the prefix test below
                // cannot accept a sibling folder. "C:\Temp\12\" is not a prefix of
                // "C:\Temp\123\a.dll", whereas "C:\Temp\12" would be.
                string katalogDocelowy = Path.GetFullPath(outFolder);
                if (!katalogDocelowy.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    katalogDocelowy += Path.DirectorySeparatorChar;
                }
                using (var zf = new ZipFile(archivePath))
                {
                    // The archive password has to be set before any entry stream is opened.
                    zf.Password = "ARCHIVE_PASSWORD_PLACEHOLDER";
                    foreach (ZipEntry zipEntry in zf)
                    {
                        if (zipEntry.IsFile == false)
                        {
                            continue;
                        }
                        string name = zipEntry.Name;
                        byte[] buffer = new byte[4096];
                        Stream zipStream = zf.GetInputStream(zipEntry);
                        // Entry names are resolved to full paths. A name such as "..\x.dll"
                        // resolves outside the target and stops the whole extraction with an
                        // error.
                        String strzapispliku = Path.GetFullPath(Path.Combine(outFolder, name));
                        if (!strzapispliku.StartsWith(katalogDocelowy, StringComparison.OrdinalIgnoreCase))
                        {
                            throw new Exception("Nieprawidłowa ścieżka pliku w archiwum: " + name);
                        }
                        // An existing file is deleted and recreated rather than written over in
                        // place.
                        if (System.IO.File.Exists(strzapispliku))
                        {
                            System.IO.File.Delete(strzapispliku);
                        }
                        using (FileStream streamWriter = System.IO.File.Create(strzapispliku))
                        {
                            // Copies the decompressed entry in 4096-byte chunks.
                            StreamUtils.Copy(zipStream, streamWriter, buffer);
                        }
                    }
                }
            }
            catch (Exception error)
            {
                throw new Exception("Błąd rozpakowywania zestawu plików! " + Environment.NewLine + "Ścieżka do pliku aktualizacji: " + archivePath + Environment.NewLine + Environment.NewLine + "Zestaw zostanie oznaczony jako uszkodzony a następnie ponownie pobrany." + Environment.NewLine + Environment.NewLine + "Szczegóły błędu: " + error.Message);

            }


        }

        /// <summary>
        /// Clears the read-only flag on an installed file before it is backed up and overwritten. A
        /// failure is logged and rethrown, and outside WO mode przetwarzaj_pliki turns it into a
        /// "close the program" message.
        /// </summary>
        static void zmien_atrybuty_pliku(string file)
        {
            try
            {
                FileInfo info = new FileInfo(file);
                info.IsReadOnly = false;
            }
            catch (Exception error)
            {
                LogZdarzen.dodaj_log("Zmiana atrybutów - błąd " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                throw;
            }
        }

        /// <summary>
        /// Installs the unpacked files of one set in two phases. The file phase copies every
        /// non-script file, plus scripts flagged INSTALUJ_BAZA, into the program folder or the
        /// common folder, backing up each existing target as "&lt;path&gt;_cpy" and rolling
        /// everything back on the first error. The script phase applies each .SQL, .WF2 or .WFS
        /// file first to the program's main database and then to the other active databases of the
        /// same program and version. The finally block removes the backups; outside WO mode it also
        /// appends an instalowana_aktualizacja entry to the program's WAPROUpdateLOG.xml, while in
        /// WO mode it throws all collected errors together.
        /// </summary>
        static void przetwarzaj_pliki(WAPRO_ZESTAWY zestaw, string sciezka, WAPRO_PROGRAMY_ZAINSTALOWANE program, bool tylko_baza, bool kompresja, bool wymus_sql, bool _trybWO, bool _tylko_plikiWO, bool _tylko_SQLWO, WO_LOG_INSTALACJI _loginstalacji, string _baza_do_aktualizacji)
        {
            // wyjatek tells usun_skopiowane whether the method is failing.
            bool wyjatek = false;
            #region fora
            // ls collects the files and databases touched and every error or skip message; the
            // finally block turns it into the history entry.
            instalowana_aktualizacja ls = new instalowana_aktualizacja();
            ls.wersja = zestaw.WERSJA;
            ls.lp = zestaw.LP;
            ls.numer = zestaw.ZESTAW_NR.ToString();
            ls.opis = zestaw.LPOPIS;
            ls.data_instalacji = System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString();
            ls.lista_baz = new List<string>();
            ls.lista_bledow = new List<string>();
            ls.lista_plikow = new List<string>();

            // This list is filled only in the file phase, so the rollbacks called from the script
            // phase restore files copied for this same set.
            List<string> lista_zmienionych = new List<string>();
            // Once a target lies in a common-structure folder whose name contains WAPRO JPK,
            // jestjpk adds " oraz WAPRO JPK" to the close-program message.
            bool jestjpk = false;
            string jpk = " oraz WAPRO JPK";
            try
            {
                // The file phase runs for a normal install (not tylko_baza, not WO) and for a WO
                // file run.
                if ((tylko_baza == false && _trybWO == false) || (_trybWO && _tylko_plikiWO))
                {
                    // Because && binds tighter than ||, the filter keeps files that are not .WF2,
                    // .WFS or .SQL plus any file with INSTALUJ_BAZA set. A .SQL file with
                    // INSTALUJ_BAZA true is therefore copied as a file here and left out of the
                    // script phase.
                    zestaw.pliki_v.ToList().FindAll(p => p.ROZSZERZENIE.ToUpper() != ".WF2" && p.ROZSZERZENIE.ToUpper() != ".WFS" && p.ROZSZERZENIE.ToUpper() != ".SQL" || p.INSTALUJ_BAZA == true).ForEach(p =>
                    {

                        string sciezka_dest = "";
                        // STRUKT_WPSOLNA files go under WAPROProduct.CommonPath instead of the
                        // program folder. A non-empty KATALOG_DOCELOWY adds a subfolder, which is
                        // created if missing.
                        if (p.STRUKT_WPSOLNA == false)
                        {
                            sciezka_dest = program.KATALOG;
                        }
                        else
                        {
                            sciezka_dest = WAPROProduct.CommonPath;
                        }
                        if (p.KATALOG_DOCELOWY.Length != 0)
                        {
                            sciezka_dest = Path.Combine(sciezka_dest, p.KATALOG_DOCELOWY);
                            DirectoryInfo di = System.IO.Directory.CreateDirectory(sciezka_dest);
                            if (p.STRUKT_WPSOLNA && p.KATALOG_DOCELOWY.ToUpper().Contains("WAPRO JPK"))
                            {
                                jestjpk = true;
                            }
                        }
                        try
                        {
                            // Outside WO mode, the program is closed before every file unless the
                            // set is marked NIE_ZAMYKAJ.
                            if (zestaw.NIE_ZAMYKAJ == false && _trybWO == false)
                            {
                                zamknijprogram(program);
                            }

                            string sciezka_plik_nowy = Path.Combine(sciezka_dest, p.NAZWA_DOCELOWA + p.ROZSZERZENIE);
                            string sciezka_do_skopiowania = Path.Combine(sciezka, p.SERWER_NAZWA_PLIKU);
                            // A file named in the set but missing from the unpacked folder aborts
                            // the whole set.
                            if (File.Exists(sciezka_do_skopiowania) == false)
                            {
                                throw new Exception("brak pliku do instalacji");
                            }

                            if (File.Exists(sciezka_plik_nowy))
                            {
                                if (program.PRG_KOD.NAZWA_EXE.ToUpper() == p.NAZWA_DOCELOWA + p.ROZSZERZENIE && Convert.ToInt32(program.WERSJA.Replace(".", "")) < Convert.ToInt32(p.NUMER_WERSJI.Substring(0, 7).Replace(".", "")))
                                {
                                    program.WERSJA = p.NUMER_WERSJI.Substring(0, 7);
                                    program.NIE_POKAZUJ_INFO_WERSJA = false;
                                }
                                if (zestaw.SPR_WERSJE_PLIKOW == true)
                                {
                                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(sciezka_plik_nowy);
                                    if (string.IsNullOrEmpty(myFileVersionInfo.FileVersion) == false)
                                    {
                                        if (Int32.TryParse(myFileVersionInfo.FileVersion.Replace(".", ""), out int info_wersja) && Int32.TryParse(p.NUMER_WERSJI.Replace(".", ""), out int zestaw_wersja))
                                        {
                                            if (info_wersja > zestaw_wersja)
                                            {
                                                if (_trybWO == false)
                                                {
                                                    LogZdarzen.dodaj_log("Zainstalowany plik " + p.NAZWA_DOCELOWA + p.ROZSZERZENIE + " v. " + myFileVersionInfo.FileVersion + " ma wyższą wersję niż instalowany. Plik nie został podmieniony.", false, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                                                    PipeClient.PipeClientstart(false, PipeWymiana.akcje.progress, 0, "", "", 0);
                                                }
                                                ls.lista_bledow.Add("Zainstalowany plik " + p.NAZWA_DOCELOWA + p.ROZSZERZENIE + " v. " + myFileVersionInfo.FileVersion + " ma wyższą wersję niż instalowany. Plik nie został podmieniony.");
                                                return;
                                            }
                                        }
                                    }
                                }

                                try
                                {
                                    // The existing target is made writable and copied to
                                    // "<path>_cpy", the backup that odkrec restores from. Outside
                                    // WO mode, a failure here is reported as the program still
                                    // being open.
                                    zmien_atrybuty_pliku(sciezka_plik_nowy);
                                    System.IO.File.Copy(sciezka_plik_nowy, sciezka_plik_nowy + "_cpy", true);
                                }
                                catch (Exception error)
                                {
                                    if (!_trybWO)
                                    {
                                        throw new Exception("zamknij program " + zestaw.PRG_KOD.NAZWA_WYWSWIETLANA + (jestjpk ? jpk : "") + " i spróbuj ponownie." + Environment.NewLine + "Szczegóły błędu: " + error.Message);
                                    }
                                    throw;
                                }


                            }
                            try
                            {
                                ls.lista_plikow.Add(sciezka_plik_nowy);
                                // Each target is added to this list before it is overwritten.
                                // Rollback (odkrec) and backup cleanup cover exactly these paths.
                                lista_zmienionych.Add(sciezka_plik_nowy);
                                System.IO.File.Copy(sciezka_do_skopiowania, sciezka_plik_nowy, true);
                            }

                            catch (Exception error)
                            {
                                if (!_trybWO)
                                {
                                    throw new Exception("zamknij program " + zestaw.PRG_KOD.NAZWA_WYWSWIETLANA + (jestjpk ? jpk : "") + " i spróbuj ponownie." + Environment.NewLine + "Szczegóły błędu: " + error.Message);
                                }
                                throw;
                            }
                            // The copied file is checked against its set entry. A damaged or
                            // not-downloaded status afterwards fails the file in the same way as a
                            // copy error.
                            p.sprawdz(sciezka_plik_nowy, zestaw, kompresja, true);
                            if (zestaw.STATUS == statusy.uszkodzony)
                            {
                                throw new Exception("Zestaw uszkodzony (" + zestaw.OPIS + ")");
                            }
                            if (zestaw.STATUS == statusy.nie_pobrany)
                            {
                                throw new Exception("Zestaw nie jest pobrany (" + zestaw.OPIS + ")");
                            }
                            if (!_trybWO)
                            {
                                PipeClient.PipeClientstart(false, PipeWymiana.akcje.progress, 0, "", "", 0);
                            }
                        }
                        catch (Exception error)
                        {
                            // Any file error is recorded in ls and every backed-up file of this
                            // set is restored. The exception then stops the loop, so later files
                            // are not copied.
                            ls.lista_bledow.Add(p.NAZWA_DOCELOWA + p.ROZSZERZENIE + " - błąd: " + error.Message);
                            odkrec(lista_zmienionych);
                            throw new Exception("Wystąpił błąd podczas instalowania pliku " + p.NAZWA_DOCELOWA + p.ROZSZERZENIE + ": " + error.Message);
                        }
                    }
                    );
                    // Outside WO mode, installed files are verified after the file phase when the
                    // set has any file-type entry. A failed verification also restores the
                    // backups.
                    if (!_trybWO)
                    {
                        try
                        {
                            if (zestaw.pliki_v.ToList().Find(p => p.ROZSZERZENIE.ToUpper() != ".WF2" && p.ROZSZERZENIE.ToUpper() != ".WFS" && p.ROZSZERZENIE.ToUpper() != ".SQL" || p.INSTALUJ_BAZA == true) != null)
                            {
                                weryfikuj_zainstalowane(lista_zmienionych, zestaw, _trybWO);
                            }
                        }
                        catch
                        {
                            odkrec(lista_zmienionych);
                            throw;
                        }
                    }
                }
                #endregion
                #region Aktualizacja_baz
                // A named target database must appear in ListaBazWapro.bazy; otherwise the method
                // fails at this point, whichever phase is active.
                if (!string.IsNullOrEmpty(_baza_do_aktualizacji))
                {
                    if (ListaBazWapro.bazy.Find(en => en.baza.ToUpper() == _baza_do_aktualizacji.ToUpper()) == null)
                    {
                        throw new Exception("Baza " + _baza_do_aktualizacji + " nie istnieje lub brakuje o niej informacji w tabeli WAPRODBREG");
                    }
                }

                // The script phase runs outside WO mode and in a WO script run. Scripts flagged
                // INSTALUJ_BAZA were already handled as files above.
                if (_trybWO == false || (_trybWO && _tylko_SQLWO))
                {
                    zestaw.pliki_v.ToList().FindAll(p => (p.ROZSZERZENIE.ToUpper() == ".WF2" || p.ROZSZERZENIE.ToUpper() == ".WFS" || p.ROZSZERZENIE.ToUpper() == ".SQL") && p.INSTALUJ_BAZA == false).ForEach(p =>
                    {
                        try
                        {
                            // The unpacked script keeps its server file name; ls records the
                            // target name followed by SUMA_KONTROLNA.
                            string sciezka_plik_nowy = Path.Combine(sciezka, p.SERWER_NAZWA_PLIKU);
                            ls.lista_plikow.Add(p.NAZWA_DOCELOWA + p.SUMA_KONTROLNA);
                            // The main database is the active entry for this program code and
                            // version whose name equals Polaczenie.bazaWAPRO. It is handled only
                            // outside WO mode, and a failure there aborts the set before the other
                            // databases are tried.
                            BazyWapro baza_glowna = ListaBazWapro.bazy.Find(en => en.prg_kod_przemapowanie == program.PRG_KOD.PRG_KOD && en.wersja == program.WERSJA && en.baza.ToUpper() == WaproUpdateData.Polaczenie.bazaWAPRO.ToUpper() && en.aktywna == true);
                            // wgrane becomes true once this script is installed, or found already
                            // installed, on any database. After that, failures on further
                            // databases are logged instead of thrown, and the WO SQL counter grows
                            // only for the first success.
                            bool wgrane = false;
                            if (baza_glowna != null && _trybWO == false)
                            {
                                // When sprawdz_baze returns false, ls notes that earlier scripts
                                // are missing and the script is left for later on this database.
                                if (SynchronizacjaProgramow.sprawdz_baze(baza_glowna.baza, program, p.PLIK_NR, zestaw.LP))
                                {
                                    ls.lista_baz.Add(baza_glowna.baza);
                                    bool juz_zainstalowany = false;
                                    // In runs that are neither forced nor tylko_baza, a set
                                    // already installed here or on the network is checked with
                                    // sprawdz_poprawke. A script already present is only recorded,
                                    // not run again.
                                    if (wymus_sql == false && tylko_baza == false)
                                    {
                                        if (zestaw.zainstalowany_w_sieci == true | zestaw.zainstalowany == true)
                                        {
                                            if (baza_glowna.sprawdz_poprawke(p.PLIK_NR.ToString()))
                                            {
                                                ls.lista_bledow.Add("Na bazie " + baza_glowna.baza + " jest już zainstalowany skrypt " + p.NAZWA_DOCELOWA + p.SUMA_KONTROLNA + " - instalacja pominięta");
                                                Instalacja.dodajdozainstalowanych(zestaw, baza_glowna.baza);
                                                wgrane = true;
                                                juz_zainstalowany = true;
                                            }
                                        }
                                    }

                                    if (!juz_zainstalowany)
                                    {
                                        try
                                        {
                                            if (!_trybWO)
                                            {
                                                PipeClient.PipeClientstart(false, PipeWymiana.akcje.instalacja_zestaw, 0, "", "Instalowanie skryptu na bazę : " + baza_glowna.baza + Environment.NewLine + zestaw.OPIS, 0);
                                            }

                                            LogZdarzen.dodaj_log("Instalowanie skryptu na bazę : " + baza_glowna.baza, false, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                                            // .SQL scripts go through ObslugaSkryptu and are
                                            // registered with zarejestruj_aktywnosc_wfs. .WF2 and
                                            // .WFS scripts require the program to be closed and no
                                            // users to be logged in; they are copied from the
                                            // .wapro name to their own extension and loaded
                                            // through wgraj_wfs.
                                            if (p.ROZSZERZENIE.ToUpper() == ".SQL")
                                            {
                                                ObslugaSkryptu.obsluga(sciezka_plik_nowy, baza_glowna.baza);
                                                baza_glowna.zarejestruj_aktywnosc_wfs(p.PLIK_NR.ToString(), p.ROZMIAR, zestaw.OPIS);
                                            }
                                            else
                                            {
                                                if (zestaw.NIE_ZAMYKAJ == false && _trybWO == false)
                                                {
                                                    zamknijprogram(program);
                                                }
                                                if (baza_glowna.sprawdz_zalogowanych() == false)
                                                {
                                                    throw new Exception("Baza danych jest w użyciu");
                                                }
                                                // Replace swaps every ".wapro" in the path for the
                                                // script's extension, so a server name ending in
                                                // ".wapro" becomes the same name ending in
                                                // ROZSZERZENIE.
                                                string wgrajplik = sciezka_plik_nowy.Replace(".wapro", p.ROZSZERZENIE);
                                                System.IO.File.Copy(sciezka_plik_nowy, wgrajplik, true);
                                                wgraj_wfs(program.PRG_KOD.PRG_KOD, program.WERSJA, baza_glowna, wgrajplik, p.PLIK_NR, zestaw.OPIS);
                                            }
                                            Instalacja.dodajdozainstalowanych(zestaw, baza_glowna.baza);
                                            wgrane = true;
                                        }
                                        catch (Exception error)
                                        {
                                            // A failure on the main database is recorded in ls and
                                            // rethrown, which aborts the script phase for this
                                            // set.
                                            ls.lista_bledow.Add("Instalowanie skryptu " + p.PLIK_NR.ToString() + " (" + zestaw.OPIS + ") na bazę : " + baza_glowna.baza + " - błąd - " + error.Message);
                                            throw new Exception("Instalowanie aktualizacji " + p.PLIK_NR.ToString() + " (" + zestaw.OPIS + ") na bazę pierwszą : " + baza_glowna.baza + " - błąd - " + error.Message);
                                        }
                                    }
                                }
                                else
                                {
                                    ls.lista_bledow.Add("Na bazie " + baza_glowna.baza + " nie ma zainstalowanych poprzednich skryptów - aktualizacja zostanie zainstalowana przy pierwszym uruchomieniu");
                                }
                            }
                            {
                                // licznikbladow counts database failures of this script in WO mode
                                // or after a first success. It is local to one script, so every
                                // script starts at zero.
                                int licznikbladow = 0;
                                // Inactive databases that carry an error are reported for every
                                // script. In WO mode each gets one failed per-database log row,
                                // and an existing failed row for that database prevents a second
                                // one; otherwise the error goes into ls.
                                ListaBazWapro.bazy.FindAll(en => en.aktywna == false && string.IsNullOrEmpty(en.blad) == false).ForEach(baza =>
                                {
                                    if (_trybWO && _loginstalacji != null)
                                    {
                                        _loginstalacji.Session.CommitTransaction();
                                        _loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.Reload();
                                        _loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.Load();
                                        if (_loginstalacji.WO_LOG_INSTALACJI_AKTUALIZACJE_BAZYs.ToList().Find(en => en.BAZA_DANYCH.ToUpper() == baza.baza.ToUpper() && en.CZY_BLAD) == null)
                                        {
                                            WO_LOG_INSTALACJI_AKTUALIZACJE_BAZY logbaza = new WO_LOG_INSTALACJI_AKTUALIZACJE_BAZY(Polaczenie.uwork);
                                            logbaza.ID_INST = _loginstalacji;
                                            logbaza.CZY_BLAD = true;
                                            logbaza.DATA_INSTALACJI = System.DateTime.Now;
                                            logbaza.ID_ZEST = zestaw;
                                            logbaza.BAZA_DANYCH = baza.baza;
                                            logbaza.STANOWISKO = System.Environment.MachineName.ToUpper();
                                            logbaza.BLAD = baza.blad;
                                            logbaza.Save();
                                            logbaza.Session.CommitTransaction();
                                        }
                                    }
                                    else
                                    {
                                        ls.lista_bledow.Add(baza.blad);
                                    }
                                });
                                // The remaining databases: active, with the same program code and
                                // version, not the main database, and, when _baza_do_aktualizacji
                                // is set, only that one.
                                ListaBazWapro.bazy.FindAll(en => en.aktywna == true && en.prg_kod_przemapowanie == program.PRG_KOD.PRG_KOD && en.wersja == program.WERSJA && en.baza.ToUpper() != WaproUpdateData.Polaczenie.bazaWAPRO.ToUpper() && (string.IsNullOrEmpty(_baza_do_aktualizacji) || en.baza.ToUpper() == _baza_do_aktualizacji.ToUpper())).ForEach(baza =>
                            {
                                WO_LOG_INSTALACJI_AKTUALIZACJE_BAZY logbaza = null;
                                // In WO mode each database gets its own log row, saved at once and
                                // committed at the end of this lambda. CZY_BLAD and BLAD are
                                // filled in below according to the outcome.
                                if (_trybWO && _loginstalacji != null)
                                {
	                               logbaza = new WO_LOG_INSTALACJI_AKTUALIZACJE_BAZY(Polaczenie.uwork);
                                   logbaza.ID_INST = _loginstalacji;
                                   logbaza.CZY_BLAD = false;
                                   logbaza.DATA_INSTALACJI = System.DateTime.Now;
                                   logbaza.ID_ZEST = zestaw;
                                   logbaza.BAZA_DANYCH = baza.baza;
                                   logbaza.STANOWISKO = System.Environment.MachineName.ToUpper();
                                   logbaza.Save();
                                }
                                if (SynchronizacjaProgramow.sprawdz_baze(baza.baza, program, p.PLIK_NR, zestaw.LP))
                                {
                                    bool juz_zainstalowany_baza = false;
                                    // The already-installed shortcut is skipped in forced runs and
                                    // whenever a single database is targeted, so a targeted
                                    // database that passes sprawdz_baze always gets the script
                                    // rerun.
                                    if (wymus_sql == false && String.IsNullOrEmpty(_baza_do_aktualizacji))
                                    {
                                        // In WO mode the installed check runs even when the set is
                                        // not marked installed.
                                        if (zestaw.zainstalowany_w_sieci == true | zestaw.zainstalowany == true || _trybWO == true)
                                        {
                                            if (baza.sprawdz_poprawke(p.PLIK_NR.ToString()))
                                            {
                                                if (!_trybWO)
                                                {
                                                    ls.lista_bledow.Add("Na bazie " + baza.baza + " jest już zainstalowany skrypt " + p.NAZWA_DOCELOWA + p.SUMA_KONTROLNA + " - instalacja pominięta");
                                                }
                                                else if (_trybWO && _loginstalacji != null)
                                                {
                                                    logbaza.BLAD = "Na bazie " + baza.baza + " jest już zainstalowany skrypt " + p.NAZWA_DOCELOWA + p.SUMA_KONTROLNA + " - instalacja pominięta";
                                                    logbaza.Save();
                                                }
                                                Instalacja.dodajdozainstalowanych(zestaw, baza.baza);
                                                if (_trybWO && _loginstalacji != null && wgrane == false)
                                                {
                                                    _loginstalacji.ILOSC_ZAINSTALOWANYCH_SQL++;
                                                    _loginstalacji.Save();
                                                }
                                                wgrane = true;
                                                juz_zainstalowany_baza = true;
                                            }
                                        }
                                    }

                                    if (!juz_zainstalowany_baza)
                                    {
                                        try
                                        {
                                            // Once 11 failures have been counted for this script
                                            // in WO mode, every further database throws here
                                            // before anything runs. The catch below logs and
                                            // counts that failure, so the remaining databases are
                                            // marked failed instead of being attempted, and
                                            // przekroczonolimitbledowSQL is set for the caller.
                                            if (_trybWO == true && licznikbladow > 10)
                                            {
                                                przekroczonolimitbledowSQL = true;
                                                throw new Exception("Ilość baz, na których wystąpił błąd przekroczyła 10. Instalacja na kolejnych bazach została anulowana");
                                            }
                                            ls.lista_baz.Add(baza.baza);
                                            if (!_trybWO)
                                            {
                                                PipeClient.PipeClientstart(false, PipeWymiana.akcje.instalacja_zestaw, 0, "", "Instalowanie skryptu na bazę : " + baza.baza + Environment.NewLine + zestaw.OPIS, 0);
                                                LogZdarzen.dodaj_log("Instalowanie skryptu na bazę : " + baza.baza, false, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                                            }

                                            if (p.ROZSZERZENIE.ToUpper() == ".SQL")
                                            {
                                                ObslugaSkryptu.obsluga(sciezka_plik_nowy, baza.baza);
                                                baza.zarejestruj_aktywnosc_wfs(p.PLIK_NR.ToString(), p.ROZMIAR, zestaw.OPIS);
                                            }
                                            else
                                            {
                                                if (zestaw.NIE_ZAMYKAJ == false && _trybWO == false)
                                                {
                                                    zamknijprogram(program);
                                                }
                                                if (baza.sprawdz_zalogowanych() == false)
                                                {
                                                    throw new Exception("Baza danych jest w użyciu");
                                                }
                                                string wgrajplik = sciezka_plik_nowy.Replace(".wapro", p.ROZSZERZENIE);
                                                System.IO.File.Copy(sciezka_plik_nowy, wgrajplik, true);
                                                wgraj_wfs(program.PRG_KOD.PRG_KOD, program.WERSJA, baza, wgrajplik, p.PLIK_NR, zestaw.OPIS);
                                            }
                                            Instalacja.dodajdozainstalowanych(zestaw, baza.baza);
                                            if (_trybWO && _loginstalacji != null && wgrane == false)
                                            {
                                                _loginstalacji.ILOSC_ZAINSTALOWANYCH_SQL++;
                                                _loginstalacji.Save();
                                            }
                                            wgrane = true;
                                        }
                                        catch (Exception error)
                                        {
                                            if (_trybWO && logbaza != null)
                                            {
                                                logbaza.CZY_BLAD = true;
                                                logbaza.BLAD = error.Message;
                                                logbaza.Save();
                                            }
                                            // Outside WO mode, a failure is fatal only while no
                                            // database has the script yet. After the first success
                                            // it is logged, added to ls and counted.
                                            if (wgrane == false && _trybWO == false)
                                            {
                                                throw new Exception("Instalowanie skryptu " + p.PLIK_NR.ToString() + " (" + zestaw.OPIS + ") na bazę : " + baza.baza + " - błąd - " + error.Message);
                                            }
                                            else
                                            {
                                                ls.lista_bledow.Add("Instalowanie skryptu " + p.PLIK_NR.ToString() + " (" + zestaw.OPIS + ") na bazę : " + baza.baza + " - błąd - " + error.Message);
                                                if (!_trybWO)
                                                {
                                                    LogZdarzen.dodaj_log("Wgrywanie skryptu " + p.PLIK_NR.ToString() + " (" + zestaw.OPIS + ") na bazę " + baza.baza + " - błąd: " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                                                }
                                                licznikbladow++;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Without the earlier scripts the database is left for later.
                                    // In WO mode this note in ls makes the method throw at the
                                    // end, since every ls error is raised there.
                                    ls.lista_bledow.Add("Na bazie " + baza.baza + " nie ma zainstalowanych poprzednich skryptów - aktualizacja zostanie zainstalowana przy pierwszym uruchomieniu");
                                    if (_trybWO && logbaza != null)
                                    {
                                        logbaza.CZY_BLAD = true;
                                        logbaza.BLAD = "Brak zainstalowanych poprzednich skryptów";
                                        logbaza.Save();
                                    }
                                }
                                // The per-database log row is committed together with whatever
                                // else is pending in the unit of work.
                                if (_trybWO && logbaza != null)
                                {
                                    WaproUpdateData.Polaczenie.uwork.CommitTransaction();
                                }
                            }
                            );
                            }
                            if (!_trybWO)
                            {
                                PipeClient.PipeClientstart(false, PipeWymiana.akcje.progress, 0, "", "", 0);
                            }
                        }
                        catch (Exception error)
                        {
                            // A script failure restores the file-phase backups and rethrows,
                            // ending the script loop for this set.
                            ls.lista_bledow.Add(p.NAZWA_DOCELOWA + p.ROZSZERZENIE + " - błąd: " + error.Message);
                            odkrec(lista_zmienionych);
                            throw error;
                        }

                    });
                }
            }
            catch
            {
                // Marks the failure for usun_skopiowane and rethrows the exception unchanged.
                wyjatek = true;
                throw;
            }
            finally
            {
                // Backups are deleted whether or not the method failed; after a failure, odkrec
                // has already restored and removed the ones it could.
                usun_skopiowane(lista_zmienionych, zestaw, tylko_baza, wyjatek);
                if (_trybWO == false)
                {
                    try
                    {
                        // The history entry is written only when tylko_baza is false and at least
                        // one file or message was recorded.
                        if (tylko_baza == false)
                        {
                            if (ls.lista_plikow.Count > 0 || ls.lista_bledow.Count > 0)
                            {
                                string logpath = Path.Combine(program.KATALOG, "WAPROUpdateLOG.xml");
                                List<instalowana_aktualizacja> lista = new List<instalowana_aktualizacja>();
                                // This is the same read, append, write pattern as the self-update
                                // log in uruchom: an unreadable file is replaced by a new list.
                                if (File.Exists(logpath))
                                {
                                    XmlSerializer xs = new XmlSerializer(typeof(List<instalowana_aktualizacja>));
                                    using (StreamReader rd = new StreamReader(logpath))
                                    {
                                        try
                                        {
                                            lista = (List<instalowana_aktualizacja>)xs.Deserialize(rd);
                                        }
                                        catch
                                        {
                                            lista = new List<instalowana_aktualizacja>();
                                        }
                                    }
                                }
                                lista.Add(ls);


                                {
                                    XmlSerializer xs = new XmlSerializer(typeof(List<instalowana_aktualizacja>));
                                    using (StreamWriter wr = new StreamWriter(logpath))
                                    {
                                        xs.Serialize(wr, lista);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception error)
                    {
                        // A failure to write the log is thrown from the finally block, so it
                        // replaces any exception already propagating.
                        throw new Exception("Wystąpił błąd podczas zapisu logu instalacji!\r\n" + error.Message);
                    }

                }
                else
                {
                    // In WO mode every message in ls, skips and deferred databases included, is
                    // raised as one exception. Like any throw in finally, it replaces an exception
                    // already propagating.
                    if (ls.lista_bledow.Count > 0)
                    {
                        string blzwrot = "Podczas instalacji aktualizacji wystąpiły błedy";

                        ls.lista_bledow.ToList().ForEach(en =>
                        {
                            blzwrot = blzwrot + Environment.NewLine + en;
                        });
                        throw new Exception(blzwrot);
                    }
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds a set number to autoupdate_info.xml in the program folder. sprawdzstanprogramu
        /// returns null when the file cannot be opened, so a missing file starts a new Update_info.
        /// Numbers are not deduplicated: a set saved twice appears twice.
        /// </summary>
        public static void zapiszstanprogramu(string katalog, WAPRO_ZESTAWY zestaw)
        {
            try
            {
                Update_info info = sprawdzstanprogramu(katalog) ?? new Update_info();
                info.lista_poprawek.Add(zestaw.ZESTAW_NR);
                {
                    XmlSerializer xs = new XmlSerializer(typeof(Update_info));
                    using (StreamWriter wr = new StreamWriter(Path.Combine(katalog, "autoupdate_info.xml")))
                    {
                        xs.Serialize(wr, info);
                    }
                }
            }
            catch (Exception error)
            {
                throw new Exception("Wystąpił błąd podczas zapisu informacji o zainstalowych poprawkach!\r\n" + error.Message);
            }
        }

        /// <summary>
        /// Overwrites autoupdate_info.xml with an empty Update_info and ignores every error,
        /// including a missing folder.
        /// </summary>
        public static void wyczyscstanprogramu(string katalog)
        {
            try
            {
                Update_info info = new Update_info();

                {
                    XmlSerializer xs = new XmlSerializer(typeof(Update_info));
                    using (StreamWriter wr = new StreamWriter(Path.Combine(katalog, "autoupdate_info.xml")))
                    {
                        xs.Serialize(wr, info);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads autoupdate_info.xml. It returns null when the file cannot be opened (missing file
        /// or folder), an empty Update_info when the content cannot be deserialised, and the stored
        /// data otherwise.
        /// </summary>
        public static Update_info sprawdzstanprogramu(string katalog)
        {
            Update_info info = new Update_info();
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(Update_info));
                using (StreamReader rd = new StreamReader(Path.Combine(katalog, "autoupdate_info.xml")))
                {
                    try
                    {
                        info = (Update_info)xs.Deserialize(rd);
                    }
                    catch
                    {
                        info = new Update_info();
                    }
                }
                return info;
            }
            catch
            {
                return null;
            }

        }



        /// <summary>
        /// Loads one .WF2 or .WFS file into a database through waproadmin.dll, then confirms the
        /// load with sprawdz_poprawke. The database is marked as updated only when both steps pass.
        /// </summary>
        static void wgraj_wfs(int prg_kod, string wersja, BazyWapro baza, string sciezka_intalacji, System.Guid numer_pliku, string opis)
        {
            //waproadmin.dll - wgrywanie skryptów SQL
            int kod = prg_kod;
            // The program version with dots removed, for example "9.00.1" giving 9001. The first
            // two characters of db_wersja are parsed as the number passed as nrWspolny. Both
            // conversions throw on non-numeric text.
            int wers = Convert.ToInt32(wersja.Replace(".", ""));
            int wersja_sql = Convert.ToInt32(baza.db_wersja.Substring(0, 2));

            // The StringBuilders serve as buffers for the native call. status starts empty with
            // room for 2048 characters and receives the error text, if any.
            StringBuilder serwerSkrypty = new StringBuilder(2048);
            serwerSkrypty.Append(WaproUpdateData.Polaczenie.serwerWU);

            StringBuilder serwerBaza = new StringBuilder(2048);
            serwerBaza.Append(baza.baza);

            StringBuilder sciezka = new StringBuilder(256);
            sciezka.Append(sciezka_intalacji);

            StringBuilder GUID = new StringBuilder(256);
            GUID.Append(numer_pliku.ToString());

            StringBuilder opisaktualizacji = new StringBuilder(1024);
            opisaktualizacji.Append(opis);

            StringBuilder status = new StringBuilder(2048);


            UpDateDBaseServiceApp(serwerSkrypty, serwerBaza, 1, kod, wers, wersja_sql, sciezka, GUID, opisaktualizacji, status);
            // A non-empty status means failure. A clean status still fails when the patch
            // identified by the file GUID is not found on the database afterwards.
            if (string.IsNullOrEmpty(status.ToString()) == false)
            {
                throw new Exception("Błąd podczas wgrywania skryptu SQL. Serwer: " + serwerSkrypty + " baza danych: " + serwerBaza + "! waproadmin.dll [" + status + "]");
            }
            if (baza.sprawdz_poprawke(numer_pliku.ToString()) == false)
            {
                throw new Exception("Błąd podczas wgrywania skryptu SQL. Serwer: " + serwerSkrypty + " baza danych: " + serwerBaza + "! waproadmin.dll [" + status + "]");
            }
            baza.zaktualizowano = true;
        }

        /// <summary>
        /// Rollback: for each path with a "_cpy" backup, the backup is copied back and then
        /// deleted. A path without one, such as a newly added file, keeps its installed content.
        /// </summary>
        static void odkrec(List<String> sciezki)
        {

            sciezki.ForEach(en =>
            {
                if (File.Exists(en + "_cpy"))
                {
                    System.IO.File.Copy(en + "_cpy", en, true);
                    File.Delete(en + "_cpy");
                }
            });
        }

        /// <summary>
        /// Re-checks installed files after the file phase, unless WYLACZ_SPR_INSTAL is set. It
        /// waits 1.5 seconds, then finds each file-type entry of the set among the installed paths
        /// and calls its one-argument sprawdz.
        /// </summary>
        static void weryfikuj_zainstalowane(List<string> sciezki, WAPRO_ZESTAWY zestaw, bool _trybWO)
        {
            if (Konfiguracja.rekord.WYLACZ_SPR_INSTAL == true)
            {
                return;
            }
            if (_trybWO == false)
            {
                PipeClient.PipeClientstart(false, PipeWymiana.akcje.weryfikacja, 0, "", "", 0);
            }
            System.Threading.Thread.Sleep(1500);
            zestaw.pliki_v.ToList().FindAll(p => p.ROZSZERZENIE.ToUpper() != ".WF2" && p.ROZSZERZENIE.ToUpper() != ".WFS" && p.ROZSZERZENIE.ToUpper() != ".SQL" || p.INSTALUJ_BAZA == true).ForEach(p =>
            {

                string sciezka_plik_nowy = sciezki.Find(en =>
                {
                    // The installed path must end with "\<subfolder>\<name><ext>" in upper case.
                    // KATALOG_DOCELOWY "Lib", name "App" and ".dll" give "\LIB\APP.DLL", which
                    // matches "C:\Prog\LIB\APP.DLL". The match counts only when the first
                    // occurrence of that text is at the end of the path.
                    string warunek = "\\" + (String.IsNullOrEmpty(p.KATALOG_DOCELOWY) == false ? p.KATALOG_DOCELOWY.ToUpper() + "\\" : "") + p.NAZWA_DOCELOWA.ToUpper() + p.ROZSZERZENIE.ToUpper();
                    int idx = en.ToUpper().IndexOf(warunek);
                    if (idx > -1)
                    {
                        string sprawdzane = en.Substring(idx);
                        if (warunek.ToUpper() == sprawdzane.ToUpper())
                        {
                            return true;
                        }
                    }
                    return false;
                });
                // A missing path is an error unless SPR_WERSJE_PLIKOW is set, because with that
                // flag przetwarzaj_pliki may keep a newer file without listing its path.
                if (String.IsNullOrEmpty(sciezka_plik_nowy))
                {
                    if (zestaw.SPR_WERSJE_PLIKOW == false)
                    {
                        throw new Exception("Nie zainstalowano pliku " + (String.IsNullOrEmpty(p.KATALOG_DOCELOWY) == false ? p.KATALOG_DOCELOWY + "\\" : "") + p.NAZWA_DOCELOWA + p.ROZSZERZENIE);
                    }
                    return;
                }
                p.sprawdz(sciezka_plik_nowy);
            });
        }


        /// <summary>
        /// Deletes the "_cpy" backups left by przetwarzaj_pliki. When a deletion fails, this
        /// machine's install records of the set are deleted and committed, the originals are
        /// restored from the remaining backups, and an error asking for a retry is thrown.
        /// </summary>
        static void usun_skopiowane(List<string> sciezki, WAPRO_ZESTAWY zestaw, bool tylko_baza, bool _blady)
        {
            try
            {
                sciezki.ForEach(en =>
                {
                    if (File.Exists(en + "_cpy"))
                    {
                        File.Delete(en + "_cpy");
                    }
                });
            }
            catch (Exception error)
            {
                if (zestaw.WAPRO_UPDATE_INSTALACJEs.ToList().Find(en => en.INSTALACJA.ToUpper() == System.Environment.MachineName.ToUpper()) != null)
                {
                    zestaw.Session.Delete(zestaw.WAPRO_UPDATE_INSTALACJEs.ToList().FindAll(en => en.INSTALACJA.ToUpper() == System.Environment.MachineName.ToUpper()));
                    zestaw.Session.CommitTransaction();
                }
                odkrec(sciezki);
                throw new Exception("Weryfikacja poprawności plików zakończyła się błędem. Zostały przywrócone oryginalne pliki. Spróbuj zainstalować ponownie." + System.Environment.NewLine + error.Message);
            }
        }

        /// <summary>
        /// Closes every installed instance of the program that has an install location, through
        /// zamknijprogram_in. It returns true when all succeed and false on the first failure,
        /// which stops the remaining instances.
        /// </summary>
        private static bool zamknijprogram(WAPRO_PROGRAMY_ZAINSTALOWANE program)
        {
            try
            {
                WAPROProduct.Installed.ToList().FindAll(i => (int)i.Id == program.PRG_KOD.PRG_KOD && i.IsInstalled == true).ForEach(inst =>
                {
                    inst.Instances.ToList().FindAll(inf => string.IsNullOrEmpty(inf.InstallLocation) == false).ForEach(instancja =>
                    {
                        if (zamknijprogram_in(inst, instancja, program.PROCES) == false)
                        {
                            throw new Exception("Program nie został zamknięty");
                        }
                    });
                });
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Kills every process whose name equals PROCES, ignoring case, and stops running services
        /// linked to the program. For KSH these are WAPRO-named services whose image path contains
        /// the KSH install path; for MOBILE, MOBILE-named services whose path contains the MOBILE
        /// install path. Any WAPRO-named service whose path contains "WAPRO Czynnosci automatyczne"
        /// is stopped on every call. Each stopped service is noted in listazatrzymanych. The Auto
        /// product is left alone, and errors are logged and return false.
        /// </summary>
        private static bool zamknijprogram_in(PELSANIA.RALSAVEL.RD.Base.WAPROProductInstalled program, PELSANIA.RALSAVEL.RD.Base.InstanceOfInstalledProduct instacja, string proces)
        {
            try
            {
                if (program.Id == PELSANIA.RALSAVEL.ProductCodeId.Auto)
                {
                    return true;
                }
                Process[] process = Process.GetProcesses(".");
                // ProcessName carries no ".exe", so PROCES only matches when it holds the bare
                // process name.
                process.ToList().FindAll(en => en.ProcessName.ToUpper() == proces.ToUpper()).ForEach(en =>
                {
                    en.Kill();
                });
                if (program.Id == PELSANIA.RALSAVEL.ProductCodeId.KSH)
                {
                    List<ServiceController> ws = ServiceController.GetServices().ToList().FindAll(en => en.ServiceName.ToUpper().Contains("WAPRO"));
                    string servpath = WAPROProduct.GetPath(PELSANIA.RALSAVEL.ProductCodeId.KSH).FirstOrDefault();
                    if (string.IsNullOrEmpty(servpath) == false)
                    {
                        ws.FindAll(s => GetPathOfService(s.ServiceName).Contains(servpath)).ForEach(s =>
                        {
                            // The path is recorded before Stop, so the service is restarted later
                            // even if waiting for Stopped times out after 30 seconds. A 2-second
                            // pause follows each stop.
                            if (s.Status == ServiceControllerStatus.Running)
                            {

                                listazatrzymanych.Add(WAPROProduct.GetPath(PELSANIA.RALSAVEL.ProductCodeId.KSH).FirstOrDefault());
                                s.Stop();
                                s.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                                System.Threading.Thread.Sleep(2000);
                            }
                        });
                    }
                }

                if (program.Id == PELSANIA.RALSAVEL.ProductCodeId.MOBILE)
                {
                    List<ServiceController> wsm = ServiceController.GetServices().ToList().FindAll(en => en.ServiceName.ToUpper().Contains("MOBILE"));
                    string servpath = WAPROProduct.GetPath(PELSANIA.RALSAVEL.ProductCodeId.MOBILE).FirstOrDefault();
                    if (string.IsNullOrEmpty(servpath) == false)
                    {
                        wsm.FindAll(s => GetPathOfService(s.ServiceName).Contains(servpath)).ForEach(s =>
                        {
                            if (s.Status == ServiceControllerStatus.Running)
                            {
                                listazatrzymanych.Add(WAPROProduct.GetPath(PELSANIA.RALSAVEL.ProductCodeId.MOBILE).FirstOrDefault());
                                s.Stop();
                                s.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                                System.Threading.Thread.Sleep(2000);
                            }
                        });
                    }
                }
                List<ServiceController> serv = ServiceController.GetServices().ToList().FindAll(en => en.ServiceName.ToUpper().Contains("WAPRO"));
                //sprawdzamy pod względem lokalizacji plików ponieważ nazwę ma taką samą jak aplikacja dostępowa
                String nazwa = "WAPRO Czynnosci automatyczne";
                serv.FindAll(s => GetPathOfService(s.ServiceName).Contains(nazwa)).ForEach(s =>
                {
                    if (s.Status == ServiceControllerStatus.Running)
                    {
                        listazatrzymanych.Add("WAPRO Czynnosci automatyczne");
                        s.Stop();
                        s.WaitForStatus(ServiceControllerStatus.Stopped, new TimeSpan(0, 0, 30));
                        System.Threading.Thread.Sleep(2000);
                    }
                });



                System.Threading.Thread.Sleep(500);
                return true;
            }
            catch (Exception error)
            {
                LogZdarzen.dodaj_log(error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                return false;
            }
        }

        /// <summary>
        /// Starts again every stopped WAPRO-named service whose image path contains one of the
        /// recorded entries, waiting up to 5 seconds for each. Any error, including that timeout,
        /// is logged and ends the loop with false.
        /// </summary>
        private static bool uruchomPonownieZatrzymane()
        {
            List<ServiceController> serv;
            try
            {
                serv = ServiceController.GetServices().ToList().FindAll(en => en.ServiceName.ToUpper().Contains("WAPRO"));
                if (listazatrzymanych == null || serv == null)
                {
                    return true;
                }
                listazatrzymanych.ForEach(en =>
                {
                    serv.FindAll(s => GetPathOfService(s.ServiceName).Contains(en)).ForEach(s =>
                    {
                        if (s.Status == ServiceControllerStatus.Stopped)
                        {
                            s.Start();
                            s.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0,0,5));
                        }
                    });
                });
            }
            catch (Exception error)
            {
                LogZdarzen.dodaj_log("Wystąpił błąd podczas uruchamiania procesów. " + error.Message, true, Konfiguracja.rekord.TRYB_PRACY == tryby_pracy.ukryty);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Looks the service up in WMI's Win32_Service and returns the PathName of the first match,
        /// or null when there is no match or the query fails.
        /// </summary>
        private static String GetPathOfService(string serviceName)
        {
            try
            {
                ManagementObjectSearcher wmiService;
                // Backslashes and single quotes are escaped for the WQL string literal, so "a'b"
                // becomes "a\'b".
                string nazwaUslugi = serviceName.Replace("\\", "\\\\").Replace("'", "\\'");
                wmiService = new ManagementObjectSearcher("SELECT * FROM Win32_Service WHERE Name = '" + nazwaUslugi + "'");
                ManagementObjectCollection collection = wmiService.Get();

                foreach (var service in collection)
                    return service.GetPropertyValue("PathName").ToString();

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Deletes redirected copies of a file from the VirtualStore folder of the current user and
        /// of every folder under C:\Users. The path is cut to begin at its first "PROGRAM",
        /// ignoring case, so "C:\Program Files\App\a.dll" becomes "Program Files\App\a.dll" below
        /// each VirtualStore; a path without "PROGRAM" is used whole. Errors are rethrown with a
        /// prefix.
        /// </summary>
        private static void usunWirtualStore(string _sciezka)
        {
            try
            {
                int idx = _sciezka.ToUpper().IndexOf("PROGRAM");
                if (idx > -1)
                {
                    _sciezka = _sciezka.Substring(idx);
                }
                string sciezka = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "VirtualStore");
                sciezka = Path.Combine(sciezka, _sciezka);
                if (File.Exists(sciezka))
                {
                    File.Delete(sciezka);
                }
                Directory.GetDirectories(@"C:\Users\").ToList().ForEach(en =>
                {
                    // Path.Combine returns en unchanged here, because GetDirectories already
                    // returns full paths.
                    string sciezkaIF = Path.Combine(@"C:\Users", en);
                    sciezkaIF = Path.Combine(sciezkaIF, "AppData\\Local\\VirtualStore");
                    sciezkaIF = Path.Combine(sciezkaIF, _sciezka);
                    if (File.Exists(sciezkaIF))
                    {
                        File.Delete(sciezkaIF);
                    }
                });
            }
            catch (Exception error)
            {
                throw new Exception("Wystąpił błąd podczas kasowania katalogu VirtualStore. " + error.Message);
            }
        }
    }
}
