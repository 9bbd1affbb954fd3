namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class OlapRozrachFakir
    {
        /// <summary>
        /// Rodzaj daty zakresu czasu: wartości pozycji radioGroupData (0 to pełny zakres).
        /// </summary>
        private enum Data
        {
            DataDok = 1,
            DataPlatnosci = 2
        }
    }
}
