/*
 * Describes one analysis available to a user. It combines the user's link id, the analysis group
 * and group type, the analysis name and description, the view data, a filter condition and access
 * text. The class has no constructor and no logic. Strings therefore start as null, ints start at
 * 0, and TypGrupy starts at the enum's zero value. Each setter hands its field, the value and the
 * property name to PropertyChangedBase.SetPropertyValue.
 */
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Base;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Enumerators;

namespace PELSANIA.RALSAVEL.ANALIZY {
    public class BI_UZYTK_ANALIZA : PropertyChangedBase {
        int fID_UZYTK_ANALIZY;
        public int ID_UZYTK_ANALIZY {
            get { return fID_UZYTK_ANALIZY; }
            set {
                SetPropertyValue(ref fID_UZYTK_ANALIZY, value, "ID_UZYTK_ANALIZY");
            }
        }
        int fID_DEF_GRUPA_ANALIZ;
        public int ID_DEF_GRUPA_ANALIZ {
            get { return fID_DEF_GRUPA_ANALIZ; }
            set {
                SetPropertyValue(ref fID_DEF_GRUPA_ANALIZ, value, "ID_DEF_GRUPA_ANALIZ");
            }
        }
        /// <summary>
        /// Until it is assigned, this holds 0, which is neither Pivot (1) nor Grid (2). Code that
        /// switches on it should expect an unset value.
        /// </summary>
        AnalizaTypGrupy typGrupy;
        public AnalizaTypGrupy TypGrupy {
            get { return typGrupy; }
            set {
                SetPropertyValue(ref typGrupy, value, "TypGrupy");
            }
        }
        int uIdAnalizy;
        public int UIdAnalizy {
            get { return uIdAnalizy; }
            set {
                SetPropertyValue(ref uIdAnalizy, value, "UIdAnalizy");
            }
        }
        string nazwaAnalizy;
        public string NazwaAnalizy {
            get { return nazwaAnalizy; }
            set {
                SetPropertyValue(ref nazwaAnalizy, value, "NazwaAnalizy");
            }
        }
        string opisAnalizy;
        public string OpisAnalizy {
            get { return opisAnalizy; }
            set {
                SetPropertyValue(ref opisAnalizy, value, "OpisAnalizy");
            }
        }
        /// <summary>
        /// Yes/no style settings such as this, CzyPredef and CzyFiltr are stored as ints, and
        /// nothing here limits them to 0 or 1.
        /// </summary>
        int czyWidok;
        public int CzyWidok {
            get { return czyWidok; }
            set {
                SetPropertyValue(ref czyWidok, value, "CzyWidok");
            }
        }
        int czyPredef;
        public int CzyPredef {
            get { return czyPredef; }
            set {
                SetPropertyValue(ref czyPredef, value, "CzyPredef");
            }
        }
        int kodPredef;
        public int KodPredef {
            get { return kodPredef; }
            set {
                SetPropertyValue(ref kodPredef, value, "KodPredef");
            }
        }
        string link;
        public string Link {
            get { return link; }
            set {
                SetPropertyValue(ref link, value, "Link");
            }
        }
        /// <summary>
        /// The backing field ends in "a" but the property and its notification name end in "k". The
        /// string passed to SetPropertyValue follows the property name.
        /// </summary>
        int uIdUzytkownika;
        public int UIdUzytkownik {
            get { return uIdUzytkownika; }
            set {
                SetPropertyValue(ref uIdUzytkownika, value, "UIdUzytkownik");
            }
        }
        /// <summary>
        /// The path is kept as raw text, and nothing here checks or normalises it.
        /// </summary>
        string cubSciezka;
        public string CubSciezka {
            get { return cubSciezka; }
            set {
                SetPropertyValue(ref cubSciezka, value, "CubSciezka");
            }
        }
        string dostep;
        public string Dostep {
            get { return dostep; }
            set {
                SetPropertyValue(ref dostep, value, "Dostep");
            }
        }
        /// <summary>
        /// The generation date is kept as text, so no parsing or date validation happens in this
        /// class.
        /// </summary>
        string dataGeneracji;
        public string DataGeneracji {
            get { return dataGeneracji; }
            set {
                SetPropertyValue(ref dataGeneracji, value, "DataGeneracji");
            }
        }
        string nazwaWidoku;
        public string NazwaWidoku {
            get { return nazwaWidoku; }
            set {
                SetPropertyValue(ref nazwaWidoku, value, "NazwaWidoku");
            }
        }
        int idWidoku;
        public int IdWidoku {
            get { return idWidoku; }
            set {
                SetPropertyValue(ref idWidoku, value, "IdWidoku");
            }
        }
        /// <summary>
        /// The condition is free text, stored as given.
        /// </summary>
        string warunek;
        public string Warunek {
            get { return warunek; }
            set {
                SetPropertyValue(ref warunek, value, "Warunek");
            }
        }
        int czyFiltr;
        public int CzyFiltr {
            get { return czyFiltr; }
            set {
                SetPropertyValue(ref czyFiltr, value, "CzyFiltr");
            }
        }
    }

}
