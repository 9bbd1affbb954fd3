/*
 * Holds one column setting of an analytical view: a field name, two flags and a summary type kept
 * as plain text. Each setter passes its backing field by reference to SetPropertyValue from
 * PropertyChangedBase, together with the property name as a string, so that string must be changed
 * whenever a property is renamed.
 */
using System.ComponentModel.DataAnnotations;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Base;

namespace PELSANIA.RALSAVEL.ANALIZY {
    public class AnalKolumnaWidokuAnalitycznego : PropertyChangedBase {
        string nazwaPola;
        public string NazwaPola {
            get { return nazwaPola; }
            set { SetPropertyValue(ref nazwaPola, value, "NazwaPola"); }
        }
        bool dostep;
        public bool Dostep {
            get { return dostep; }
            set { SetPropertyValue(ref dostep, value, "Dostep"); }
        }
        bool klucz;
        public bool Klucz {
            get { return klucz; }
            set { SetPropertyValue(ref klucz, value, "Klucz"); }
        }
        string typPodsumowania;
        public string TypPodsumowania {
            get { return typPodsumowania; }
            set { SetPropertyValue(ref typPodsumowania, value, "TypPodsumowania"); }
        }
    }
}
