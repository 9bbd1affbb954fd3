/*
 * Keeps the database's record of WAPRO programs on the current machine in step with what is on
 * disk, decides which update sets count as installed or ready here, and checks program folders and
 * SQL databases against the sets they should contain. The service cycle obsluga_uslugi runs under
 * a lock: the installed-program scan (synchronizuj), update-set reconciliation
 * (uaktualnij_programy), downloads, and then a second reconciliation. All database work goes
 * through the shared session Polaczenie.uwork, and machines are matched by the upper-cased
 * Environment.MachineName. The two sync routines share a retry counter and retry themselves after
 * a rollback. Other methods fill the WO summary tables or verify databases and program files.
 */
using PELSANIA.RALSAVEL;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using WaproUpdateData;
using WaproUpdateData.WAPRO_UPDATE;
using WaproUpdateKomunikacja;

namespace WaproUpdateMain
{
    /// <summary>
    /// Static only, so its members read and change process-wide state: the shared session, the
    /// configuration record, the lock and the retry counter. Calls from different threads see the
    /// same objects.
    /// </summary>
    public static class SynchronizacjaProgramow
    {

        /// <summary>
        /// Guards obsluga_uslugi, which takes it with Monitor.TryEnter. A second caller that
        /// arrives while a cycle is running returns at once instead of waiting. The field is
        /// public, so other code can take the same lock to keep a service cycle out.
        /// </summary>
        public static readonly object m_oPadlock = new object();
        /// <summary>
        /// Attempt counter shared by synchronizuj_wewn and uaktualnij_programy_wewn. Each public
        /// entry resets it to 0 and each attempt adds 1. After a failure the routine retries while
        /// the counter is at most 5, so it gets at most six attempts and the sixth failure is
        /// logged. Because the field is shared, overlapping runs of the two routines change each
        /// other's count.
        /// </summary>
        static int licznik = 0;


        /// <summary>
        /// Entry point for the installed-program scan; it resets the retry counter so this run gets
        /// its full six attempts. _przeladujbazy forces a database-list reload and licence checks
        /// on every row; _trybWO is passed on to the database reload and the licence checks.
        /// </summary>
        public static void synchronizuj(bool _przeladujbazy, bool _trybWO)
        {
            licznik = 0;
            synchronizuj_wewn(_przeladujbazy, _trybWO);
        }

