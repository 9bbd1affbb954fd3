namespace PELSANIA.RALSAVEL.ANALIZY {
    /// <summary>
    /// Klasa konfiguratora wydruku analizy
    /// </summary>
    public class PrintConfiguration {
        /// <summary>
        /// Okresla, czy drukować nagłówki kolumn pivota
        /// </summary>
        public bool PokazNaglowkiKolumn { get; private set; }
        /// <summary>
        /// Okresla, czy drukować nagłówki danych pivota
        /// </summary>
        public bool PokazNaglowkiDanych { get; private set; }
        /// <summary>
        /// Okresla, czy drukować nagłówki filtrów pivota
        /// </summary>
        public bool PokazNaglowkiFiltrow { get; private set; }
        /// <summary>
        /// Okresla, czy drukować nagłówki wierszy pivota
        /// </summary>
        public bool PokazNaglowkiWierszy { get; private set; }
        /// <summary>
        /// Okresla, czy drukować informację o filtrach w pivocie
        /// </summary>
        public bool InformacjaOFiltrach { get; private set; }
        /// <summary>
        /// Okresla, czy drukować ilość stron w wydruku
        /// </summary>
        public bool IloscStron { get; private set; }
        /// <summary>
        /// Okresla, czy drukować datę i czas wykonania wydruku
        /// </summary>
        public bool DataCzasWydruku { get; private set; }
        /// <summary>
        /// Okresla, czy drukować wykres
        /// </summary>
        public bool DrukujWykres { get; private set; }
        /// <summary>
        /// Nazwa wydruku
        /// </summary>
        public string NazwaWydruku { get; private set; }

        /// <summary>
        /// All settings are fixed here. Private setters mean that a changed option needs a new
        /// instance. Arguments follow the order of the properties above. Eight of them are bools,
        /// so swapped arguments still compile. NazwaWydruku is stored as given, null included.
        /// </summary>
        public PrintConfiguration(bool pokazNaglowkiKolumn, bool pokazNaglowkiDanych, bool pokazNaglowkiFiltrow, bool pokazNaglowkiWierszy, bool informacjaOFiltrach, bool iloscStron, bool dataCzasWydruku, bool drukujWykres, string nazwaWydruku) {
            PokazNaglowkiKolumn = pokazNaglowkiKolumn;
            PokazNaglowkiDanych = pokazNaglowkiDanych;
            PokazNaglowkiFiltrow = pokazNaglowkiFiltrow;
            PokazNaglowkiWierszy = pokazNaglowkiWierszy;
            InformacjaOFiltrach = informacjaOFiltrach;
            IloscStron = iloscStron;
            DataCzasWydruku = dataCzasWydruku;
            DrukujWykres = drukujWykres;
            NazwaWydruku = nazwaWydruku;
        }

    }
}
