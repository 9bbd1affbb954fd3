/*
 * Holds the login parameters, license data and program folders of one instance, and static members
 * reach that instance through Data.WaproAdmin. Login is either silent or interactive. For a silent
 * login, BeforeLoginSilent fills the parameters from launch arguments and LoginSimple then
 * connects. Otherwise a dialog is repeated until a test connection succeeds. After connecting, the
 * license is read, and BeforeLogin and VerifyLogin may cancel. AfterLogin then fires, and logout
 * is hooked to application exit. ConnectionString, built from the parameters, is what
 * RalsavelDatabase opens, and ChangeUserPassword checks and produces SHA-256 hashes of login and
 * password.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// Logowanie do bazy programu, licencja produktu i foldery programu.
    /// Składowe statyczne działają na jedynej instancji, tej z klasy Data.
    /// </summary>
    public class WaproAdmin
    {
        /// <summary>
        /// Ograniczona is the default, so a license text without a Stan entry keeps the restricted
        /// state.
        /// </summary>
        public enum LicenseState { Ograniczona, Wstepna, Wekendowa }

        // Wariant z podglądem obejmuje widoki analityczne: grupy widoków włącza PODGLĄD (oper), a panel
        // widoków pokazuje IncludeWeb (MainControl), więc obie nazwy znaczą ten sam wariant.
        [Flags]
        public enum LicenseVariant { PODGLĄD = 1, PODGLĄD_MODERN = 2, IncludeWeb = PODGLĄD, IncludeTeleservice = PODGLĄD_MODERN }

        public class ParametryPolaczenia
        {
            public string Server { get; set; }
            public string Database { get; set; }
            public string UserName { get; set; }
            /// <summary>
            /// PasswordPropertyText makes Extensions.ToString leave Password out when the
            /// parameters are dumped as text.
            /// </summary>
            [PasswordPropertyText(true)]
            public string Password { get; set; }
            public string Module { get; set; }
        }

        public class DaneLicencji
        {
            public LicenseState State { get; set; } = LicenseState.Ograniczona;
            public DateTime Start { get; set; }
            public DateTime Stop { get; set; }
            public LicenseVariant Variant { get; set; }
            public string Nip { get; set; }
        }

        public class FolderyProgramu
        {
            public string WspolnyProdcenta =>
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\RALSAVEL";

            public string DokumentowUzytkownika =>
                Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
        }

        private readonly int commonVersion;
        private readonly ParametryPolaczenia parametry = new ParametryPolaczenia();
        /// <summary>
        /// Chooses the silent login path in Zaloguj; only BeforeLoginSilent sets it.
        /// </summary>
        private bool cicho;
        /// <summary>
        /// Guards Wyloguj, so the logout events fire once per successful login.
        /// </summary>
        private bool zalogowany;

        public WaproAdmin(WAPRO.ProductCodeId productCode, int myVersion, int commonVersion)
        {
            ProductCode = productCode;
            this.commonVersion = commonVersion;
            Licencja = new DaneLicencji();
            Foldery = new FolderyProgramu();
        }

        public event CancelEventHandler BeforeLogin;
        public event CancelEventHandler VerifyLogin;
        public event EventHandler AfterLogin;
        public event CancelEventHandler BeforeLogout;
        public event EventHandler AfterLogout;

        public WAPRO.ProductCodeId ProductCode { get; private set; }
        public DaneLicencji Licencja { get; private set; }
        public FolderyProgramu Foldery { get; private set; }

        /// <summary>
        /// Static members work on the instance held by Data.WaproAdmin, which need not be the
        /// object they are called through.
        /// </summary>
        private static WaproAdmin Instancja => Data.WaproAdmin;

        public static ParametryPolaczenia Parametry => Instancja.parametry;

        public static int CommonVersion => Instancja.commonVersion;

        internal string ConnectionString
        {
            get
            {
                // The ?? "" fallbacks keep null parameters out of the builder's setters.
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = parametry.Server ?? "",
                    InitialCatalog = parametry.Database ?? "",
                    ApplicationName = parametry.Module ?? ""
                };
                // Windows authentication is used only when both user name and password are empty.
                // For example, user "adm" with an empty password gives a SQL login with an empty
                // password.
                if (string.IsNullOrEmpty(parametry.UserName) && string.IsNullOrEmpty(parametry.Password))
                    builder.IntegratedSecurity = true;
                else
                {
                    builder.UserID = parametry.UserName ?? "";
                    builder.Password = parametry.Password ?? "";
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// Logowanie bez okna (uruchomienie z systemu): hasło operatora z parametrów uruchomienia.
        /// </summary>
        public static void BeforeLoginSilent(string server, string database, string module, bool silent,
                                             WAPRO.ProductCodeId productCode, string operatorName, string commonVersion)
        {
            // Writes the shared instance. The password is not an argument here: it comes from
            // ApplicationParameters.Haslo.
            WaproAdmin admin = Instancja;
            admin.parametry.Server = server;
            admin.parametry.Database = database;
            admin.parametry.Module = module;
            admin.parametry.UserName = operatorName;
            admin.parametry.Password = Singleton<ApplicationParameters>.Instance.Haslo;
            admin.ProductCode = productCode;
            admin.cicho = silent;
        }

        public static bool LoginSimple()
        {
            return Instancja.Zaloguj();
        }

        private bool Zaloguj()
        {
            // Silent mode makes one attempt with no window; a failure goes to the application log
            // and login returns false.
            if (cicho)
            {
                string blad = Polacz();
                if (blad != null)
                {
                    HandleException.SaveToEventLog("Nie można połączyć się z bazą danych:\n" + blad, EventLogEntryType.Error);
                    return false;
                }
            }
            else
            {
                ApplicationParameters ustawienia = Singleton<ApplicationParameters>.Instance;
                // The dialog is prefilled with the current parameters, falling back to the saved
                // settings for server and database. The password field always starts blank.
                using (DialogDanych okno = new DialogDanych("Logowanie", "Zaloguj",
                           new[] { "Serwer", "Baza danych", "Użytkownik", "Hasło" },
                           new[] { parametry.Server ?? ustawienia.Server, parametry.Database ?? ustawienia.Baza, parametry.UserName, "" }, 3))
                {
                    // Repeats until a test connection succeeds or the user closes the dialog
                    // without OK, which ends the login with false.
                    while (true)
                    {
                        if (okno.ShowDialog() != DialogResult.OK)
                            return false;
                        parametry.Server = okno.Wartosci[0];
                        parametry.Database = okno.Wartosci[1];
                        parametry.UserName = okno.Wartosci[2];
                        parametry.Password = okno.Wartosci[3];
                        // The module name is always taken from the saved settings, not from the
                        // dialog.
                        parametry.Module = ustawienia.Modul;
                        // Polacz only tests the parameters; the real connection is opened later by
                        // RalsavelDatabase.
                        string blad = Polacz();
                        if (blad == null)
                            break;
                        MessageBox.Show($"Nie można połączyć się z serwerem {parametry.Server}, baza {parametry.Database}:\n{blad}",
                                        "Logowanie", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // The license is read only after a successful connection test and before the events,
            // so handlers already see the new Licencja.
            OdczytajLicencje();
            // A single CancelEventArgs is shared. VerifyLogin is skipped when BeforeLogin cancels,
            // and a Cancel from either handler returns false with zalogowany still false.
            CancelEventArgs e = new CancelEventArgs();
            BeforeLogin?.Invoke(this, e);
            if (!e.Cancel)
                VerifyLogin?.Invoke(this, e);
            if (e.Cancel)
                return false;
            zalogowany = true;
            AfterLogin?.Invoke(this, EventArgs.Empty);
            // Each successful login adds another exit handler; after the first logout, the
            // zalogowany check makes later calls return at once.
            Application.ApplicationExit += (s, a) => Wyloguj();
            return true;
        }

        private string Polacz()
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionString))
                    connection.Open();
                return null;
            }
            catch (Exception ex)
            {
                // Errors are returned as text instead of thrown, so null means the connection
                // opened.
                return ex.Message;
            }
        }

        private void OdczytajLicencje()
        {
            DaneLicencji licencja = new DaneLicencji();
            // The license text is a list of Key=Value pairs separated by semicolons; unknown keys
            // and empty values are skipped. For example, "Stan=Wstepna;Wariant=3;Nip=" gives State
            // Wstepna and Variant PODGLĄD | PODGLĄD_MODERN, and leaves Nip null. A value that
            // fails to parse throws out of the login.
            foreach (string para in LicencjaProduktu.CzytnikLicencji.OdczytajLicencje().Split(';'))
            {
                // Splits at the first '=' only, so a value may itself contain '='.
                string[] kv = para.Split(new[] { '=' }, 2);
                if (kv.Length < 2 || kv[1] == "")
                    continue;
                switch (kv[0])
                {
                    case "Stan": licencja.State = (LicenseState)Enum.Parse(typeof(LicenseState), kv[1]); break;
                    case "Start": licencja.Start = DateTime.Parse(kv[1], CultureInfo.InvariantCulture); break;
                    case "Stop": licencja.Stop = DateTime.Parse(kv[1], CultureInfo.InvariantCulture); break;
                    case "Wariant": licencja.Variant = (LicenseVariant)int.Parse(kv[1], CultureInfo.InvariantCulture); break;
                    case "Nip": licencja.Nip = kv[1]; break;
                }
            }
            // Licencja is replaced only after the whole text parses, so an exception midway keeps
            // the previous data.
            Licencja = licencja;
        }

        private void Wyloguj()
        {
            if (!zalogowany)
                return;
            CancelEventArgs e = new CancelEventArgs();
            // A cancelled BeforeLogout leaves the user logged in and AfterLogout unfired.
            BeforeLogout?.Invoke(this, e);
            if (e.Cancel)
                return;
            zalogowany = false;
            AfterLogout?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Zmiana hasła użytkownika: hasloS to skrót hasła zapisywany w bazie (pusty, gdy hasła nie ustawiono).
        /// </summary>
        public void ChangeUserPassword(string login, int idUzytkownika, ref string hasloS)
        {
            // Each rejected attempt shows a warning and reopens the dialog; closing it without OK
            // leaves hasloS unchanged.
            using (DialogDanych okno = new DialogDanych("Zmiana hasła: " + login, "Zmień",
                       new[] { "Stare hasło", "Nowe hasło", "Powtórz nowe hasło" }, new[] { "", "", "" }, 0))
            {
                while (okno.ShowDialog() == DialogResult.OK)
                {
                    string blad = null;
                    // The old password is checked only when a hash exists: with an empty hasloS,
                    // any old password is accepted.
                    if (!string.IsNullOrEmpty(hasloS) && Skrot(login, okno.Wartosci[0]) != hasloS)
                        blad = "Stare hasło jest nieprawidłowe.";
                    else if (okno.Wartosci[1] != okno.Wartosci[2])
                        blad = "Nowe hasło i jego powtórzenie różnią się.";
                    if (blad == null)
                    {
                        // Only the ref argument changes; this method writes nothing to the
                        // database itself.
                        hasloS = Skrot(login, okno.Wartosci[1]);
                        MessageBox.Show("Hasło zostało zmienione.", "Zmiana hasła", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    MessageBox.Show(blad, "Zmiana hasła", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of "login:password" with SHA-256. The result is 64 uppercase hex
        /// characters without dashes, and comparisons with it are case-sensitive.
        /// </summary>
        private static string Skrot(string login, string haslo)
        {
            using (SHA256 sha = SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(login + ":" + haslo))).Replace("-", "");
        }

        /// <summary>
        /// NIP licencjobiorcy poprzedzony prefiksem; pusty, gdy licencja go nie podaje.
        /// </summary>
        public string GetNipRejStr(string prefiks)
        {
            // For example, prefix "PL" and Nip "123" give "PL123"; a null or empty Nip gives ""
            // and the prefix is dropped.
            return string.IsNullOrEmpty(Licencja.Nip) ? "" : prefiks + Licencja.Nip;
        }
    }
}
