using System.ComponentModel;
using DevExpress.LookAndFeel;

namespace PELSANIA.RALSAVEL.Classes
{
    /// <summary>
    /// Wygląd programu: rejestruje skórkę RALSAVEL i ustawia ją jako domyślną dla wszystkich okien.
    /// </summary>
    public class SkinManager : Component
    {
        public const string RALSAVELSkinName = "RALSAVEL";

        public static void RegisterRALSAVELSkin()
        {
            DevExpress.Skins.SkinManager.Default.RegisterSkin(RALSAVELSkinName);
            DevExpress.Skins.SkinManager.EnableFormSkins();
            UserLookAndFeel.Default.SetSkinStyle(RALSAVELSkinName);
        }
    }
}
