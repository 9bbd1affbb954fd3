namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Wskazuje zestaw i przestrzeń nazw zasobów z nazwami wyświetlanymi (PropertyNamesRes.resx).
    /// </summary>
    public class ResFinder
    {
        public static System.Resources.ResourceManager PropertyNamesRes { get; } =
            new System.Resources.ResourceManager(typeof(ResFinder).Namespace + ".PropertyNamesRes", typeof(ResFinder).Assembly);

        /// <summary>
        /// Nazwa wyświetlana wartości wyliczenia (klucz Typ.Wartość), a bez wpisu sama nazwa wartości.
        /// </summary>
        public static string GetDisplayName(System.Enum value)
        {
            return PropertyNamesRes.GetString(value.GetType().Name + "." + value) ?? value.ToString();
        }
    }
}
