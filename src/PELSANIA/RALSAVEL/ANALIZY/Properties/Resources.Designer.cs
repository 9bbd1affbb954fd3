namespace PELSANIA.RALSAVEL.ANALIZY.Properties {
    /// <summary>
    ///   Zasoby programu (ikona, logo, obrazy przycisków) z Resources.resx.
    /// </summary>
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("PELSANIA.RALSAVEL.ANALIZY.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        internal static System.Drawing.Icon Al {
            get { return ((System.Drawing.Icon)(ResourceManager.GetObject("Al", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap moje_konto {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("moje_konto", resourceCulture))); }
        }
        
        internal static System.Drawing.Bitmap Ralsavel_Al_tlo_logo_505x195 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Ralsavel_Al_tlo_logo_505x195", resourceCulture))); }
        }
    }
}
