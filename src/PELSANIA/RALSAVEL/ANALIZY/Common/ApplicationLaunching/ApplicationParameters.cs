/*
 * Holds process-wide launch settings in one shared instance: start-up mode, product code, report
 * id, server, database, module name and login credentials. It also builds two folder paths from
 * Data.WaproAdmin. Server and database names come from appSettings when the keys exist.
 */
using System.Configuration;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching
{
    public enum StartUpMode { None, Application, SysAdmin, Bezposrednie_Uruchomienie_Grafu }

    public class ApplicationParameters : Singleton<ApplicationParameters>
    {
        public StartUpMode StartUpMode { get; set; }

        public WAPRO.ProductCodeId ProductCodeId { get; set; }

        public int IdRaportu { get; set; }

        /// <summary>
        /// Serwer i baza z ustawień programu (appSettings "Serwer", "Baza"); operator i hasło
        /// podaje system przy uruchomieniu z dwoma argumentami.
        /// </summary>
        public string Server { get; set; } = ConfigurationManager.AppSettings["Serwer"] ?? "127.0.0.1";

        /// <summary>
        /// Falls back to the literal ANALIZY when the Baza key is absent, just as Server falls back
        /// to the loopback address.
        /// </summary>
        public string Baza { get; set; } = ConfigurationManager.AppSettings["Baza"] ?? "ANALIZY";

        public string Modul { get; set; } = "ANALIZY";

        public string Operator { get; set; }

        public string Haslo { get; set; }

        public bool AccessToAnalysisServices => false;

        /// <summary>
        /// Reading either path touches Data.WaproAdmin, so Data's static constructor runs first if
        /// it has not run yet.
        /// </summary>
        public string RalsavelUpdateExePath =>
            Data.WaproAdmin.Foldery.WspolnyProdcenta + "\\WAPRO Update\\WaproUpdate.exe";

        public string PlikuProgramu =>
            Data.WaproAdmin.Foldery.DokumentowUzytkownika + "\\Pliki programu WAPRO Analizy";
    }
}
