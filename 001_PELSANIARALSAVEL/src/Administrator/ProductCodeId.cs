using System.ComponentModel;

namespace WAPRO
{
    /// <summary>
    /// Kody produktów (PrgKod w waprodbstate, kod produktu przekazywany przy uruchomieniu z systemu).
    /// </summary>
    public enum ProductCodeId
    {
        [Description("WAPRO Mag")]
        Mag = 1,
        [Description("WAPRO Fakir")]
        Fakir = 2,
        [Description("WAPRO Kaper")]
        Kaper = 3,
        [Description("WAPRO Best")]
        Best = 4,
        [Description("WAPRO Gang")]
        Gang = 5,
        [Description("WAPRO Mobile")]
        MobileMag = 6,
        [Description("WAPRO Analizy")]
        Analizy = 7,
        [Description("WAPRO Analizy - analiza opublikowana")]
        BI_UZYTK_ANALIZA_SERVER = 8
    }
}
