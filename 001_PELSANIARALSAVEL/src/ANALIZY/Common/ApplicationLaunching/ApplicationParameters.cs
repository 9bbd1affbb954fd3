using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching
{
    public enum StartUpMode { None, Application }

    /// <summary>
    /// Process-wide launch settings, held as a single shared instance.
    /// </summary>
    public class ApplicationParameters : Singleton<ApplicationParameters>
    {
        public StartUpMode StartUpMode { get; set; }

        public WAPRO.ProductCodeId ProductCodeId { get; set; }

        public int IdRaportu { get; set; }

        public bool AccessToAnalysisServices => false;

        /// <summary>
        /// Both paths are built from folders of the administration module, so they are valid only
        /// after Data's static setup.
        /// </summary>
        public string WaproUpdateExePath =>
            Data.WaproAdmin.Foldery.WspolnyProdcenta + "\\WAPRO Update\\WaproUpdate.exe";

        public string PlikuProgramu =>
            Data.WaproAdmin.Foldery.DokumentowUzytkownika + "\\Pliki programu WAPRO Analizy";
    }
}
