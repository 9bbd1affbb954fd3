/*
 * Plain data holders for a configuration list: a titled group holding items, where each item
 * carries a description, a value, a type, a parameter value, a list of allowed values and display
 * flags that all start as false.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using WaproUpdateData;

namespace WaproUpdateMain
{
    public class KonfiguracjaLista
    {
        public string opis { get; set; }
        /// <summary>
        /// Created empty in the constructor, so it is never null right after construction.
        /// </summary>
        public List<KonfiguracjaLista_pozycja> lista_pozycji { get; set; }

        public KonfiguracjaLista()
        {
            lista_pozycji = new List<KonfiguracjaLista_pozycja>();
        }
    }
    public class KonfiguracjaLista_pozycja
    {
        public string opis { get; set; }
        public string wartosc { get; set; }
        public string typ { get; set; }
        public string wartosc_parametru { get; set; }
        /// <summary>
        /// Filled only through dodaj_wartosc; zwoc_liste_wartosci hands out this same list
        /// instance, so changes made by callers show up here too.
        /// </summary>
        private List<string> lista_wartoscci;
        public bool opcja_button { get; set; }
        public bool blokuj { get; set; }
        public bool haslo { get; set; }
        public bool aktywne { get; set; }
        public KonfiguracjaLista_pozycja()
        {
            wartosc = "";
            wartosc_parametru = "";
            lista_wartoscci = new List<string>();
            opcja_button = false;
            blokuj = false;
            haslo = false;
            aktywne = false;
        }
        public void dodaj_wartosc(string _wartosc)
        {
            lista_wartoscci.Add(_wartosc);
        }
        public List<string> zwoc_liste_wartosci()
        {
            return lista_wartoscci;
        }
    }
}