        /// <summary>
        /// One attempt at the scan, run inside a transaction on Polaczenie.uwork. On any exception
        /// the transaction is rolled back; while the counter is at most 5, the method sleeps 2
        /// seconds and calls itself. Trace: failures on attempts 1 to 5 each wait and retry, and a
        /// sixth failure (licznik 6) is logged instead, so at most 10 seconds are spent waiting.
        /// </summary>
        static void synchronizuj_wewn(bool _przeladujbazy, bool _trybWO)
        {
            try
            {
                // Cleared at the start of every attempt, retries included.
                ListaLicencji.Licencje.Clear();
                licznik++;
                // Reloads the configuration record; the mode test and the installation-date fields
                // used below read and write it.
                Konfiguracja.pobierz(false);

                // The database list is reloaded after a new login, on request, or when it is
                // empty. The flag passed is true only in WO-style calls that are not forced
                // reloads and only when databases are already listed.
                if (Polaczenie.nowe_logowanie || _przeladujbazy || ListaBazWapro.bazy.Count == 0)
                {
                    ListaBazWapro.przeladuj(_trybWO && !_przeladujbazy && ListaBazWapro.bazy.Count > 0);
                }

                // Opens the transaction that the commit near the end, or the rollback in the
                // catch, closes.
                Polaczenie.uwork.BeginTransaction();
                XPCollection<WAPRO_PROGRAMY> programy = new XPCollection<WAPRO_PROGRAMY>(Polaczenie.uwork);
                // Reload followed by Load makes the collection fetch its rows now, discarding any
                // earlier load of this collection.
                programy.Reload();
                programy.Load();
                // With no program definitions nothing can be matched, so the attempt stops here.
                if (programy.Count == 0)
                    return;

                XPCollection<WAPRO_STANOWISKA> stanowiska = new XPCollection<WAPRO_STANOWISKA>(Polaczenie.uwork);
                stanowiska.Reload();
                stanowiska.Load();
                // Workstation rows are matched to this machine ignoring case; a new row stores the
                // name upper-cased.
                WAPRO_STANOWISKA stanowisko = stanowiska.ToList().Find(en => en.STANOWISKO.ToUpper() == Environment.MachineName.ToUpper());
                if (stanowisko == null)
                {
                    // First run on this machine: a workstation row is created with its Windows
                    // version and committed at once.
                    stanowisko = new WAPRO_STANOWISKA(Polaczenie.uwork);
                    stanowisko.STANOWISKO = Environment.MachineName.ToUpper();
                    stanowisko.WERSJA_SYSTEMU = Polaczenie.GetWindowsVersionLog();
                    stanowisko.Save();
                    stanowisko.Session.CommitTransaction();
                }
                else
                {
                    // An existing workstation row is written only when its recorded Windows
                    // version differs from the current one.
                    if (stanowisko.WERSJA_SYSTEMU != Polaczenie.GetWindowsVersionLog())
                    {
                        stanowisko.WERSJA_SYSTEMU = Polaczenie.GetWindowsVersionLog();
                        stanowisko.Save();
                        stanowisko.Session.CommitTransaction();
                    }
                }

                XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> programy_zainstalowane = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                // Only this machine's installation rows take part in the scan; both sides of the
                // comparison are upper-cased.
                programy_zainstalowane.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ?", Environment.MachineName.ToUpper());
                programy_zainstalowane.Reload();
                programy_zainstalowane.Load();

                // Mode 0 scans installed products and fully reconciles this machine's rows; any
                // other mode takes the branch further below.
                if (Konfiguracja.rekord.TRYB_PRACY == 0)
                {
                    // Mark phase: every row of this machine is flagged for removal. The loop
                    // clears the flag on each row whose product is still found, and the sweep
                    // after the loop deactivates the rest.
                    programy_zainstalowane.ToList().ForEach(en => en.USUN = true);

                    // Refreshes the library's list of installed products before it is read.
                    WAPROProduct.RescanInstalled();

                    WAPROProduct.Installed.ToList().ForEach(prd =>
                    {
                        // Only instances that have both an install location and a display version
                        // are used; others cannot be tied to a folder or compared by version.
                        foreach (PELSANIA.RALSAVEL.RD.Base.InstanceOfInstalledProduct inst in prd.Instances.ToList().FindAll(en => !string.IsNullOrEmpty(en.InstallLocation) && !string.IsNullOrEmpty(en.DisplayVersion)))
                        {

                            // For product Id 11, only instances whose display name contains "SQL"
                            // in any case are kept.
                            if ((int)prd.Id == 11 && !inst.DisplayName.ToUpper().Contains("SQL"))
                            {
                                continue;
                            }

                            bool nowyrekord = false;
                            // After a new login or a forced reload, licences are rechecked for
                            // every row; otherwise only rows created in this pass are checked.
                            bool sprawdzlicencje = Polaczenie.nowe_logowanie || _przeladujbazy;
                            // The existing row for this product is found by program code among
                            // this machine's loaded rows.
                            WAPRO_PROGRAMY_ZAINSTALOWANE inst1 = programy_zainstalowane.ToList().Find(en => en.PRG_KOD.PRG_KOD == (int)prd.Id);
                            if (inst1 == null)
                            {
                                // Products without a program definition are skipped, so no row is
                                // created for them.
                                if (programy.ToList().Find(en => en.PRG_KOD == (int)prd.Id) == null)
                                    continue;
                                // A new row for this machine and program forces a licence check
                                // and clears both installation dates. If the minimum dates are
                                // still in the record when obsluga_uslugi tests them, they select
                                // the web-service download.
                                inst1 = new WAPRO_PROGRAMY_ZAINSTALOWANE(Polaczenie.uwork);
                                inst1.INSTALACJA = Environment.MachineName.ToUpper();
                                inst1.PRG_KOD = programy.ToList().Find(en => en.PRG_KOD == (int)prd.Id);
                                sprawdzlicencje = true;
                                Konfiguracja.rekord.DATA_INSTALACJI_NEXT = DateTime.MinValue;
                                Konfiguracja.rekord.DATA_INSTALACJI_PREV = DateTime.MinValue;
                                nowyrekord = true;
                            }

                            // Version rule: for any program other than code 12, or when no version
                            // is stored yet, the stored version is replaced by the disk version.
                            // For code 12 with a stored version, the value only ever moves up.
                            if (string.IsNullOrEmpty(inst1.WERSJA) || (int)prd.Id != 12)
                            {
                                if (!string.IsNullOrEmpty(inst1.WERSJA))
                                {
                                    // Versions are compared as integers after the dots are
                                    // removed, so "8.90.1" becomes 8901. A version with any other
                                    // non-digit makes int.Parse throw, which fails the attempt and
                                    // leads to a retry.
                                    if (int.Parse(inst.DisplayVersion.Replace(".", string.Empty)) != int.Parse(inst1.WERSJA.Replace(".", string.Empty)))
                                    {
                                        // A changed version clears the installation dates and
                                        // re-enables the version notice, just as a new row does.
                                        Konfiguracja.rekord.DATA_INSTALACJI_NEXT = DateTime.MinValue;
                                        Konfiguracja.rekord.DATA_INSTALACJI_PREV = DateTime.MinValue;
                                        inst1.NIE_POKAZUJ_INFO_WERSJA = false;
                                        // The row counts as changed only if the texts also differ
                                        // after trimming and upper-casing.
                                        if (inst1.WERSJA.Trim().ToUpper() != inst.DisplayVersion.Trim().ToUpper())
                                        {
                                            nowyrekord = true;
                                        }
                                    }
                                }
                                else
                                {
                                    // No version stored yet: the row counts as changed and the
                                    // version notice is re-enabled.
                                    inst1.NIE_POKAZUJ_INFO_WERSJA = false;
                                    nowyrekord = true;
                                }
                                inst1.WERSJA = inst.DisplayVersion;

                            }
                            else
                            {
                                // Code 12 keeps the higher of the two values. A stored "2.5" (25)
                                // against a disk "2.6" (26) gives 2.6, while a disk "2.4" (24)
                                // leaves the stored value unchanged.
                                if (int.Parse(inst.DisplayVersion.Replace(".", string.Empty)) > int.Parse(inst1.WERSJA.Replace(".", string.Empty)))
                                {
                                    inst1.WERSJA = inst.DisplayVersion;
                                    inst1.NIE_POKAZUJ_INFO_WERSJA = false;
                                    Konfiguracja.rekord.DATA_INSTALACJI_NEXT = DateTime.MinValue;
                                    Konfiguracja.rekord.DATA_INSTALACJI_PREV = DateTime.MinValue;
                                    nowyrekord = true;
                                }
                            }

                            if (inst1.PRG_KOD.PRG_KOD == 12) // update.exe
                            {
                                // The disk value chosen above is overridden by Polaczenie.wersja,
                                // and a difference from it marks the row as changed.
                                if (inst1.WERSJA != Polaczenie.wersja)
                                {
                                    nowyrekord = true;
                                }
                                inst1.WERSJA = Polaczenie.wersja;
                                inst1.NIE_POKAZUJ_INFO_WERSJA = false;
                            }

                            // Clears the removal mark set before the loop, so this row survives
                            // the sweep.
                            inst1.USUN = false;




                            // The result of ListaBazWapro.licencja_aktywna becomes AKTYWNY, and a
                            // change in it marks the row for saving.
                            if (sprawdzlicencje)
                            {
                                bool akt = inst1.AKTYWNY;
                                inst1.AKTYWNY = ListaBazWapro.licencja_aktywna(prd, inst1, _trybWO);
                                if (inst1.AKTYWNY != akt)
                                {
                                    nowyrekord = true;
                                }
                            }

                            // A row keeps its installation GUID once assigned; a new one is
                            // generated only while the value is still empty.
                            if (inst1.GUID_INSTALACJI == Guid.Empty)
                            {
                                inst1.GUID_INSTALACJI = Guid.NewGuid();
                            }

                            // Runs a WMI query for every processed instance; an empty string is
                            // stored when the query fails.
                            inst1.SYSTEM_OP = GetOSVersionAndCaption();

                            // PROCES holds the name of the product Id, except that code 11 gets a
                            // fixed name.
                            inst1.PROCES = prd.Id.ToString();
                            if (inst1.PRG_KOD.PRG_KOD == 11)
                            {
                                inst1.PROCES = "FakturkaS";
                            }

                            inst1.KATALOG = inst.InstallLocation;

                            // Save is called only when something counted as a change. The folder,
                            // OS text and process name are still set on the object in memory
                            // either way.
                            if (nowyrekord)
                            {
                                inst1.Save();
                            }
                        }
                    });

                    // Sweep phase: rows of this machine that are still flagged were not seen on
                    // disk. They are deactivated and their flag is reset, but they are not
                    // deleted.
                    programy_zainstalowane.ToList().FindAll(en => en.USUN).ForEach(en =>
                    {
                        en.AKTYWNY = false;
                        en.USUN = false;

                    });
                }
                else
                {
                    // Modes other than 0: only the machine named as application server scans its
                    // disk, and other machines only refresh rows they already have. An empty
                    // setting becomes "" so the comparison below does not fail on null.
                    string serwer_aplikacji = Konfiguracja.rekord.WO_SERWER_APLIKACJI;
                    if (string.IsNullOrEmpty(serwer_aplikacji))
                        serwer_aplikacji = "";


                    // Case-insensitive match between this machine and the configured application
                    // server name.
                    if (Environment.MachineName.ToUpper() == serwer_aplikacji.ToUpper())
                    {
                        WAPROProduct.RescanInstalled();
                        WAPROProduct.Installed.ToList().ForEach(prd =>
                        {
                            foreach (PELSANIA.RALSAVEL.RD.Base.InstanceOfInstalledProduct inst
                            in prd.Instances.ToList().FindAll(en => !string.IsNullOrEmpty(en.InstallLocation) && !string.IsNullOrEmpty(en.DisplayVersion)))
                            {
                                WAPRO_PROGRAMY progr = programy.ToList().Find(en => en.PRG_KOD == (int)prd.Id);
                                // On the application server, codes 12, 11, 13 and 8 and products
                                // without a program definition are left out.
                                if (progr != null && progr.PRG_KOD != 12 && progr.PRG_KOD != 11 && progr.PRG_KOD != 13 && progr.PRG_KOD != 8)
                                {
                                    WAPRO_PROGRAMY_ZAINSTALOWANE inst1 = programy_zainstalowane.ToList().Find(en => en.PRG_KOD.PRG_KOD == (int)prd.Id);
                                    // A new row starts active, without any licence check. Every
                                    // matched row is saved here whether or not anything changed.
                                    if (inst1 == null)
                                    {
                                        inst1 = new WAPRO_PROGRAMY_ZAINSTALOWANE(Polaczenie.uwork);
                                        inst1.INSTALACJA = Environment.MachineName.ToUpper();
                                        inst1.PRG_KOD = progr;
                                        inst1.AKTYWNY = true;
                                    }
                                    inst1.WERSJA = inst.DisplayVersion;

                                    inst1.PROCES = prd.Id.ToString();

                                    inst1.KATALOG = inst.InstallLocation;
                                    inst1.NIE_POKAZUJ_INFO_WERSJA = false;
                                    inst1.USUN = false;

                                    if (inst1.GUID_INSTALACJI == Guid.Empty)
                                    {
                                        inst1.GUID_INSTALACJI = Guid.NewGuid();
                                    }

                                    inst1.SYSTEM_OP = GetOSVersionAndCaption();

                                    inst1.Save();
                                }
                            }
                        });
                    }
                    else
                    {
                        // Other machines in these modes do no disk scan. For each program except
                        // codes 12, 11, 13 and 8, an existing row of this machine only gets its
                        // flags, GUID and OS text refreshed.
                        programy.ToList().ForEach(en =>
                        {
                            if (en.PRG_KOD == 12 || en.PRG_KOD == 11 || en.PRG_KOD == 13 || en.PRG_KOD == 8)
                                return;
                            // Reference comparison: a row matches only when its PRG_KOD is the
                            // same in-memory object as the program in this list.
                            WAPRO_PROGRAMY_ZAINSTALOWANE inst1 = programy_zainstalowane.ToList().Find(zp => (object)zp.PRG_KOD == (object)en);

                            // Programs with no row for this machine are skipped; none is created
                            // here.
                            if (inst1 == null)
                                return;

                            inst1.NIE_POKAZUJ_INFO_WERSJA = false;
                            inst1.USUN = false;
                            if (inst1.GUID_INSTALACJI == Guid.Empty)
                            {
                                inst1.GUID_INSTALACJI = Guid.NewGuid();
                            }

                            inst1.SYSTEM_OP = GetOSVersionAndCaption();

                            inst1.Save();
                        });

                    }
                }


                // Commits the whole scan. The new-login flag is cleared only after this succeeds,
                // so a failed run keeps rechecking all licences on its retries.
                programy_zainstalowane.Session.CommitTransaction();
                Polaczenie.nowe_logowanie = false;
            }
            catch (Exception ee)
            {
                // Undoes the failed attempt's pending changes before the retry or the log entry.
                Polaczenie.uwork.RollbackTransaction();
                if (licznik > 5)
                    LogZdarzen.dodaj_log("Błąd podczas synchronizacji informacji o zainstalowanych programach " + ee.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                else
                {
                    // Fixed 2-second pause before each retry; the recursive call keeps the same
                    // arguments.
                    System.Threading.Thread.Sleep(2000);
                    synchronizuj_wewn(_przeladujbazy, _trybWO);
                }

            }
        }
        /// <summary>
        /// Returns the operating system caption and version from the WMI class
        /// Win32_OperatingSystem, joined by one space. If several objects are returned, the last
        /// one wins. Any exception while enumerating leaves the result empty.
        /// </summary>
        static string GetOSVersionAndCaption()
        {
            string result = "";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption, Version FROM Win32_OperatingSystem");

            try
            {
                foreach (ManagementObject os in searcher.Get())
                {
                    string versionString = os["Version"].ToString();
                    result = os["Caption"].ToString() + " " + versionString;
                }
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// One service cycle. It returns at once if another cycle holds the lock or if the
        /// connection cannot be initialised or opened. Otherwise it runs telemetry, the
        /// installed-program scan, update reconciliation and the configuration download. Unless
        /// updates are manual or disabled, it then downloads updates and reconciles again, so sets
        /// fetched in this cycle are handled in the same cycle.
        /// </summary>
        public static void obsluga_uslugi()
        {
            if (!System.Threading.Monitor.TryEnter(m_oPadlock))
            {
                return;
            }
            try
            {
                if (!WaproUpdateData.Polaczenie.inicjuj_polaczenie(false))
                    return;

                if (!WaproUpdateData.Polaczenie.polacz(true))
                {
                    return;
                }

                try
                {
                    // Empties the session's identity map, so objects are read afresh instead of
                    // being reused from the previous cycle.
                    Polaczenie.uwork.DropIdentityMap();
                    // Turns off DevExpress threading-problem detection before the data work on
                    // this thread.
                    DevExpress.Data.CurrencyDataController.DisableThreadingProblemsDetection = true;
                    // Forces a garbage collection and waits for pending finalizers before the
                    // cycle starts.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                    Konfiguracja.pobierz(false);
                    // Without a configuration record nothing can run, so this is logged and the
                    // cycle ends.
                    if (Konfiguracja.rekord == null)
                    {
                        LogZdarzen.dodaj_log("Usługa WAPRO Update - brak konfiguracji", true, false);
                        return;
                    }

                    string serwer_aplikacji = Konfiguracja.rekord.WO_SERWER_APLIKACJI;
                    string host_do_aktualizacji = Konfiguracja.rekord.WO_HOST_DO_AKTUALIZACJI;
                    if (string.IsNullOrEmpty(serwer_aplikacji))
                        serwer_aplikacji = "";
                    if (string.IsNullOrEmpty(host_do_aktualizacji))
                        host_do_aktualizacji = "";

                    // WO mode ends the cycle here, before telemetry, the downloads and both sync
                    // routines.
                    if (Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO)
                    {
                        return;

                    }
                    // Telemetry errors are logged and do not stop the cycle.
                    try
                    {
                        Telemetria.Synchronizacja.synchronizuj(false, Konfiguracja.rekord);
                    }
                    catch (Exception _ex)
                    {
                        LogZdarzen.dodaj_log("Usługa WAPRO Update (telemetria) - " + _ex.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                    }
                    // The scan runs first, so the rows it adds or deactivates are the ones that
                    // uaktualnij_programy, which loads only active rows of this machine, works on.
                    synchronizuj(false, false);
                    uaktualnij_programy(true);
                    // Runs before the frequency check below reads Konfiguracja.rekord.
                    PobieranieDanych.pobierz_konfiguracje_ws(false);


                    // Automatic download runs for any frequency type other than "RECZNIE" and
                    // "NIGDY".
                    if (Konfiguracja.rekord.CZESTOTLIWOSC_TYP != "RECZNIE" && Konfiguracja.rekord.CZESTOTLIWOSC_TYP != "NIGDY")
                    {
                        // The web-service check runs when the next-installation date has passed or
                        // the previous one is more than 14 days old; otherwise only the FTP
                        // download runs. Example: a previous date 20 days ago plus 14 days is 6
                        // days ago, which is before now. Dates reset to the minimum value by the
                        // scan always pass both tests.
                        if (Konfiguracja.rekord.DATA_INSTALACJI_NEXT < DateTime.Now || Konfiguracja.rekord.DATA_INSTALACJI_PREV.AddDays(14) < DateTime.Now)
                        {
                            PobieranieDanych.pobierz_aktualizacje_ws();
                            PobieranieDanych.pobierz_aktualizacje_ftp();
                        }
                        else
                        {
                            PobieranieDanych.pobierz_aktualizacje_ftp();
                        }
                        // Second reconciliation, so sets fetched in this cycle get readiness rows
                        // right away.
                        uaktualnij_programy(true);
                    }

                    return;
                }
                catch (Exception e)
                {
                    LogZdarzen.dodaj_log("Usługa WAPRO Update - " + e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                }
            }
            finally
            {
                // Released here on every path taken after the lock was acquired, including the
                // early returns inside the try.
                System.Threading.Monitor.Exit(m_oPadlock);
            }

        }

        /// <summary>
        /// Marks for installation the active programs of this machine (except code 12) that have a
        /// ready, not-installed set made only of .SQL files. It commits, then starts a base
        /// installation on a background task without waiting for it.
        /// </summary>
        public static void WO_zainstalujAktualizacjeSQL()
        {
            XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> inst = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
            inst.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? and AKTYWNY = 1 and PRG_KOD <> 12", Environment.MachineName.ToUpper());
            inst.Reload();
            inst.Load();
            List<WAPRO_PROGRAMY_ZAINSTALOWANE> i = inst.ToList();
            // Every loaded program is reset to Nie before the selection below.
            i.ForEach(en => { en.INSTALUJ = WAPRO_PROGRAMY_ZAINSTALOWANE.akcja_instalacji.Nie; });
            i.FindAll(en => en.czy_sa_aktualizacje(false) && en.AKTYWNY).ForEach(en =>
            {
                // A set qualifies when it is ready, not installed, and has no file with another
                // extension, compared upper-cased. A set with no files also qualifies, because no
                // non-SQL file is found.
                if (en.zwroc_zestawy(false).Find(z => (z.czy_gotowy && !z.zainstalowany && z.pliki_v.ToList().Find(p => p.ROZSZERZENIE.ToUpper() != ".SQL") == null)) != null)
                {
                    en.INSTALUJ = WAPRO_PROGRAMY_ZAINSTALOWANE.akcja_instalacji.Tak;
                }
                // Only programs that have updates are saved here.
                en.Save();
            });
            inst.Session.CommitTransaction();
            // The installation starts after the commit and the method returns without waiting;
            // exceptions inside the task are not observed here.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                Instalacja.uruchom(Instalacja.typy_instalacji.bazowa, true, "");
            });

        }


        /// <summary>
        /// Deletes every row of both WO summary tables, shared rows first, and commits.
        /// WO_uzupelnijSprawdzanieInfo calls it before refilling them.
        /// </summary>
        public static void WO_wyczyscSprawdzanieInfo()
        {
            XPCollection<WO_SPRAWDZANIE_AKTUALIZACJI> sprawdzanie = new XPCollection<WO_SPRAWDZANIE_AKTUALIZACJI>(Polaczenie.uwork);
            sprawdzanie.Reload();
            sprawdzanie.Load();
            XPCollection<WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE> spWspolne = new XPCollection<WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE>(Polaczenie.uwork);
            spWspolne.Reload();
            spWspolne.Load();
            Polaczenie.uwork.Delete(spWspolne);
            Polaczenie.uwork.Delete(sprawdzanie);
            Polaczenie.uwork.CommitTransaction();
        }
        /// <summary>
        /// Rebuilds the WO summary. Each active program of this machine gets one row counting its
        /// pending sets by content, plus rows for the shared modules those sets touch. Shared
        /// module rows are deduplicated by name.
        /// </summary>
        public static void WO_uzupelnijSprawdzanieInfo()
        {
            WO_wyczyscSprawdzanieInfo();

            XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> inst = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
            inst.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? AND AKTYWNY = 1", Environment.MachineName.ToUpper());
            inst.Reload();
            inst.Load();

            XPCollection<WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE> wspolne = new XPCollection<WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE>(Polaczenie.uwork);
            wspolne.Reload();
            wspolne.Load();

            inst.ToList().ForEach(p =>
            {
                // Commits and reloads the shared list before each program, so shared rows saved
                // for the previous program are found by name.
                Polaczenie.uwork.CommitTransaction();
                wspolne.Reload();
                wspolne.Load();
                // The sets counted below are pending ones: not installed, with at least one file,
                // and ready.
                List<WAPRO_ZESTAWY> zestawy = p.zwroc_zestawy(true);
                WO_SPRAWDZANIE_AKTUALIZACJI sp = new WO_SPRAWDZANIE_AKTUALIZACJI(Polaczenie.uwork);
                sp.DATA_SPRAWDZENIA = DateTime.Now;
                sp.PRG_KOD = (int)p.PRG_KOD.PRG_KOD;
                // The three counts split pending sets by file type: only .SQL files, no .SQL file,
                // or both. A set with a.sql and b.dll counts only as COMBO; one with only a.dll
                // counts as PLIKOWYCH.
                sp.ILOSC_SQL = zestawy.FindAll(z => !z.zainstalowany && z.pliki_v.Count > 0 && z.czy_gotowy && z.pliki_v.ToList().Find(pl => pl.ROZSZERZENIE.ToUpper() != ".SQL") == null).Count;
                sp.ILOSC_PLIKOWYCH = zestawy.FindAll(z => !z.zainstalowany && z.pliki_v.Count > 0 && z.czy_gotowy && z.pliki_v.ToList().Find(pl => pl.ROZSZERZENIE.ToUpper() == ".SQL") == null).Count;
                sp.ILOSC_COMBO = zestawy.FindAll(z => !z.zainstalowany && z.pliki_v.Count > 0 && z.czy_gotowy && z.pliki_v.ToList().Find(pl => pl.ROZSZERZENIE.ToUpper() == ".SQL") != null && z.pliki_v.ToList().Find(pl => pl.ROZSZERZENIE.ToUpper() != ".SQL") != null).Count;
                sp.Save();

                // Codes 10 and 14 add a fixed group of shared rows under a fixed module name when
                // they have file-only sets pending and that name is not yet present. Other
                // programs derive shared rows from the target folders of their shared files.
                if (sp.PRG_KOD == 10)
                {
                    if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "WAPRO JPK") == null && sp.ILOSC_PLIKOWYCH > 0)
                    {
                        new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "WAPRO JPK" }.Save();
                        new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "WAPRO JPK" }.Save();
                        new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = "WAPRO JPK" }.Save();
                        new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 10, NAZWA_MODULU = "WAPRO JPK" }.Save();
                    }
                }
                else if (sp.PRG_KOD == 14)
                {
                    if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "WAPRO PPK") == null && sp.ILOSC_PLIKOWYCH > 0)
                    {
                        new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "WAPRO PPK" }.Save();
                        new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 14, NAZWA_MODULU = "WAPRO PPK" }.Save();
                    }
                }
                else
                {
                    // Only pending sets with at least one file flagged STRUKT_WPSOLNA are walked,
                    // and within them only the flagged files.
                    zestawy.FindAll(z => !z.zainstalowany && z.pliki_v.Count > 0 && z.czy_gotowy && z.pliki_v.ToList().Find(pl => pl.STRUKT_WPSOLNA) != null)
                    .ForEach(z =>
                    {
                        z.pliki_v.ToList().FindAll(pl => pl.STRUKT_WPSOLNA).ForEach(pl =>
                        {
                            // Commit and reload before each file, so a module name saved for the
                            // previous file is seen by the name test.
                            Polaczenie.uwork.CommitTransaction();
                            wspolne.Reload();
                            wspolne.Load();
                            // Files whose target folder contains "wapro jpk" or "wapro ppk" in any
                            // case add nothing here; those names belong to the code 10 and 14
                            // branches.
                            if (pl.KATALOG_DOCELOWY.ToLower().Contains("wapro jpk") || pl.KATALOG_DOCELOWY.ToLower().Contains("wapro ppk"))
                                return;

                            // Folder names are tested as lower-case substrings in this order, so a
                            // folder matching several keywords uses the first. Each known keyword
                            // maps to a fixed module name with a fixed list of program codes.
                            if (pl.KATALOG_DOCELOWY.ToLower().Contains("e-dokumenty"))
                            {
                                if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "E-DOKUMENTY") == null)
                                {
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "E-DOKUMENTY" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "E-DOKUMENTY" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = "E-DOKUMENTY" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 4, NAZWA_MODULU = "E-DOKUMENTY" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "E-DOKUMENTY" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 10, NAZWA_MODULU = "E-DOKUMENTY" }.Save();
                                }
                            }
                            else if (pl.KATALOG_DOCELOWY.ToLower().Contains("e-formularze"))
                            {
                                if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "E-FORMULARZE") == null)
                                {
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "E-FORMULARZE" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "E-FORMULARZE" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "E-FORMULARZE" }.Save();
                                }
                            }
                            else if (pl.KATALOG_DOCELOWY.ToLower().Contains("e-poczta"))
                            {
                                if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "E-POCZTA") == null)
                                {
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "E-POCZTA" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "E-POCZTA" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = "E-POCZTA" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 4, NAZWA_MODULU = "E-POCZTA" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "E-POCZTA" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 10, NAZWA_MODULU = "E-POCZTA" }.Save();
                                }
                            }
                            else if (pl.KATALOG_DOCELOWY.ToLower().Contains("e-podpis"))
                            {
                                if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "E-PODPIS") == null)
                                {
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "E-PODPIS" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "E-PODPIS" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = "E-PODPIS" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "E-PODPIS" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 10, NAZWA_MODULU = "E-PODPIS" }.Save();
                                }
                            }
                            else if (pl.KATALOG_DOCELOWY.ToLower().Contains("czynnosci automatyczne"))
                            {
                                if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "CZYNNOSCI AUTOMATYCZNE") == null)
                                {
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "CZYNNOSCI AUTOMATYCZNE" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "CZYNNOSCI AUTOMATYCZNE" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = "CZYNNOSCI AUTOMATYCZNE" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 4, NAZWA_MODULU = "CZYNNOSCI AUTOMATYCZNE" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "CZYNNOSCI AUTOMATYCZNE" }.Save();
                                }
                            }
                            else if (pl.KATALOG_DOCELOWY.ToLower().Contains("wapro rodo"))
                            {
                                if (wspolne.ToList().Find(en => en.NAZWA_MODULU == "RODO") == null)
                                {
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = "RODO" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = "RODO" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = "RODO" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 4, NAZWA_MODULU = "RODO" }.Save();
                                    new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = "RODO" }.Save();
                                }
                            }

                            else if (wspolne.ToList().Find(en => en.NAZWA_MODULU == pl.KATALOG_DOCELOWY.ToUpper()) == null)
                            {
                                new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 1, NAZWA_MODULU = pl.KATALOG_DOCELOWY.ToUpper() }.Save();
                                new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 2, NAZWA_MODULU = pl.KATALOG_DOCELOWY.ToUpper() }.Save();
                                new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 3, NAZWA_MODULU = pl.KATALOG_DOCELOWY.ToUpper() }.Save();
                                new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 4, NAZWA_MODULU = pl.KATALOG_DOCELOWY.ToUpper() }.Save();
                                new WO_SPRAWDZANIE_AKTUALIZACJI_WSPOLNE(Polaczenie.uwork) { PRG_KOD = 5, NAZWA_MODULU = pl.KATALOG_DOCELOWY.ToUpper() }.Save();
                            }
                        });
                    });
                }
            });
            // Commits the rows saved after the last commit inside the loop.
            Polaczenie.uwork.CommitTransaction();

        }


        /// <summary>
        /// Entry point for update reconciliation; it resets the shared retry counter and runs the
        /// first attempt. _usluga is only passed along to retries.
        /// </summary>
        public static void uaktualnij_programy(bool _usluga)
        {
            licznik = 0;
            uaktualnij_programy_wewn(_usluga);

        }

        /// <summary>
        /// One attempt at reconciling update sets with this machine's active programs inside a
        /// transaction. It is retried like synchronizuj_wewn: rollback, a 2-second sleep, up to six
        /// attempts, then a log entry. The method is public, so a direct call does not reset the
        /// counter.
        /// </summary>
        public static void uaktualnij_programy_wewn(bool _usluga)
        {

            try
            {
                licznik++;
                Polaczenie.uwork.BeginTransaction();
                XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> zainstalowane = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                zainstalowane.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? AND AKTYWNY = 1", Environment.MachineName.ToUpper());
                zainstalowane.Reload();
                zainstalowane.Load();
                // Active rows of all machines decide which sets are still needed; only this
                // machine's rows are processed below.
                XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> zainstalowane_wszystkie = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                zainstalowane_wszystkie.CriteriaString = "AKTYWNY = 1";
                zainstalowane_wszystkie.Reload();
                zainstalowane_wszystkie.Load();
                XPCollection<WAPRO_ZESTAWY> zestawy_wszystkie = new XPCollection<WAPRO_ZESTAWY>(Polaczenie.uwork);
                zestawy_wszystkie.Reload();
                zestawy_wszystkie.Load();
                XPCollection<WAPRO_SLOWNIK_POWIADOMIEN> slownik = new XPCollection<WAPRO_SLOWNIK_POWIADOMIEN>(Polaczenie.uwork);
                slownik.Reload();
                slownik.Load();

                try
                {
                    // Sets whose program and version match no active row on any machine are
                    // deleted and committed at once. A new transaction then begins and the set
                    // list is reloaded without them. Example: a set for version 2.1 is deleted
                    // once no active row anywhere stores 2.1 for that program.
                    if (zestawy_wszystkie.ToList().Find(z => (zainstalowane_wszystkie.ToList().Find(p => p.PRG_KOD == z.PRG_KOD && p.WERSJA == z.WERSJA) == null)) != null)
                    {
                        Polaczenie.uwork.Delete(zestawy_wszystkie.ToList().FindAll(z => (zainstalowane_wszystkie.ToList().Find(p => p.PRG_KOD == z.PRG_KOD && p.WERSJA == z.WERSJA) == null)));
                        Polaczenie.uwork.CommitTransaction();
                        Polaczenie.uwork.BeginTransaction();
                        zestawy_wszystkie.Reload();
                        zestawy_wszystkie.Load();
                    }

                }
                catch (Exception _e)
                {
                    // A failure in this clean-up is logged, and the attempt continues with the
                    // sets already loaded, without a retry.
                    LogZdarzen.dodaj_log("Błąd podczas usuwania niepowiązanych zestawów - " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                }
                zainstalowane.ToList().ForEach(inst =>
                {

                    // The sets returned here are the ones both passes below work on.
                    List<WAPRO_ZESTAWY> zestawy = inst.zwroc_zestawy(true);

                    // Mode 0 only: the state read from the program folder by
                    // Instalacja.sprawdzstanprogramu, including its lista_poprawek list of set
                    // numbers, is compared with this machine's installation records. A null result
                    // skips the comparison.
                    if (Konfiguracja.rekord.TRYB_PRACY == 0)
                    {
                        Update_info ost_akt = Instalacja.sprawdzstanprogramu(inst.KATALOG);



                        zestawy.ForEach(z =>
                        {
                            if (ost_akt != null)
                            {
                                // A set with no installation record for this machine is recorded
                                // as installed only for code 12, and only when its number is in
                                // the folder's patch list.
                                if (z.WAPRO_UPDATE_INSTALACJEs.ToList().Find(i => i.INSTALACJA.ToUpper() == inst.INSTALACJA.ToUpper()) == null)
                                {
                                    // List<Guid>.Find returns Guid.Empty when nothing matches, so
                                    // "!= Guid.Empty" means the set number was found.
                                    if (inst.PRG_KOD.PRG_KOD == 12 && ost_akt.lista_poprawek.Find(l => l.CompareTo(z.ZESTAW_NR) == 0) != Guid.Empty && ost_akt.lista_poprawek.Count > 0)
                                    {
                                        Instalacja.dodajdozainstalowanych(z, "");
                                    }
                                }
                                else
                                {
                                    // A recorded set that is not SQL-only, is missing from the
                                    // folder's patch list (or the list is empty), and has no
                                    // linked set with installation records causes this machine's
                                    // installation records to be deleted from every non-SQL-only
                                    // set of the program.
                                    if (!z.TYLKOSQL)
                                    {
                                        if (ost_akt.lista_poprawek.Find(l => l.CompareTo(z.ZESTAW_NR) == 0) == Guid.Empty || ost_akt.lista_poprawek.Count == 0)
                                        {
                                            // Two sets are linked when one's ZESTAW_POWIAZANY
                                            // equals the other's ZESTAW_NR, in either direction,
                                            // their IDs differ, and at least one of the pair has
                                            // installation records on any machine.
                                            if (zestawy_wszystkie.ToList().Find(z2 => ((z2.ZESTAW_NR == z.ZESTAW_POWIAZANY
                                            || z.ZESTAW_NR == z2.ZESTAW_POWIAZANY) && z2.ID != z.ID && (z2.WAPRO_UPDATE_INSTALACJEs.Count > 0 || z.WAPRO_UPDATE_INSTALACJEs.Count > 0))) == null)
                                            {
                                                zestawy.FindAll(z1 => !z1.TYLKOSQL).ForEach(z2 =>
                                                {
                                                    if (z2.WAPRO_UPDATE_INSTALACJEs.ToList().Find(i => i.INSTALACJA.ToUpper() == inst.INSTALACJA.ToUpper()) != null)
                                                    {
                                                        z2.WAPRO_UPDATE_INSTALACJEs.ToList().Find(i => i.INSTALACJA.ToUpper() == inst.INSTALACJA.ToUpper()).Delete();
                                                    }
                                                });
                                            }
                                        }
                                    }
                                }
                            }
                        });

                        // Commits the folder comparison before the readiness pass.
                        zainstalowane.Session.CommitTransaction();
                    }

                    // Second pass, over sets without an installation record on this machine. It
                    // decides whether the set is recorded as installed here because another
                    // machine installed it, or only gets a readiness row that follows its STATUS.
                    zestawy.ForEach(z =>
                    {
                        if (z.WAPRO_UPDATE_INSTALACJEs.ToList().Find(i => i.INSTALACJA.ToUpper() == inst.INSTALACJA.ToUpper()) == null)
                        {
                            // SQL-only set: if no machine has recorded it, this machine's
                            // readiness row is added while STATUS is Sql_Gotowe and removed
                            // otherwise. If some machine has recorded it, it is recorded for this
                            // machine too and a readiness row is ensured.
                            if (z.TYLKOSQL)
                            {
                                if (z.WAPRO_UPDATE_INSTALACJEs.ToList().Count == 0)
                                {
                                    if (z.STATUS == WAPRO_ZESTAWY.statusy.Sql_Gotowe)
                                    {
                                        if (z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z) == null)
                                        {
                                            WAPRO_ZESTAWY_GOTOWOSC gotowosc = new WAPRO_ZESTAWY_GOTOWOSC(z.Session);
                                            gotowosc.INSTALACJA = inst.INSTALACJA;
                                            z.WAPRO_ZESTAWY_GOTOWOSCs.Add(gotowosc);
                                            gotowosc.Save();
                                        }
                                    }
                                    else
                                    {
                                        if (z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z) != null)
                                        {
                                            z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z).Delete();
                                        }
                                    }
                                }
                                else
                                {
                                    Instalacja.dodajdozainstalowanych(z, "");
                                    // Reloads the installation records after
                                    // dodajdozainstalowanych, so the collection matches the
                                    // database for the rest of the attempt.
                                    z.WAPRO_UPDATE_INSTALACJEs.Reload();
                                    z.WAPRO_UPDATE_INSTALACJEs.Load();
                                    if (z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z) == null)
                                    {
                                        WAPRO_ZESTAWY_GOTOWOSC gotowosc = new WAPRO_ZESTAWY_GOTOWOSC(z.Session);
                                        gotowosc.INSTALACJA = inst.INSTALACJA;
                                        z.WAPRO_ZESTAWY_GOTOWOSCs.Add(gotowosc);
                                        gotowosc.Save();
                                    }
                                }

                            }
                            else
                            {
                                // Set with files: without a linked set holding installation
                                // records, it follows the same readiness rule. With one, it is
                                // recorded as installed here and gets a readiness row.
                                if (zestawy_wszystkie.ToList().Find(z1 => ((z1.ZESTAW_NR == z.ZESTAW_POWIAZANY
                                || z.ZESTAW_NR == z1.ZESTAW_POWIAZANY) && z1.ID != z.ID && (z1.WAPRO_UPDATE_INSTALACJEs.Count > 0 || z.WAPRO_UPDATE_INSTALACJEs.Count > 0))) == null)
                                {
                                    if (z.STATUS == WAPRO_ZESTAWY.statusy.Sql_Gotowe)
                                    {
                                        if (z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z) == null)
                                        {
                                            WAPRO_ZESTAWY_GOTOWOSC gotowosc = new WAPRO_ZESTAWY_GOTOWOSC(z.Session);
                                            gotowosc.INSTALACJA = inst.INSTALACJA;
                                            z.WAPRO_ZESTAWY_GOTOWOSCs.Add(gotowosc);
                                            gotowosc.Save();
                                        }
                                    }
                                    else
                                    {
                                        if (z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z) != null)
                                        {
                                            z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z).Delete();
                                        }
                                    }
                                }
                                else
                                {
                                    Instalacja.dodajdozainstalowanych(z, "");
                                    z.WAPRO_UPDATE_INSTALACJEs.Reload();
                                    z.WAPRO_UPDATE_INSTALACJEs.Load();
                                    if (z.WAPRO_ZESTAWY_GOTOWOSCs.ToList().Find(en => en.INSTALACJA == inst.INSTALACJA && en.ID_ZEST == z) == null)
                                    {
                                        WAPRO_ZESTAWY_GOTOWOSC gotowosc = new WAPRO_ZESTAWY_GOTOWOSC(z.Session);
                                        gotowosc.INSTALACJA = inst.INSTALACJA;
                                        z.WAPRO_ZESTAWY_GOTOWOSCs.Add(gotowosc);
                                        gotowosc.Save();
                                    }
                                }
                            }
                        }
                    });

                    // Clears the program's ODROCZENIE when the date is set and no uninstalled set
                    // with SQL server status exists for this row's version. For example, once
                    // every such set for version 3.2 is installed, the date becomes MinValue.
                    if (inst.PRG_KOD.WAPRO_ZESTAWYs.ToList().Find(z => z.WERSJA == inst.WERSJA && z.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.SQL && !z.zainstalowany) == null
                        && inst.PRG_KOD.ODROCZENIE != DateTime.MinValue)
                    {
                        inst.PRG_KOD.ODROCZENIE = DateTime.MinValue;
                        inst.Save();
                    }
                    // Commits after each program, so work on earlier programs stays committed if a
                    // later one fails; the retry then runs the whole list again.
                    zainstalowane.Session.CommitTransaction();
                });
                zainstalowane.Session.CommitTransaction();
            }
            catch (Exception ee)
            {
                Polaczenie.uwork.RollbackTransaction();
                if (licznik > 5)
                    LogZdarzen.dodaj_log("Błąd podczas synchronizacji informacji o zainstalowanych aktualizacjach " + ee.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                else
                {
                    System.Threading.Thread.Sleep(2000);
                    uaktualnij_programy_wewn(_usluga);
                }
            }
        }

        /// <summary>
        /// Returns true as soon as one active database with the given remapped program code and
        /// version fails its sprawdz_zalogowanych check for nazwa. Returns false when every such
        /// database passes or none match.
        /// </summary>
        public static bool czy_bazy_danych_w_uzyciu(string nazwa, int id, string wersja)
        {
            bool _bazy_danych_w_uzyciu = false;
            List<BazyWapro> bazywapro = ListaBazWapro.bazy.FindAll(en => en.prg_kod_przemapowanie == id && en.wersja == wersja && en.aktywna == true);
            foreach (BazyWapro bw in bazywapro)
            {
                if (!bw.sprawdz_zalogowanych(nazwa))
                {
                    return true;
                };
            }

            return _bazy_danych_w_uzyciu;
        }

        /// <summary>
        /// weryfikacja poprawności aktualizacji na bazie sql
        /// </summary>
        /// <param name="_baza"></param>
        /// <returns></returns>
        public static bool sprawdz_baze(string _baza)
        {
            // Loads this machine's active rows. The database is checked only if some row has a set
            // with SQL server status, installed on SQL, that contains a .WF2, .WFS or .SQL file.
            // Without such a set, or when no connection can be made, the database counts as
            // current and true is returned.
            XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> zainstalowane = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
            zainstalowane.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? and AKTYWNY = 1", Environment.MachineName.ToUpper());
            zainstalowane.Reload();
            zainstalowane.Load();
            bool bazaaktualna = true;
            // This second flag stops all checking after the first missing script, across every
            // program; bazaaktualna becomes the result.
            bool bazaaktualna2 = true;
            if (zainstalowane.ToList().Find(en => en.zwroc_zestawy(true).FindIndex(enz => enz.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.SQL && enz.zainstalowanySQL == true
                                                       && enz.pliki_v.ToList().FindIndex(enp => (enp.ROZSZERZENIE.ToUpper() == ".WF2" || enp.ROZSZERZENIE.ToUpper() == ".WFS" || enp.ROZSZERZENIE.ToUpper() == ".SQL")) != -1) != -1) != null)
            {
                System.Data.SqlClient.SqlConnection conn = Polaczenie.polacz_baza(_baza);
                if (conn == null)
                    return true;
                try
                {
                    zainstalowane.ToList().ForEach(prg =>
                    {
                        // Every program is reset to not install; only the program holding the
                        // first missing script is set to install and saved.
                        prg.INSTALUJ = WAPRO_PROGRAMY_ZAINSTALOWANE.akcja_instalacji.Nie;
                        prg.zwroc_zestawy(false)
                            .FindAll(en => en.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.SQL && en.zainstalowanySQL == true
                                                       && en.pliki_v.ToList().FindIndex(enp => (enp.ROZSZERZENIE.ToUpper() == ".WF2" || enp.ROZSZERZENIE.ToUpper() == ".WFS" || enp.ROZSZERZENIE.ToUpper() == ".SQL")) != -1)
                            .ForEach(zes =>
                            {
                                if (bazaaktualna2)
                                {
                                    // The WAPRODBSTATE test uses the program row's code and
                                    // version, not the set's, so it gives the same answer for
                                    // every set of a program. When it finds no row, the set's
                                    // files are not checked and the database still counts as
                                    // current.
                                    if (sprawdz_baze_srodek_zestaw(prg, conn))
                                    {
                                        zes.pliki_v.ToList()
                                           .FindAll(enp => (enp.ROZSZERZENIE.ToUpper() == ".WF2" || enp.ROZSZERZENIE.ToUpper() == ".WFS" || enp.ROZSZERZENIE.ToUpper() == ".SQL"))
                                           .ForEach(plk =>
                                           {

                                               if (bazaaktualna2)
                                               {
                                                   if (!sprawdz_baze_srodek(plk, conn))
                                                   {
                                                       bazaaktualna2 = false;
                                                       prg.INSTALUJ = WAPRO_PROGRAMY_ZAINSTALOWANE.akcja_instalacji.Tak;
                                                       prg.Save();
                                                       bazaaktualna = false;
                                                   }
                                               }
                                           });
                                    }
                                }


                            });
                        // Commits each program's INSTALUJ change as the loop goes.
                        prg.Session.CommitTransaction();
                    });

                }
                finally
                {
                    // The connection is closed and its pool cleared even when a check throws.
                    if (conn.State.ToString() == "Open")
                        conn.Close();
                    System.Data.SqlClient.SqlConnection.ClearPool(conn);
                }

                return bazaaktualna;
            }
            return true;

        }
        /// <summary>
        /// weryfikacja poprawności aktualizacji na bazie sql
        /// </summary>
        /// <param name="_baza"></param>
        /// <returns></returns>
        public static bool sprawdz_baze(string _baza, WAPRO_PROGRAMY_ZAINSTALOWANE _prg, Guid _plikinstalowany, int _lp)
        {

            // Checks only sets with LP below _lp and skips the file _plikinstalowany. Unlike the
            // single-argument form, it changes no INSTALUJ flag. It returns true when no
            // connection can be made.
            bool bazaaktualna = true;

            System.Data.SqlClient.SqlConnection conn = Polaczenie.polacz_baza(_baza);
            if (conn == null)
                return true;
            try
            {

                _prg.zwroc_zestawy(false)
                    .FindAll(en => en.LP < _lp && en.STATUS_SERW == WAPRO_ZESTAWY.statusy_serwera.SQL && en.zainstalowanySQL == true
                                               && en.pliki_v.ToList().FindIndex(enp => (enp.ROZSZERZENIE.ToUpper() == ".WF2" || enp.ROZSZERZENIE.ToUpper() == ".WFS" || enp.ROZSZERZENIE.ToUpper() == ".SQL")) != -1)
                    .ForEach(zes =>
                    {
                        // This return leaves only the lambda, so after the first miss each
                        // remaining set is skipped in turn.
                        if (!bazaaktualna)
                            return;

                        if (sprawdz_baze_srodek_zestaw(_prg, conn))
                        {



                            // Within one set, every script file is still checked after a miss, but
                            // the result stays false.
                            zes.pliki_v.ToList()
                                .FindAll(enp => (enp.ROZSZERZENIE.ToUpper() == ".WF2" || enp.ROZSZERZENIE.ToUpper() == ".WFS" || enp.ROZSZERZENIE.ToUpper() == ".SQL") && enp.PLIK_NR != _plikinstalowany)
                                .ForEach(plk =>
                                {
                                    if (!sprawdz_baze_srodek(plk, conn))
                                    {
                                        bazaaktualna = false;
                                    }
                                });

                        }



                    });

            }
            finally
            {
                if (conn.State.ToString() == "Open")
                    conn.Close();
                System.Data.SqlClient.SqlConnection.ClearPool(conn);
            }


            return bazaaktualna;

        }
        /// <summary>
        /// weryfikacja poprawności instalacji w bazie
        /// </summary>
        /// <param name="prg"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        private static bool sprawdz_baze_srodek_zestaw(WAPRO_PROGRAMY_ZAINSTALOWANE prg, System.Data.SqlClient.SqlConnection conn)
        {
            // Opens the connection if needed and reports whether WAPRODBSTATE holds a row for the
            // program's code and version. Any error is logged and counts as false.
            try
            {
                if (conn.State.ToString() != "Open")
                    conn.Open();

                // The NOLOCK hint reads without taking shared locks, so uncommitted rows can be
                // seen.
                System.Data.SqlClient.SqlCommand selectZest = new System.Data.SqlClient.SqlCommand("select 1 from WAPRODBSTATE with (nolock) where PRGKOD = @PRGKOD and PRGWER = @PRGWER", conn);
                selectZest.CommandType = System.Data.CommandType.Text;

                System.Data.SqlClient.SqlParameter pPRGKOD = new System.Data.SqlClient.SqlParameter("@PRGKOD", System.Data.SqlDbType.Int);
                // Codes 10 and 14 are looked up as 100 and 140; every other code is used
                // unchanged.
                if (prg.PRG_KOD.PRG_KOD == 10)
                    pPRGKOD.Value = 100;
                else if (prg.PRG_KOD.PRG_KOD == 14)
                    pPRGKOD.Value = 140;
                else
                    pPRGKOD.Value = prg.PRG_KOD.PRG_KOD;
                selectZest.Parameters.Add(pPRGKOD);
                System.Data.SqlClient.SqlParameter pPRGWER = new System.Data.SqlClient.SqlParameter("@PRGWER", System.Data.SqlDbType.VarChar);
                // The stored version is passed as VarChar text and compared with PRGWER by the SQL
                // equality test.
                pPRGWER.Value = prg.WERSJA;
                selectZest.Parameters.Add(pPRGWER);

                bool zainstalowane = false;
                using (System.Data.SqlClient.SqlDataReader dr = selectZest.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        zainstalowane = true;
                    }
                    else
                    {
                        zainstalowane = false;
                    }
                    dr.Close();
                }


                return zainstalowane;
            }
            catch (Exception _e)
            {
                LogZdarzen.dodaj_log("Sprawdzanie aktualizacji na bazie " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                return false;
            }
        }
        /// <summary>
        /// weryfikacja poprawności instalacji w bazie
        /// </summary>
        /// <param name="plk"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        private static bool sprawdz_baze_srodek(WAPRO_VIEW_PLIKI plk, System.Data.SqlClient.SqlConnection conn)
        {
            // Reports whether aktywnosc_wfs has a row whose Nazwa_scr equals the file's PLIK_NR in
            // default GUID text form, which is lower-case hex with hyphens. Errors are logged and
            // count as missing.
            try
            {
                if (conn.State.ToString() != "Open")
                    conn.Open();

                System.Data.SqlClient.SqlCommand selectZest = new System.Data.SqlClient.SqlCommand("select 1 from aktywnosc_wfs with (nolock) where Nazwa_scr = @WFS", conn);
                selectZest.CommandType = System.Data.CommandType.Text;

                System.Data.SqlClient.SqlParameter pWFS = new System.Data.SqlClient.SqlParameter("@WFS", System.Data.SqlDbType.VarChar);
                pWFS.Value = plk.PLIK_NR.ToString();
                selectZest.Parameters.Add(pWFS);

                bool zainstalowane = false;
                using (System.Data.SqlClient.SqlDataReader dr = selectZest.ExecuteReader())
                {
                    if (dr.Read())
                    {
                        zainstalowane = true;
                    }
                    else
                    {
                        zainstalowane = false;
                    }
                    dr.Close();
                }


                return zainstalowane;
            }
            catch (Exception _e)
            {
                LogZdarzen.dodaj_log("Sprawdzanie aktualizacji na bazie " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                return false;
            }
        }

        /// <summary>
        /// funkcja sprawdza czy program jest poprawnie zainstalowany
        /// </summary>
        /// <param name="_prg"></param>
        /// <returns></returns>
        public static bool sprawdz_poprawnosc_programu(int _prg)
        {
            // Checks the .DLL and .EXE files of a program's installed sets on disk. Returns true
            // only when a file is missing or differs in version or size, and that problem is
            // logged. Returns false when all files match, at once for code 12, and when the
            // program row is not found or loading fails (also logged).
            try
            {
                if (_prg == 12)
                {
                    return false;
                }
                // Expected files are keyed by full path, ignoring case. When several installed
                // sets list the same path, the one processed last sets the version and size.
                List<lista_aktualnych_plikow> listaplikow = new List<lista_aktualnych_plikow>();
                XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE> zainstalowane = new XPCollection<WAPRO_PROGRAMY_ZAINSTALOWANE>(Polaczenie.uwork);
                zainstalowane.Criteria = CriteriaOperator.Parse("upper(INSTALACJA) = ? AND AKTYWNY = 1", Environment.MachineName.ToUpper());
                zainstalowane.Reload();
                zainstalowane.Load();
                WAPRO_PROGRAMY_ZAINSTALOWANE progr = zainstalowane.ToList().Find(en => en.PRG_KOD.PRG_KOD == _prg);
                // A missing row throws into the outer catch, which logs it and returns false.
                if (progr == null)
                {
                    throw new Exception("Nie znaleziono programu WAPRO od kodzie " + _prg.ToString());
                }
                progr.zwroc_zestawy(true);
                progr.zestawy.FindAll(z => z.zainstalowany == true).ForEach(z =>
                {
                    z.pliki_v.ToList().ForEach(p =>
                    {
                        // Files flagged STRUKT_WPSOLNA are skipped, so inside this branch the
                        // folder is always the program's KATALOG.
                        if (!p.STRUKT_WPSOLNA)
                        {
                            if (p.ROZSZERZENIE.ToUpper() == ".DLL" || p.ROZSZERZENIE.ToUpper() == ".EXE")
                            {
                                string katalog = (!p.STRUKT_WPSOLNA ? progr.KATALOG : PELSANIA.RALSAVEL.WAPROProduct.CommonPath);

                                if (!(string.IsNullOrEmpty(p.KATALOG_DOCELOWY)))
                                {
                                    // Path trace: KATALOG "C:\P", KATALOG_DOCELOWY "Lib",
                                    // NAZWA_DOCELOWA "abc" and ROZSZERZENIE ".dll" give
                                    // "C:\P\Lib\abc.dll".
                                    katalog = System.IO.Path.Combine(katalog, p.KATALOG_DOCELOWY);
                                }
                                katalog = System.IO.Path.Combine(katalog, p.NAZWA_DOCELOWA + p.ROZSZERZENIE);
                                lista_aktualnych_plikow plik = listaplikow.Find(e => e.sciezka.ToUpper() == katalog.ToUpper());

                                if (plik == null)
                                {
                                    plik = new lista_aktualnych_plikow();
                                    listaplikow.Add(plik);
                                }
                                plik.sciezka = katalog;
                                plik.wersja = p.NUMER_WERSJI;
                                plik.rozmiar = p.ROZMIAR;
                            }
                        }
                    });
                });
                try
                {
                    // The first file that fails a check throws out of ForEach, so later files are
                    // not checked. A file's version text must equal NUMER_WERSJI exactly, and its
                    // length must equal ROZMIAR.
                    listaplikow.ForEach(pl =>
                    {
                        if (!System.IO.File.Exists(pl.sciezka))
                        {
                            throw new Exception("nie znaleziono pliku " + pl.sciezka);
                        }
                        System.IO.FileInfo fn = new System.IO.FileInfo(pl.sciezka);
                        System.Diagnostics.FileVersionInfo fv = System.Diagnostics.FileVersionInfo.GetVersionInfo(fn.FullName);
                        if (fv.FileVersion != pl.wersja)
                        {
                            throw new Exception("błędna wersja pliku " + pl.sciezka + " (wersja pliku: " + fv.FileVersion + ", wersja wymagana: " + pl.wersja + " )");
                        }
                        if (pl.rozmiar != fn.Length)
                        {
                            throw new Exception("błędny rozmiar pliku " + pl.sciezka + " (rozmiar pliku: " + fn.Length.ToString() + ", rozmiar wymagany: " + pl.rozmiar.ToString() + " )");
                        }
                    });
                }
                catch (Exception _e)
                {
                    LogZdarzen.dodaj_log("Błąd weryfikowania stanu programu " + progr.PRG_KOD.NAZWA_WYWSWIETLANA + " : " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                    // True here means a problem was found and logged.
                    return true;
                }
            }
            catch (Exception _e)
            {
                LogZdarzen.dodaj_log("Błąd weryfikowania stanu programu " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Runs the same file check for a given row, but stores the result in
        /// WO_WERYFIKACJA_PROGRAMU for this machine. The row is first written and committed as
        /// passed. On the first failing file, the error is logged, saved with its message,
        /// committed and rethrown. There is no shortcut for code 12.
        /// </summary>
        public static void sprawdz_poprawnosc_programu(WAPRO_PROGRAMY_ZAINSTALOWANE _prg)
        {

            XPCollection<WO_WERYFIKACJA_PROGRAMU> ludzie = new XPCollection<WO_WERYFIKACJA_PROGRAMU>(Polaczenie.uwork);
            ludzie.Reload();
            ludzie.Load();
            // The existing row for this machine and program is looked up among all loaded rows; a
            // new one is created only when none matches.
            WO_WERYFIKACJA_PROGRAMU weryfikacja = ludzie.ToList().Find(en => en.STANOWISKO.ToUpper() == Environment.MachineName.ToUpper() && en.PRG_KOD == _prg.PRG_KOD);
            if (weryfikacja == null)
            {
                weryfikacja = new WO_WERYFIKACJA_PROGRAMU(Polaczenie.uwork);
                weryfikacja.STANOWISKO = Environment.MachineName.ToUpper();
            }
            weryfikacja.DATA_SPRAWDZENIA = DateTime.Now;
            weryfikacja.PRG_KOD = _prg.PRG_KOD;
            weryfikacja.CZY_BLAD = false;
            weryfikacja.KOMUNIKAT = "Weryfikacja nie wykazała problemów";
            weryfikacja.Save();
            // The passed state is committed before any file is checked.
            weryfikacja.Session.CommitTransaction();


            List<lista_aktualnych_plikow> listaplikow = new List<lista_aktualnych_plikow>();
            _prg.zwroc_zestawy(true);
            _prg.zestawy.FindAll(z => z.zainstalowany == true).ForEach(z =>
            {
                z.pliki_v.ToList().ForEach(p =>
                {
                    if (!p.STRUKT_WPSOLNA)
                    {
                        if (p.ROZSZERZENIE.ToUpper() == ".DLL" || p.ROZSZERZENIE.ToUpper() == ".EXE")
                        {
                            string katalog = (!p.STRUKT_WPSOLNA ? _prg.KATALOG : PELSANIA.RALSAVEL.WAPROProduct.CommonPath);

                            if (!(string.IsNullOrEmpty(p.KATALOG_DOCELOWY)))
                            {
                                katalog = System.IO.Path.Combine(katalog, p.KATALOG_DOCELOWY);
                            }
                            katalog = System.IO.Path.Combine(katalog, p.NAZWA_DOCELOWA + p.ROZSZERZENIE);

                            lista_aktualnych_plikow plik = listaplikow.Find(e => e.sciezka.ToUpper() == katalog.ToUpper());

                            if (plik == null)
                            {
                                plik = new lista_aktualnych_plikow();
                                listaplikow.Add(plik);
                            }
                            plik.sciezka = katalog;
                            plik.wersja = p.NUMER_WERSJI;
                            plik.rozmiar = p.ROZMIAR;
                        }
                    }
                });
            });
            try
            {
                // Unlike the code-based overload, a failure here is not turned into a return
                // value; it is stored on the verification row and rethrown.
                listaplikow.ForEach(pl =>
                {
                    if (!System.IO.File.Exists(pl.sciezka))
                    {
                        throw new Exception("nie znaleziono pliku " + pl.sciezka);
                    }
                    System.IO.FileInfo fn = new System.IO.FileInfo(pl.sciezka);
                    System.Diagnostics.FileVersionInfo fv = System.Diagnostics.FileVersionInfo.GetVersionInfo(fn.FullName);
                    if (fv.FileVersion != pl.wersja)
                    {
                        throw new Exception("błędna wersja pliku " + pl.sciezka + " (wersja pliku: " + fv.FileVersion + ", wersja wymagana: " + pl.wersja + " )");
                    }
                    if (pl.rozmiar != fn.Length)
                    {
                        throw new Exception("błędny rozmiar pliku " + pl.sciezka + " (rozmiar pliku: " + fn.Length.ToString() + ", rozmiar wymagany: " + pl.rozmiar.ToString() + " )");
                    }
                });
            }
            catch (Exception _e)
            {
                LogZdarzen.dodaj_log("Błąd weryfikowania stanu programu " + _prg.PRG_KOD.NAZWA_WYWSWIETLANA + " : " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.WO);
                weryfikacja.CZY_BLAD = true;
                weryfikacja.KOMUNIKAT = _e.Message;
                weryfikacja.Save();
                weryfikacja.Session.CommitTransaction();
                // Rethrows the original exception after the failure is stored, so callers see the
                // same error.
                throw;

            }
        }
    }
}
