/*
 * Holds four strings, a query, a view name, a key column and a where text, as plain get/set
 * properties.
 */
namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// No check or default applies: each value is null until set and is returned exactly as
    /// assigned, so callers must fill whichever ones they read.
    /// </summary>
    public class ListWymaganeParametry
    {
        private string zapytanie;
        private string nazwaWidoku;
        private string kolumnaKlucz;
        private string where;

        public string Zapytanie
        {
            get
            {
                return zapytanie;
            }

            set
            {
                zapytanie = value;
            }
        }

        public string NazwaWidoku
        {
            get
            {
                return nazwaWidoku;
            }

            set
            {
                nazwaWidoku = value;
            }
        }

        public string KolumnaKlucz
        {
            get
            {
                return kolumnaKlucz;
            }

            set
            {
                kolumnaKlucz = value;
            }
        }

        public string Where
        {
            get
            {
                return where;
            }

            set
            {
                where = value;
            }
        }
    }
}
