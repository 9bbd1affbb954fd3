/*
 * Holds the analysis group model, a plain in-memory class with notifying setters, together with
 * two XPO persistent classes, FIRMA and MAGAZYN. The two persistent classes are joined one-to-many
 * through the association named "FIRMAReferencesMAGAZYN". FIRMA exposes its warehouses as a
 * collection, and each MAGAZYN holds a reference back to its FIRMA. Both persistent classes need a
 * Session when created. In them, SetPropertyValue takes the name first, which is XPO's own
 * overload, unlike the base class order used in AnalDefGrupaAnaliz.
 */
using System.ComponentModel.DataAnnotations;
using DevExpress.Xpo;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Base;

namespace PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel {
    /// <summary>
    /// Every flag or counter here is an int except Enable, which is a bool. Because it derives from
    /// PropertyChangedBase rather than XPLiteObject, it is not tied to any Session.
    /// </summary>
    public class AnalDefGrupaAnaliz : PropertyChangedBase {
        int czyWidok;
        int idGrupy;
        string nazwaGrupy;
        string opisGrupy;
        int ulubione;
        int mag;
        int fakir;
        int kaper;
        int gang;
        int best;
        int mobile;
        bool enable;

        public int CzyWidok {
            get { return czyWidok; }
            set { SetPropertyValue(ref czyWidok, value, "CzyWidok"); }
        }

        public int IdGrupy {
            get { return idGrupy; }
            set { SetPropertyValue(ref idGrupy, value, "IdGrupy"); }
        }

        public string NazwaGrupy {
            get { return nazwaGrupy; }
            set { SetPropertyValue(ref nazwaGrupy, value, "NazwaGrupy"); }
        }

        public string OpisGrupy {
            get { return opisGrupy; }
            set { SetPropertyValue(ref opisGrupy, value, "OpisGrupy"); }
        }

        public int Ulubione {
            get { return ulubione; }
            set { SetPropertyValue(ref ulubione, value, "Ulubione"); }
        }

        public int Mag {
            get { return mag; }
            set { SetPropertyValue(ref mag, value, "Mag"); }
        }

        public int Fakir {
            get { return fakir; }
            set { SetPropertyValue(ref fakir, value, "Fakir"); }
        }

        public int Kaper {
            get { return kaper; }
            set { SetPropertyValue(ref kaper, value, "Kaper"); }
        }

        public int Gang {
            get { return gang; }
            set { SetPropertyValue(ref gang, value, "Gang"); }
        }

        public int Best {
            get { return best; }
            set { SetPropertyValue(ref best, value, "Best"); }
        }

        public int Mobile {
            get { return mobile; }
            set { SetPropertyValue(ref mobile, value, "Mobile"); }
        }

        public bool Enable {
            get { return enable; }
            set { SetPropertyValue(ref enable, value, "Enable"); }
        }

    }

    /// <summary>
    /// Firma
    /// </summary>
    public class FIRMA : XPLiteObject {
        /// <summary>
        /// The object belongs to the session passed in, and loading or saving it goes through that
        /// session.
        /// </summary>
        public FIRMA(Session session) : base(session) { }
        int fID_FIRMY;
        /// <summary>
        /// Key(true) lets XPO generate the key value, and AutoGenerateField=false keeps the column
        /// out of automatically generated layouts.
        /// </summary>
        [DevExpress.Xpo.Key(true), Display(AutoGenerateField = false)]
        public int ID_FIRMY {
            get { return fID_FIRMY; }
            set { SetPropertyValue("ID_FIRMY", ref fID_FIRMY, value); }
        }
        string fNAZWA;
        /// <summary>
        /// Size(50) sets the stored string length for this column, and the Display name sets its
        /// caption.
        /// </summary>
        [Size(50), Display(Name = "Nazwa")]
        public string NAZWA {
            get { return fNAZWA; }
            set { SetPropertyValue("NAZWA", ref fNAZWA, value); }
        }
        string fNAZWA_PELNA;
        [Size(260), Display(Name = "Nazwa pełna")]
        public string NAZWA_PELNA {
            get { return fNAZWA_PELNA; }
            set { SetPropertyValue("NAZWA_PELNA", ref fNAZWA_PELNA, value); }
        }
        string fNIP;
        [Size(20), Display(Name = "Nip")]
        public string NIP {
            get { return fNIP; }
            set { SetPropertyValue("NIP", ref fNIP, value); }
        }
        /// <summary>
        /// As a byte, MAG can only hold values from 0 to 255. The same limit applies to FAKIR.
        /// </summary>
        byte fMAG;
        public byte MAG {
            get { return fMAG; }
            set { SetPropertyValue("MAG", ref fMAG, value); }
        }
        byte fFAKIR;
        public byte FAKIR {
            get { return fFAKIR; }
            set { SetPropertyValue("FAKIR", ref fFAKIR, value); }
        }
        /// <summary>
        /// The association name must be exactly the same as the one on MAGAZYN.ID_FIRMY, and the
        /// string given to GetCollection must match this property's name. The collection is
        /// read-only as a property, so items are added through the collection itself or by setting
        /// a warehouse's ID_FIRMY.
        /// </summary>
        [DevExpress.Xpo.Association("FIRMAReferencesMAGAZYN"), Display(AutoGenerateField = false)]
        public XPCollection<MAGAZYN> MAGAZYNs {
            get { return GetCollection<MAGAZYN>("MAGAZYNs"); }
        }
    }

    /// <summary>
    /// Magazyn
    /// </summary>
    public class MAGAZYN : XPLiteObject {
        /// <summary>
        /// Like FIRMA, a warehouse lives in the session it was created with.
        /// </summary>
        public MAGAZYN(Session session) : base(session) { }
        int fID_MAGAZYNU;
        [DevExpress.Xpo.Key(true), Display(AutoGenerateField = false)]
        public int ID_MAGAZYNU {
            get { return fID_MAGAZYNU; }
            set { SetPropertyValue("ID_MAGAZYNU", ref fID_MAGAZYNU, value); }
        }
        /// <summary>
        /// Despite its name, the field holds a FIRMA object, not an int. Through the association,
        /// setting it puts this warehouse into that company's MAGAZYNs collection.
        /// </summary>
        FIRMA fID_FIRMY;
        [DevExpress.Xpo.Association("FIRMAReferencesMAGAZYN"), Display(AutoGenerateField = false)]
        public FIRMA ID_FIRMY {
            get { return fID_FIRMY; }
            set { SetPropertyValue("ID_FIRMY", ref fID_FIRMY, value); }
        }
        string fNAZWA;
        [Size(50), Display(Name = "Nazwa")]
        public string NAZWA {
            get { return fNAZWA; }
            set { SetPropertyValue("NAZWA", ref fNAZWA, value); }
        }
        /// <summary>
        /// SYMBOL is limited to 50 characters by Size(50), the same as NAZWA.
        /// </summary>
        string fSYMBOL;
        [Size(50), Display(Name = "Symbol")]
        public string SYMBOL {
            get { return fSYMBOL; }
            set { SetPropertyValue("SYMBOL", ref fSYMBOL, value); }
        }
    }

}
