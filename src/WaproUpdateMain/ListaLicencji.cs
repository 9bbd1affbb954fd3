/*
 * Holds a process-wide list of license records that starts empty when the class is first used.
 * Callers fill it, and the list is cleared in place. After an extension, the renewal code in
 * ListaLicencjiPrzedluz removes the matching record from it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using PELSANIA.RALSAVEL.Administrator;
using WaproUpdateData;

namespace WaproUpdateMain
{
    public static class ListaLicencji
    {
        /// <summary>
        /// The list instance is never replaced: the setter is private and only the static
        /// constructor assigns it, so references held elsewhere stay valid after a clear.
        /// </summary>
        public static List<Licencja> Licencje { get; private set; }

        static ListaLicencji()
        {
            Licencje = new List<Licencja>();
        }

        public class Licencja
        {
            public int prgkod { get; set; }
            public string nazwa { get; set; }
            public string wersja { get; set; }
            public string numer { get; set; }
            public WaproAdmin.LicenseVariant wariant { get; set; }
            public bool wariant365 { get; set; }
            public WaproAdmin.LicenseType? typ { get; set; }
            public DateTime? data_waznosci { get; set; }
            public WaproAdmin.LicenseState stan { get; set; }
            public string waznosc_opis { get; set; }
        }

        /// <summary>
        /// Empties the list in place and does not create a new list object.
        /// </summary>
        public static void wyczysc()
        {
            Licencje.Clear();
        }
    }
}
