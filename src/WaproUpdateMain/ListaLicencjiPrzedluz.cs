/*
 * Renews licenses for installed programs whose expiry is near. The shared Licencje list holds the
 * licenses known for each program. For each program that is due a check, the code asks a SOAP web
 * service once per call for the current license parameters. When the service reports a later
 * expiry, it activates the license again through waproadmin.dll and then re-reads the license from
 * the database. Each program's last-check time is saved and committed after every attempt,
 * whatever the outcome. Callers fill Licencje before calling przedluzLicencje, and the method
 * returns a text listing the licenses that were extended.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel;
using PELSANIA.RALSAVEL.Administrator;
using System.Reflection;
using System.Globalization;
using WaproUpdateData;
using WaproUpdateData.WAPRO_UPDATE;
using DevExpress.Xpo;

namespace WaproUpdateMain
{
    public static class ListaLicencjiPrzedluz
    {
        /// <summary>
        /// Native activation entry point. The StringBuilder arguments are passed as text buffers
        /// for server, database and license number.
        /// </summary>
        [DllImport("waproadmin.dll")]
        static extern void WaproAktywacjaX(StringBuilder Server, StringBuilder DataBase,
            Int32 IDProduktu, StringBuilder cNrlic);

        /// <summary>
        /// Returns the last error code of the native library. Zero is read as no error.
        /// </summary>
        [DllImport("waproadmin.dll")]
        static extern int GetWaproAdminError();

        /// <summary>
        /// Writes the text for an error code into the caller's buffer, so the buffer must already
        /// have capacity.
        /// </summary>
        [DllImport("waproadmin.dll")]
        static extern void GetWaproAdminErrMsg(int Error, StringBuilder Msg);

        public static List<Licencja> Licencje { get; private set; }

        static ListaLicencjiPrzedluz()
        {
            Licencje = new List<Licencja>();
        }

        public class Licencja
        {
            public int prgkod { get; set; }
            public PELSANIA.RALSAVEL.ProductCodeId codeId { get; set; }
            public string nazwa { get; set; }
            public string baza { get; set; }
            public int bazaprgkod { get; set; }
            public string wersja { get; set; }
            public string numer { get; set; }
            public WaproAdmin.LicenseVariant wariant { get; set; }
            public bool wariant365 { get; set; }
            public WaproAdmin.LicenseType? typ { get; set; }
            public DateTime data_waznosci { get; set; }
            public WaproAdmin.LicenseState stan { get; set; }
            public int liczba_stanowisk { get; set; }
            public int pakiet { get; set; }
            public string opis { get; set; }
        }



        /// <summary>
        /// Shape of one license in the XML exchanged with the web service. It is used both to
        /// serialize the request and to deserialize the reply.
        /// </summary>
        public class LicencjaWS
        {
            public int prg_kod { get; set; }
            public string numer_licencji { get; set; }
            public DateTime data_waznosci { get; set; }
            public string wariant { get; set; }
            public string pakiet { get; set; }
            public int liczba_stanowisk { get; set; }
        }

        /// <summary>
        /// Loops over all values of the enum, compares each as an int with e, and returns the
        /// Description attribute text of the matching member. It returns null when e is not an
        /// enum, when no value matches, or when the member has no such attribute.
        /// </summary>
        public static string GetDescription<T>(this T e) where T : IConvertible
        {

            if (e is Enum)
            {
                Type type = e.GetType();
                foreach (int val in System.Enum.GetValues(type))
                {
                    if (val == e.ToInt32(CultureInfo.InvariantCulture))
                    {
                        var descriptionAttribute = type.GetMember(type.GetEnumName(val))[0].GetCustomAttributes(typeof(DescriptionAttribute), false).FirstOrDefault() as DescriptionAttribute;

                        if (descriptionAttribute != null)
                        {
                            return descriptionAttribute.Description;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Any exception that leaves the per-license lambdas, including the rethrown web service
        /// error or a failed version parse, ends the whole run. The outer catch then logs it and
        /// returns an empty string.
        /// </summary>
        public static string przedluzLicencje(DevExpress.Xpo.XPCollection<WaproUpdateData.WAPRO_UPDATE.WAPRO_PROGRAMY_ZAINSTALOWANE> _prg)
        {
            try
            {

                // When the user's domain name equals this fixed value, nothing is checked and the
                // result is empty.
                if (Environment.UserDomainName == "EXAMPLECORP")
                {
                    return "";
                }

                List<LicencjaWS> licencjeWS = new List<LicencjaWS>();
                List<LicencjaWS> licencjeWSOut = new List<LicencjaWS>();

                String lista = "";
                int licz = 0;

                // Each program's earlier check time, OST_SPR_LIC, gates whether it is processed in
                // this run.
                _prg.ToList().ForEach(prg =>
                {
                    // The default interval between checks is 24 hours. It drops to 6 hours when
                    // any known license for the program expired no more than 10 days ago or has
                    // not expired yet. Example: with the last check at 08:00, such a program is
                    // due again after 14:00 instead of 08:00 the next day.
                    DateTime _dt = prg.OST_SPR_LIC.AddHours(24);
                    if (Licencje.Find(en => en.prgkod == prg.PRG_KOD.PRG_KOD && en.data_waznosci.AddDays(10).Date >= DateTime.Now.Date) != null)
                    {
                        _dt = prg.OST_SPR_LIC.AddHours(6);
                    }

                    if (_dt > DateTime.Now)
                    {
                        return;
                    }

                    Licencje.FindAll(en => en.prgkod == prg.PRG_KOD.PRG_KOD).ForEach(en =>
                    {
                        // Only licenses expiring within the next 90 days, and no more than two
                        // years ago, are considered. Any other license is skipped without updating
                        // the check time.
                        if (DateTime.Now.AddDays(90).Date < en.data_waznosci || en.data_waznosci < DateTime.Now.AddYears(-2))
                        {
                            return;
                        }

                        // licencjeWS is filled only once, so the web service is called at most
                        // once per run. The request covers every license in Licencje, not just
                        // this program's, and all later licenses reuse the reply.
                        if (licencjeWS.Count == 0)
                        {
                            Licencje.ForEach(enl =>
                            {
                                LicencjaWS _ln = new LicencjaWS();
                                _ln.prg_kod = enl.prgkod;
                                _ln.numer_licencji = enl.numer;
                                _ln.data_waznosci = enl.data_waznosci;
                                _ln.wariant = enl.wariant.GetDescription();
                                _ln.pakiet = enl.pakiet.ToString();
                                _ln.liczba_stanowisk = enl.liczba_stanowisk;
                                licencjeWS.Add(_ln);
                            });


                            XmlSerializer writer = new XmlSerializer(typeof(List<LicencjaWS>));
                            var sw = new System.IO.StringWriter();
                            writer.Serialize(sw, licencjeWS);
                            string _xmlIn = sw.ToString();
                            // Everything up to and including the end of the XML declaration is
                            // stripped, so only the list element is sent.
                            int idx = _xmlIn.IndexOf("?>");

                            if (idx > -1)
                            {
                                _xmlIn = _xmlIn.Substring(idx + 2).Trim();
                            }

                            var _ws = new WaproUpdateMain.WebSeviceWapro.ActiveServiceSoapClient("ActiveServiceSoap");
                            string _result = "";
                            try
                            {
                                _result = _ws.PobierzParametryLicencji(_xmlIn);
                            }
                            catch (Exception _e)
                            {
                                // The check time is stored before rethrowing, so a failing service
                                // is not queried again until the interval passes.
                                prg.OST_SPR_LIC = DateTime.Now;
                                prg.Save();
                                prg.Session.CommitTransaction();

                                throw new Exception("Pobieranie listy serwerów " + _e.Message);
                            }

                            using (System.IO.TextReader reader = new System.IO.StringReader(_result))
                            {
                                // The same serializer reads the reply, so the reply must use the
                                // List<LicencjaWS> XML shape.
                                licencjeWSOut = (List<LicencjaWS>)writer.Deserialize(reader);
                            }

                        }

                        // jeżeli brak info to jeden raz pobrać w wywołaniu
                        // pobieranie listy licencji z WS

                        if (licencjeWSOut.Count == 0)
                        {
                            // An empty reply is logged, and the program's check time is saved, for
                            // every license that reaches this point.
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();

                            LogZdarzen.dodaj_log("Automatyczne przedłużanie licecnji: nie pobrano żadnych nowych licencji", false, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                            return;
                        }

                        // Licenses are matched by program code and by license number, ignoring
                        // case.
                        var _pog = licencjeWSOut.Find(lt => lt.prg_kod == en.prgkod && lt.numer_licencji.ToUpper() == en.numer.ToUpper());
                        if (_pog == null)
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();

                            LogZdarzen.dodaj_log("Automatyczne przedłużanie licecnji: nie znaleziono zmiany parametrów licencji " + en.numer, false, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                            return;
                        }

                        // The license is not extended when the service offers no later expiry than
                        // the one already known, or when the offered date has already passed.
                        if (_pog.data_waznosci <= en.data_waznosci)
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();
                            return;
                        }

                        if (_pog.data_waznosci <= DateTime.Now)
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();
                            return;
                        }

                        // The buffers are sized to 2048 characters because the native function
                        // receives them as text buffers.
                        var _s = new StringBuilder(2048);
                        _s.Append(WaproUpdateData.Polaczenie.serwerWU);

                        var _d = new StringBuilder(2048);
                        _d.Append(en.baza);

                        var _cNrLic = new StringBuilder(2048);
                        _cNrLic.Append(en.numer);

                        try
                        {
                            ListaLicencjiPrzedluz.WaproAktywacjaX(_s, _d, en.prgkod, _cNrLic);
                        }
                        catch (Exception ex)
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();

                            LogZdarzen.dodaj_log("Błąd podczas automatycznego przedłużania licencji (waproadmin.dll). " + ex.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);

                            return;
                        }

                        // Success is judged by the message text. An error code whose message comes
                        // back empty counts as success and is logged as an extension.
                        int _admError = ListaLicencjiPrzedluz.GetWaproAdminError();
                        string _txt = "";
                        if (_admError != 0)
                        {
                            StringBuilder _err = new StringBuilder(2048);
                            ListaLicencjiPrzedluz.GetWaproAdminErrMsg(_admError, _err);
                            _txt = _err.ToString();
                        }

                        if (!string.IsNullOrEmpty(_txt))
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();

                            LogZdarzen.dodaj_log("Biblioteka waproadmin.dll zwróciła błąd: " + _txt, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                            return;
                        }
                        else
                        {
                            LogZdarzen.dodaj_log("Licencja: " + en.numer + " została przedłużona", false, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                        }

                        WaproAdmin.License _lic = new WaproAdmin.License();
                        try
                        {
                            // Base program codes 16 and 160 read the database license under
                            // product code 16, and 17 and 170 under 17. Every other code uses the
                            // license's own codeId.
                            if (en.bazaprgkod == 16 || en.bazaprgkod == 160)
                            {
                                PELSANIA.RALSAVEL.Administrator.WaproAdmin.GetWaproDBaseLicInfo(WaproUpdateData.Polaczenie.serwerWU, en.baza, false, (PELSANIA.RALSAVEL.ProductCodeId)16, out _lic);
                            }
                            else if (en.bazaprgkod == 17 || en.bazaprgkod == 170)
                            {
                                PELSANIA.RALSAVEL.Administrator.WaproAdmin.GetWaproDBaseLicInfo(WaproUpdateData.Polaczenie.serwerWU, en.baza, false, (PELSANIA.RALSAVEL.ProductCodeId)17, out _lic);
                            }
                            else
                            {
                                PELSANIA.RALSAVEL.Administrator.WaproAdmin.GetWaproDBaseLicInfo(WaproUpdateData.Polaczenie.serwerWU, en.baza, false, en.codeId, out _lic);
                            }
                        }
                        catch(Exception _ex)
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();

                            LogZdarzen.dodaj_log("Błąd podczas odczytu licencji. " + WaproUpdateData.Polaczenie.serwerWU + "; " + en.baza + "; " + en.nazwa + "; " + _ex.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                            return;
                        }

                        if (_lic == null)
                        {
                            prg.OST_SPR_LIC = DateTime.Now;
                            prg.Save();
                            prg.Session.CommitTransaction();

                            LogZdarzen.dodaj_log("Błąd podczas odczytu licencji. " + WaproUpdateData.Polaczenie.serwerWU + "; " + en.baza + "; " + en.nazwa + "; "+ "Pusta licencja! " , true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                            return;

                        }

                        // The stored license is re-read so the result reflects what the database
                        // now holds. The stop date is taken as a date only.
                        DateTime _stop = _lic.Stop.Value.Date;
                        string _wersja = _lic.Version;

                        // Version numbers are built from the first three characters with dots
                        // removed, for example "8.50.1" gives "8.5" and then 85. A shorter or
                        // non-numeric version makes the whole run end through the outer catch.
                        int _v1 = int.Parse(en.wersja.Substring(0, 3).Replace(".", ""));
                        int _v2 = int.Parse(_wersja.Substring(0, 3).Replace(".", ""));

                        // A license counts as extended only when the database stop date is later
                        // than the expiry known before the call.
                        if (en.data_waznosci.Date < _stop)
                        {
                            // The first four extended licenses are listed by name and number. Each
                            // later one appends the "Oraz kilku innych..." line instead of a name.
                            if (licz < 4)
                            {
                                lista += System.Environment.NewLine + en.nazwa + ": " + en.numer;
                            }
                            else if (licz >= 4)
                            {
                                lista += System.Environment.NewLine + System.Environment.NewLine + "Oraz kilku innych...";
                            }

                            licz++;

                            // The extended license is removed from the general ListaLicencji list.
                            // The match uses the program code and the exact license number, with
                            // case counting.
                            ListaLicencji.Licencja _lsp = ListaLicencji.Licencje.Find(lll => lll.prgkod == en.prgkod && lll.numer == en.numer);
                            if (_lsp != null)
                            {
                                ListaLicencji.Licencje.Remove(_lsp);
                            }
                        }

                        // The check time is saved on this path too, whether or not the stop date
                        // moved.
                        prg.OST_SPR_LIC = DateTime.Now;
                        prg.Save();
                        prg.Session.CommitTransaction();

                    });
                });

                // The text is empty when nothing was extended. Otherwise each entry starts with a
                // line break.
                return lista;
            }
            catch (Exception _e)
            {
                LogZdarzen.dodaj_log("Błąd podczas automatycznego przedłużania licencji. " + _e.Message, true, Konfiguracja.rekord.TRYB_PRACY == WAPRO_KONFIGURACJA.tryby_pracy.TEST);
                return "";
            }

        }

        /// <summary>
        /// Empties the shared list in place. It must be filled again before the next
        /// przedluzLicencje call can process any license.
        /// </summary>
        public static void wyczysc()
        {
            Licencje.Clear();
        }

    }
}
