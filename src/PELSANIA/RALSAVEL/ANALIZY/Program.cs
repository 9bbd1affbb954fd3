/*
 * Starts the desktop application: it registers a skin, sets Polish culture for current and future
 * threads, installs exception handling and builds the main form context, then logs into the
 * database and runs the form. When command-line arguments are present, two comma-separated strings
 * fill the shared ApplicationParameters singleton, direct-graph start mode is chosen and the login
 * is silent. Without arguments the simple login is used. Start optionally launches the update
 * program, opens the main database and runs the message loop.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraEditors;
using System.Diagnostics;
using PELSANIA.RALSAVEL.RD.Base;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using SPECYFIKACJA = PELSANIA.RALSAVEL.Administrator.WaproAdmin;
using WAPRO;
using System.Globalization;
using System.Threading;

namespace PELSANIA.RALSAVEL.ANALIZY
{
  internal static class Program
  {
    /// <summary>
    /// Punkt wejścia dla głównego wątku programu.
    /// </summary>
    [STAThread]
    public static void Main(string[] args)
    {
      PELSANIA.RALSAVEL.Classes.SkinManager.RegisterRALSAVELSkin();

      // Setting the thread defaults as well means threads created later format numbers and dates
      // the same way.
      CultureInfo polishCulture = CultureInfo.CreateSpecificCulture("PL");
      Thread.CurrentThread.CurrentUICulture = polishCulture;
      Thread.CurrentThread.CurrentCulture = polishCulture;
      CultureInfo.DefaultThreadCurrentCulture = polishCulture;
      CultureInfo.DefaultThreadCurrentUICulture = polishCulture;
      System.ComponentModel.DXDisplayNameAttribute.UseResourceManager = true;

      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);

      // obsługa wyjątków
      HandleException.ShowMessage = new HandleException.ShowMessageDelegate(XtraMessageBox.Show);
      HandleException.Register(UnhandledExceptionMode.CatchException);
      HandleException.SaveToEventLog("Start aplikacji", EventLogEntryType.Information);

      // The main form is constructed before login in both branches.
      ApplicationContext context = new ApplicationContext(new MainForm());

      if (args.Length > 0)
      {
        char separator = ',';

        System.Text.Encoding enc = System.Text.Encoding.GetEncoding("iso-8859-2");
        string p1 = args[0];
        // Each argument is encoded as ISO-8859-2 bytes, and those bytes are decoded with the
        // system default encoding.
        byte[] z1 = enc.GetBytes(p1);
        string jsonStr = System.Text.Encoding.Default.GetString(z1);

        string p2 = args[1];
        byte[] z2 = enc.GetBytes(p2);
        string jsonStr2 = System.Text.Encoding.Default.GetString(z2);

        // Fields by position: dane2[0] is the product code and dane2[1] the report id; dane[1] is
        // the operator and dane[2] the password. For example, a second argument "3,17" gives
        // ProductCodeId 3 and IdRaportu 17.
        string[] dane = jsonStr.Split(separator);
        string[] dane2 = jsonStr2.Split(separator);
        // Convert.ToInt16 throws on non-numeric text, and the number is cast to the enum without
        // checking.
        Singleton<ApplicationParameters>.Instance.ProductCodeId = (ProductCodeId)Convert.ToInt16(dane2[0]);
        Singleton<ApplicationParameters>.Instance.IdRaportu = Convert.ToInt16(dane2[1]);
        Singleton<ApplicationParameters>.Instance.Haslo = dane[2];
        Singleton<ApplicationParameters>.Instance.Operator = dane[1];
        // This mode makes Start skip launching the update program.
        Singleton<ApplicationParameters>.Instance.StartUpMode = StartUpMode.Bezposrednie_Uruchomienie_Grafu;

        SPECYFIKACJA.BeforeLoginSilent(ApplicationParameters.Instance.Server,
                                          ApplicationParameters.Instance.Baza,
                                          ApplicationParameters.Instance.Modul,
                                          true,
                                          ApplicationParameters.Instance.ProductCodeId,
                                          ApplicationParameters.Instance.Operator,
                                          SPECYFIKACJA.CommonVersion.ToString());

        // If login fails, a message is shown and Main returns without running the form.
        if (!SPECYFIKACJA.LoginSimple())
        {
          MSG.Informacja("Nie można zalogować się do bazy danych");
          return;
        }
        Start(context);
      }
      else
      {
        // On the interactive path, a failed login ends Main with no message.
        if (SPECYFIKACJA.LoginSimple())
        {
          Start(context);
        }
      }
    }

    private static void Start(ApplicationContext applicationContext)
    {
      // The updater runs only outside direct-graph mode and only when its file exists. It is not
      // waited on, so it runs alongside the main form.
      if (Singleton<ApplicationParameters>.Instance.StartUpMode != StartUpMode.Bezposrednie_Uruchomienie_Grafu &&
          File.Exists(Singleton<ApplicationParameters>.Instance.RalsavelUpdateExePath))
      {
        Process p = new Process();

        string[] argumenty = new string[2];

        string serverName = SPECYFIKACJA.Parametry.Server;
        string databaseName = SPECYFIKACJA.Parametry.Database;

        // Quoting keeps names that contain spaces as single arguments.
        argumenty[0] = QuoteArgument(serverName);
        argumenty[1] = QuoteArgument(databaseName);

        p.StartInfo.FileName = Singleton<ApplicationParameters>.Instance.RalsavelUpdateExePath;
        p.StartInfo.UseShellExecute = false;
        p.StartInfo.Arguments = String.Join(" ", argumenty);
        p.Start();
      }

      ((PELSANIA.RALSAVEL.Administrator.RalsavelDatabase)Data.MainDB).Open();
      Application.Run(applicationContext);
    }

    /// <summary>
    /// The value is wrapped in double quotes and inner quotes are escaped with a backslash, so My
    /// "Db" becomes "My \"Db\"". A null value gives an empty quoted string.
    /// </summary>
    private static string QuoteArgument(string value)
    {
      if (value == null)
        return "\"\"";
      return "\"" + value.Replace("\"", "\\\"") + "\"";
    }
  }
}
