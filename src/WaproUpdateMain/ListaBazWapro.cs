/*
 * Keeps a static list of the program databases registered on the server and checks their licences.
 * przeladuj clears the licence lists and rebuilds the database list from a query on the master
 * connection, after which each database tests its own connection. licencja_aktywna checks one
 * installed program against every active database with its program code and version, fills the
 * shared expiring and renewal licence lists as it goes, and returns whether an update notice
 * should be generated. With _trybWO set, loading is skipped and every licence check returns true.
 */
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.RD.Base;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using WaproUpdateData;

namespace WaproUpdateMain
{
    public static class ListaBazWapro
    {
        /// <summary>
        /// Rebuilt by zaladujBazy; przeladuj sets it to null before the reload, so it stays null if
        /// loading throws.
        /// </summary>
        public static List<BazyWapro> bazy { get; set; }
        /// <summary>
        /// Set by obslugalicencji when a full non-365 licence is found; przeladuj leaves it
        /// unchanged.
        /// </summary>
        public static bool sa_licencje_standard { get; private set; }
        /// <summary>
        /// Program codes with a full non-365 licence, one entry for each such database, repeats
        /// included; created on first use in obslugalicencji.
        /// </summary>
        public static List<int> standardoweLicencje { get; private set; }
        static ListaBazWapro()
        {
            bazy = new List<BazyWapro>();
        }        
        /// <summary>
        /// Reads distinct program code and database name pairs from the registry table, skipping
        /// code 120, and adds a BazyWapro for each pair that is not already listed with the same
        /// database and prg_kod_przemapowanie. Any error is rethrown wrapped with a fixed message
        /// prefix.
        /// </summary>
        private static void zaladujBazy(bool _trybWO)
        {            
            if (_trybWO)
            {
                return;
            }
            bazy = new List<BazyWapro>();
            try
            {
                using (SqlConnection polaczenie = Polaczenie.polacz_master())
                {
                    if (polaczenie == null)
                        throw new Exception("Błąd podczas ładowania baz danych!");
                    // The connection may come back already open, so it is opened only when its
                    // state is not Open.
                    if (polaczenie.State.ToString() != "Open")
                        polaczenie.Open();

                    SqlCommand polecenie = new SqlCommand("select distinct PRGKOD, DBNAZWA  from WAPRODBREG with (nolock) where PRGKOD <> 120 order by PRGKOD", polaczenie);
                    polecenie.CommandType = System.Data.CommandType.Text;
                    using (var wynik = polecenie.ExecuteReader())
                    {
                        while (wynik.Read())
                        {
                            var baza = new BazyWapro(Convert.ToInt32(wynik[0].ToString()), wynik[1].ToString());
                            if (bazy.FindIndex(en => en.baza == baza.baza && en.prg_kod_przemapowanie == baza.prg_kod_przemapowanie) == -1)
                                bazy.Add(baza);
                        }
                        wynik.Close();
                    }
                    polaczenie.Close();
                    // Pools are cleared once the reader is closed, so this connection and later
                    // ones do not reuse pooled connections.
                    SqlConnection.ClearPool(polaczenie);
                }
                SqlConnection.ClearAllPools();
                // Each database tests its own connection after the list is complete; the test sets
                // its aktywna flag, which obslugalicencji reads.
                bazy.ForEach(en => en.sprawdz_polaczenie());                            
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd podczas ładowania baz danych 1. " + ex.Message.ToString());
            }
        }        
        /// <summary>
        /// Decides whether an update notice should be generated for one installed program by
        /// reading the licence from each matching database. The result is overwritten for each
        /// database that reaches the switch, so the last one processed decides. A failed licence
        /// read returns at once and skips the remaining databases, while other per-database errors
        /// are logged and the loop goes on.
        /// </summary>
        private static bool obslugalicencji(WaproUpdateData.WAPRO_UPDATE.WAPRO_PROGRAMY_ZAINSTALOWANE program, WAPROProductInstalled product, bool _trybWO)
        {
            try
            {
                if (standardoweLicencje == null)
                {
                    standardoweLicencje = new List<int>();
                }
                program.sa_licencje_standard = false;
                bool wygenerowac_zgloszenie = false;

                // The telemetry product and _trybWO need no licence and always give true.
                if (product.Id == PELSANIA.RALSAVEL.ProductCodeId.Telemetria || _trybWO)
                {
                    wygenerowac_zgloszenie = true;
                    return wygenerowac_zgloszenie;
                }

                // Databases match on prg_kod_przemapowanie and on the program version with its
                // dots removed, for example "1.2.3" compared as 123.
                foreach (BazyWapro z in bazy.FindAll(en => en.prg_kod_przemapowanie == program.PRG_KOD.PRG_KOD && en.wersjaint == int.Parse(program.WERSJA.Replace(".", string.Empty))))
                {
                    try
                    {                        
                        // Databases whose connection test failed are skipped.
                        if (z.aktywna == false)
                        {
                            continue;
                        }
                        
                        WaproAdmin.License wynik = new WaproAdmin.License();
                        try
                        {
                            // Codes 16/160 and 17/170 are read with their own fixed product ids,
                            // and all others with the product's id.
                            if (z.prg_kod == 16 || z.prg_kod == 160)
                            {
                                WaproAdmin.GetWaproDBaseLicInfo(Polaczenie.serwerWU, z.baza, false, PELSANIA.RALSAVEL.ProductCodeId.WaproKadryPlace16, out wynik);
                            }
                            else if (z.prg_kod == 17 || z.prg_kod == 170)
                            {
                                WaproAdmin.GetWaproDBaseLicInfo(Polaczenie.serwerWU, z.baza, false, PELSANIA.RALSAVEL.ProductCodeId.WaproKadryPlace17, out wynik);
                            }
                            else
                            {
                                WaproAdmin.GetWaproDBaseLicInfo(Polaczenie.serwerWU, z.baza, false, product.Id, out wynik);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogZdarzen.dodaj_log("Błąd podczas odczytu licencji. Konieczny jest restart usługi. " + Polaczenie.serwerWU + "; " + z.baza + "; " + product.ToString() + "; " + ex.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.telemetria);
                            return wygenerowac_zgloszenie;
                        }

                        // A null licence throws here and is caught by the per-database catch
                        // below, which logs it and moves to the next database.
                        if (wynik == null)
                            throw new Exception("Licencja jest pusta!");

                        // Demo licences neither change the result nor enter any list.
                        if (wynik.IsDemo == true)
                            continue;

                        switch (wynik.State)
                        {
                            // A preliminary licence counts only while its end date is in the
                            // future, and in every case it is added to the renewal list.
                            case WaproAdmin.LicenseState.Wstepna:
                                if (wynik.Stop >= System.DateTime.Now)
                                {
                                    wygenerowac_zgloszenie = true;
                                }
                                else
                                {
                                    wygenerowac_zgloszenie = false;
                                }
                                ListaLicencjiPrzedluz.Licencja licprzedluz = new ListaLicencjiPrzedluz.Licencja();
                                licprzedluz.prgkod = program.PRG_KOD.PRG_KOD;
                                licprzedluz.nazwa = program.PRG_KOD.NAZWA_GRID;
                                licprzedluz.codeId = product.Id;
                                licprzedluz.baza = z.baza;
                                licprzedluz.bazaprgkod = z.prg_kod;
                                licprzedluz.wersja = program.WSRSJA_OPIS;
                                licprzedluz.numer = wynik.Number;
                                licprzedluz.wariant = wynik.Variant;
                                licprzedluz.liczba_stanowisk = wynik.Computers;
                                licprzedluz.pakiet = wynik.Resource;
                                licprzedluz.wariant365 = wynik.IsVariant365;
                                licprzedluz.typ = wynik.Type;
                                licprzedluz.data_waznosci = (DateTime)wynik.Stop;
                                licprzedluz.stan = wynik.State;
                                licprzedluz.opis = wynik.Description;

                                //wyszukiwanie, czy nie ma dokładnie takiej samej licencji jak ta na liscie, jeżeli tak to ją pomijamy
                                if (ListaLicencjiPrzedluz.Licencje.Find(en => en.prgkod == licprzedluz.prgkod && en.numer == licprzedluz.numer && en.typ == licprzedluz.typ && en.opis == licprzedluz.opis) == null)
                                {
                                    ListaLicencjiPrzedluz.Licencje.Add(licprzedluz);
                                }
                                break;
                            // A full licence always allows the notice and is added to the renewal
                            // list; it also enters the expiring list when it ends within 30 days.
                            case WaproAdmin.LicenseState.Pelna:
                                wygenerowac_zgloszenie = true;

                                ListaLicencji.Licencja lic = new ListaLicencji.Licencja();
                                lic.prgkod = program.PRG_KOD.PRG_KOD;
                                lic.nazwa = program.PRG_KOD.NAZWA_GRID;
                                lic.wersja = program.WSRSJA_OPIS;
                                lic.numer = wynik.Number;
                                lic.wariant = wynik.Variant;
                                lic.wariant365 = wynik.IsVariant365;
                                lic.typ = wynik.Type;
                                lic.data_waznosci = wynik.Stop;
                                lic.stan = wynik.State;                                

                                DateTime dataAktualnaLic = DateTime.Today;
                                // Non-365 licences mark both the program and the whole class as
                                // holding standard licences.
                                if (wynik.IsVariant365 == false)
                                {
                                    program.sa_licencje_standard = true;
                                    sa_licencje_standard = true;
                                    standardoweLicencje.Add((int)program.PRG_KOD.PRG_KOD);
                                }
                                // Both day counts are rounded to whole days. Example: today the
                                // 10th and end date the 25th give 15, which is within 0 to 30, so
                                // the text reads "date (za 15 dni)".
                                if (lic.data_waznosci.HasValue && lic.data_waznosci.Value.Year >= dataAktualnaLic.Year && System.Convert.ToInt32((lic.data_waznosci.Value - dataAktualnaLic).TotalDays) <= 30 && System.Convert.ToInt32((lic.data_waznosci.Value - dataAktualnaLic).TotalDays) >= 0)
                                {
                                    lic.waznosc_opis = lic.data_waznosci.Value.ToShortDateString() + " (za " + System.Convert.ToInt32((lic.data_waznosci.Value - dataAktualnaLic).TotalDays).ToString() + " dni)";
                                    // The expiring list skips entries with the same program code,
                                    // number and type.
                                    if(ListaLicencji.Licencje.Find(en => en.prgkod == lic.prgkod && en.numer == lic.numer && en.typ == lic.typ) == null)
                                    {
                                        ListaLicencji.Licencje.Add(lic);
                                    }                                    
                                }

                                ListaLicencjiPrzedluz.Licencja licprzedluz2 = new ListaLicencjiPrzedluz.Licencja();
                                licprzedluz2.prgkod = program.PRG_KOD.PRG_KOD;
                                licprzedluz2.codeId = product.Id;
                                licprzedluz2.nazwa = program.PRG_KOD.NAZWA_GRID;
                                licprzedluz2.baza = z.baza;
                                licprzedluz2.bazaprgkod = z.prg_kod;
                                licprzedluz2.wersja = program.WSRSJA_OPIS;
                                licprzedluz2.numer = wynik.Number;
                                licprzedluz2.wariant = wynik.Variant;
                                licprzedluz2.liczba_stanowisk = wynik.Computers;
                                licprzedluz2.pakiet = wynik.Resource;
                                licprzedluz2.wariant365 = wynik.IsVariant365;
                                licprzedluz2.typ = wynik.Type;
                                licprzedluz2.data_waznosci = (DateTime)wynik.Stop;
                                licprzedluz2.stan = wynik.State;
                                //wyszukiwanie, czy nie ma dokładnie takiej samej licencji jak ta na liscie, jeżeli tak to ją pomijamy
                                if (ListaLicencjiPrzedluz.Licencje.Find(en => en.prgkod == licprzedluz2.prgkod && en.numer == licprzedluz2.numer && en.typ == licprzedluz2.typ) == null)
                                {
                                    ListaLicencjiPrzedluz.Licencje.Add(licprzedluz2);
                                }
                                break;
                            // A limited licence never allows the notice.
                            case WaproAdmin.LicenseState.Ograniczona:
                                wygenerowac_zgloszenie = false;                                
                                break;
                            // A weekend licence is handled like a preliminary one for the result
                            // but is not added to any list.
                            case WaproAdmin.LicenseState.Wekendowa:
                                if (wynik.Stop >= System.DateTime.Now)
                                {
                                    wygenerowac_zgloszenie = true;
                                }
                                else
                                {
                                    wygenerowac_zgloszenie = false;
                                }                                
                                break;
                            // An unknown state is logged without the error flag and gives false.
                            default:
                                LogZdarzen.dodaj_log("Sprawdzanie licencji " + program.PRG_KOD.NAZWA_WYWSWIETLANA + " - stan licencncji nieznany. " + Polaczenie.serwerWU + "; " + z.baza + "; ", false, Konfiguracja.rekord.TRYB_PRACY == WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.telemetria);
                                wygenerowac_zgloszenie = false;
                                break;
                        }
                        wynik = null;
                    }
                    catch (Exception ex)
                    {
                        LogZdarzen.dodaj_log("Błąd podczas odczytu licencji. " + Polaczenie.serwerWU + "; " + z.baza + "; " + ex.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.telemetria);
                    }
                }
                return wygenerowac_zgloszenie;
            }
            catch (Exception ex)
            {
                throw new Exception("Błąd odczytu informacji o licencjach zainstalowanych produktów. " + ex.Message.ToString());
            }
        }
        /// <summary>
        /// Rebuilds the database list after clearing the list and both licence lists, so licence
        /// checks made later start from empty lists. With _trybWO set, nothing is reloaded or
        /// cleared.
        /// </summary>
        public static void przeladuj(bool _trybWO)
        {
            if(_trybWO)
            {
                return;
            }
            bazy = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
            ListaLicencjiPrzedluz.wyczysc();
            ListaLicencji.wyczysc();
            zaladujBazy(_trybWO);
        }
        /// <summary>
        /// Any exception from the check, including the wrapped one from obslugalicencji, is logged
        /// and gives false.
        /// </summary>
        public static bool licencja_aktywna(WAPROProductInstalled product, WaproUpdateData.WAPRO_UPDATE.WAPRO_PROGRAMY_ZAINSTALOWANE program, bool _trybWO)
        {
            try
            {
                return obslugalicencji(program, product, _trybWO);
            }
            catch (Exception e)
            {
                LogZdarzen.dodaj_log(e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WaproUpdateData.WAPRO_UPDATE.WAPRO_KONFIGURACJA.tryby_pracy.telemetria);
                return false;
            }
        }
    }
}
