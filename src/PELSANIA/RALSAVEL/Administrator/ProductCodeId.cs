using System.ComponentModel;

namespace WAPRO
{
    /// <summary>
    /// Kody produktów (PrgKod w waprodbstate, kod produktu przekazywany przy uruchomieniu z systemu).
    /// </summary>
    public enum ProductCodeId
    {
        [Description("Mag")]
        Mag = 1,
        [Description("Fakir")]
        Fakir = 2,
        [Description("Kaper")]
        Kaper = 3,
        [Description("Best")]
        Best = 4,
        [Description("Gang")]
        Gang = 5,
        [Description("Mobile")]
        MobileMag = 6,
        [Description("Analizy")]
        Analizy = 7,
        [Description("Analizy - analiza opublikowana")]
        BI_UZYTK_ANALIZA_SERVER = 8
    }
}
