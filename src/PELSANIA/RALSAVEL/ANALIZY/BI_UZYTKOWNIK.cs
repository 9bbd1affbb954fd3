/*
 * Holds one user's record in memory: identity, job, activity and login data, session details and a
 * few boolean switches. It is not a persistent XPO object. Every setter goes through
 * PropertyChangedBase.SetPropertyValue with the property name written as a literal. The
 * constructor fills most string fields with empty strings and sets flag defaults. As a result, a
 * freshly created instance can be bound or compared without null checks on those fields. The
 * exception is HASLOS, which the constructor does not set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Base;

namespace PELSANIA.RALSAVEL.ANALIZY {
    public class BI_UZYTKOWNIK : PropertyChangedBase {
        string fIDENTYFIKATOR;
        string fNAZWISKO;
        string fIMIE;
        string fSTANOWISKO;
        /// <summary>
        /// Unlike the int and bool flags next to it, this activity marker is a string and starts as
        /// an empty string, not a yes/no value.
        /// </summary>
        string fCZY_AKTYWNY;
        int fID_UZYTKOWNIKA;
        string fADRES_IP;
        /// <summary>
        /// Login state is an int, not a bool, so values other than 0 and 1 are not ruled out here.
        /// </summary>
        int fCZY_ZALOGOWANY;
        int fNR_SPID;
        DateTime? fLOGIN_TIME;
        string fHOSTPROCESS;
        bool fTELEMETRIA_ZGODA;
        string fHASLOS;
        bool fCZY_HASLO_ZMIEN;

        public string IDENTYFIKATOR {
            get { return fIDENTYFIKATOR; }
            set {
                SetPropertyValue(ref fIDENTYFIKATOR, value, "IDENTYFIKATOR");
            }
        }

        public string NAZWISKO {
            get { return fNAZWISKO; }
            set {
                SetPropertyValue(ref fNAZWISKO, value, "NAZWISKO");
            }
        }

        public string IMIE {
            get { return fIMIE; }
            set {
                SetPropertyValue(ref fIMIE, value, "IMIE");
            }
        }

        public string STANOWISKO {
            get { return fSTANOWISKO; }
            set {
                SetPropertyValue(ref fSTANOWISKO, value, "STANOWISKO");
            }
        }

        public string CZY_AKTYWNY {
            get { return fCZY_AKTYWNY; }
            set {
                SetPropertyValue(ref fCZY_AKTYWNY, value, "CZY_AKTYWNY");
            }
        }

        public int ID_UZYTKOWNIKA {
            get { return fID_UZYTKOWNIKA; }
            set {
                SetPropertyValue(ref fID_UZYTKOWNIKA, value, "ID_UZYTKOWNIKA");
            }
        }

        public string ADRES_IP {
            get { return fADRES_IP; }
            set {
                SetPropertyValue(ref fADRES_IP, value, "ADRES_IP");
            }
        }

        /// <summary>
        /// The int type means any integer can be stored here, and the constructor starts it at 0.
        /// </summary>
        public int CZY_ZALOGOWANY {
            get { return fCZY_ZALOGOWANY; }
            set {
                SetPropertyValue(ref fCZY_ZALOGOWANY, value, "CZY_ZALOGOWANY");
            }
        }

        public int NR_SPID {
            get { return fNR_SPID; }
            set {
                SetPropertyValue(ref fNR_SPID, value, "NR_SPID");
            }
        }

        public DateTime? LOGIN_TIME {
            get { return fLOGIN_TIME; }
            set {
                SetPropertyValue(ref fLOGIN_TIME, value, "LOGIN_TIME");
            }
        }

        public string HOSTPROCESS {
            get { return fHOSTPROCESS; }
            set {
                SetPropertyValue(ref fHOSTPROCESS, value, "HOSTPROCESS");
            }
        }

        public bool TELEMETRIA_ZGODA {
            get { return fTELEMETRIA_ZGODA; }
            set {
                SetPropertyValue(ref fTELEMETRIA_ZGODA, value, "TELEMETRIA_ZGODA");
            }
        }

        public string HASLOS {
            get { return fHASLOS; }
            set {
                SetPropertyValue(ref fHASLOS, value, "HASLOS");
            }
        }

        public bool CZY_HASLO_ZMIEN {
            get { return fCZY_HASLO_ZMIEN; }
            set {
                SetPropertyValue(ref fCZY_HASLO_ZMIEN, value, "CZY_HASLO_ZMIEN");
            }
        }

        /// <summary>
        /// Admin status comes only from the numeric id: ID_UZYTKOWNIKA 1 gives true and any other
        /// value gives false. A new instance has id 0, so it is not an admin until the id is
        /// assigned.
        /// </summary>
        public bool IsAdmin {
            get { return ID_UZYTKOWNIKA == 1; }
        }

        /// <summary>
        /// ID_UZYTKOWNIKA and HASLOS are not assigned here, so they keep their defaults of 0 and
        /// null. CZY_HASLO_ZMIEN starts true while TELEMETRIA_ZGODA starts false.
        /// </summary>
        public BI_UZYTKOWNIK() {
            IDENTYFIKATOR = "";
            IMIE = "";
            NAZWISKO = "";
            STANOWISKO = "";
            CZY_AKTYWNY = "";
            ADRES_IP = "";
            NR_SPID = 0;
            CZY_ZALOGOWANY = 0;
            HOSTPROCESS = "";
            TELEMETRIA_ZGODA = false;
            CZY_HASLO_ZMIEN = true;

            // Set to null explicitly so that no login time is shown until a real one is assigned.
            LOGIN_TIME = null;
        }
    }

}
