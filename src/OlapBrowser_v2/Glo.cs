/*
 * Logs the user in through a native login library, stores the returned server, database,
 * credentials and license fields in static settings on Glo, and builds SQL Server connection
 * strings from those settings on demand. LogWaproAdmin drives the sequence. The native call fills
 * two text buffers, the login buffer is parsed first, then the connection buffer. Only after that
 * are the database calls made, because both of them build their connection from the values just
 * stored. The remaining classes are property holders for rows shown in lists and combos, with
 * getters and setters that only read and write a backing field.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;

namespace OlapBrowser_v2
{
    //==========================================================================================================
    #region DbConectionstringBuilder
    //==========================================================================================================
    internal class DbConnectionString
    {
        /// <summary>
        /// Builds the string anew on each call from Glo's current server, database and application
        /// name. A null or empty login selects Windows integrated security and leaves user and
        /// password unset. Otherwise SQL authentication is used with the stored login and password.
        /// </summary>
        private static string GetConnectionString()
        {
            SqlConnectionStringBuilder connectionString = new SqlConnectionStringBuilder();
            if (string.IsNullOrEmpty(Glo.GetDbLogin))
            {
                connectionString.DataSource = Glo.GetNazwaSerwera;
                connectionString.InitialCatalog = Glo.GetNazwaBazy;
                connectionString.ApplicationName = Glo.GetAppName;
                connectionString.IntegratedSecurity = true;
            }
            else
            {
                connectionString.DataSource = Glo.GetNazwaSerwera;
                connectionString.InitialCatalog = Glo.GetNazwaBazy;
                connectionString.ApplicationName = Glo.GetAppName;
                connectionString.UserID = Glo.GetDbLogin;
                connectionString.Password = Glo.GetDbPswd;
            }
            return connectionString.ToString();
        }
        /// <summary>
        /// Read-only entry point for the database calls below; because nothing is cached, values
        /// changed in Glo after login are picked up on the next read.
        /// </summary>
        public static string RetDbConnectionString
        {
            get
            {
                return GetConnectionString();
            }
        }
    }
    #endregion

    //==========================================================================================================
    #region LoginWaproAdmin
    //==========================================================================================================
    internal class LoginWaproAdmin
    {

        /// <summary>
        /// Native login routine: the two StringBuilder arguments are marshalled as writable buffers
        /// that the native code fills with the connection text and the comma-separated login data.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("waproadmin.dll")]
        static extern void LoginApp(IntPtr hwnd,
                         int progKod,
                         int wersja,
                         int nrWspolny,
                         int Jeden,
                         System.Text.StringBuilder connectionString,
                         System.Text.StringBuilder loginParamsString,
                         int nulldac);

        /// <summary>
        /// Native password encoder; its output goes into the Encoded buffer and its int result is
        /// handed back unchanged by Encode.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("waproadmin.dll", EntryPoint = "EncodePWD")]
        static extern Int32 EncodePWD(System.Text.StringBuilder PWD,
                              System.Text.StringBuilder Encoded,
                              Int32 ID1,
                              Int32 ID2);
        /// <summary>
        /// Procedura pobierająca adres procedury Waproadmin
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError = true,
        CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        internal static extern IntPtr GetProcAddress(IntPtr hModule,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)]string procName);

        /// <summary>
        /// Win32 LoadLibrary returns a module handle, or IntPtr.Zero when the library cannot be
        /// loaded.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);




        /// <summary>
        /// Instance wrapper over GetProcAddress; the result is IntPtr.Zero when the name is not
        /// exported by the module.
        /// </summary>
        public IntPtr GetProcAdressWew(IntPtr _hModule, string _procName)
        {
            IntPtr ptr = GetProcAddress(_hModule, _procName);
            return ptr;
        }

        /// <summary>
        /// Instance wrapper that returns the raw handle from LoadLibrary, including IntPtr.Zero on
        /// failure.
        /// </summary>
        public IntPtr LoadLibraryWew(string _dllToLoad)
        {
            IntPtr _handle = LoadLibrary(_dllToLoad);
            return _handle;
        }

        /// <summary>
        /// Passes both buffers and ids straight to EncodePWD, so the encoded text lands in _encode
        /// and the native return value is returned as is.
        /// </summary>
        public int Encode(System.Text.StringBuilder _PWD, System.Text.StringBuilder _encode, Int32 _ID1, Int32 _ID2)
        {
            int retVal = EncodePWD(_PWD, _encode, _ID1, _ID2);
            return retVal;
        }

        /// <summary>
        /// Returns 0 after a login that produced data and 1 when the native call left the login
        /// buffer empty. In the second case none of the parsing or database steps run.
        /// </summary>
        public int LogWaproAdmin(IntPtr Handle)
        {
            var result = 0;
            // Both buffers are pre-sized to 2048 characters, the capacity the native code has for
            // its output.
            var connectionString = new System.Text.StringBuilder(2048);
            var loginString = new System.Text.StringBuilder(2048);
            // Set before the call because the version and window handle passed to LoginApp are
            // read back from Glo.
            Glo.SetWersjaBazy = 17.7804;
            Glo.SetDataKompilacji = "27-06-2013";
            Glo.SetAppFrameHWND = Handle;

            // The version goes in as two ints: the whole part (17) and the fractional part
            // multiplied by 10000 and truncated toward zero. The constants 6, 1 and 0 are passed
            // as they stand.
            LoginApp(Glo.GetAppFrameHWND,
                        6,
                        (int)((Glo.GetWersjaBazy - Math.Truncate(Glo.GetWersjaBazy)) * 10000),
                        (int)Math.Truncate(Glo.GetWersjaBazy),
                        1,
                        connectionString,
                        loginString,
                        0);

            // Empty login data is the only failure check; the connection buffer is not inspected
            // in that case.
            if (loginString.Length == 0) result = 1;

            else
            {
                // OwnerName receives the raw, unparsed connection buffer text.
                Glo.SetOwnerName = connectionString.ToString();
                // Order matters here. The login fields supply the user identifier, and the
                // connection fields supply server, database and credentials. Both must be in Glo
                // before GetGloIdUser and LogUser open connections through DbConnectionString.
                this.GetLoginsParams(loginString);
                
                this.GetConnectParams(connectionString);
                GetGloIdUser();
                LogUser();
            }
            return result;
        }


        /// <summary>
        /// Uzupełnienie właściwości połączania z klasy Waproadmin
        /// </summary>
        private void GetLoginsParams(System.Text.StringBuilder _loginParams)
        {
            // Positional split on commas, so a comma inside a field shifts every later position.
            char _separator = ',';
            // Fields 7 and 8 are skipped, so at least ten fields are needed or an
            // IndexOutOfRangeException is thrown. Example: "u1,2,s,3,0,a,b,x,y,f" sets login u1,
            // variant 2, resource 3, license state 0 and the firm field f.
            string[] info = _loginParams.ToString().Split(_separator);

            Glo.SetUserLogin = info[0];
            // Convert.ToInt16 throws FormatException on empty or non-numeric text and
            // OverflowException outside -32768..32767; the same holds for fields 3 and 4.
            Glo.SetWariant = Convert.ToInt16(info[1]);
            Glo.SetStanowiska = info[2];
            Glo.SetZasob = Convert.ToInt16(info[3]);

            Glo.SetStanLicencji = Convert.ToInt16(info[4]);
            Glo.SetWygasnieOd = info[5];
            Glo.SetWygasnie = info[6];
            Glo.SetLicencjaNaFirme = info[9];

        }

        /// <summary>
        /// Pobiera ID użytkownika z bazy danych wapromag
        /// </summary>
        public static void GetGloIdUser()
        {

            // Uses the connection settings stored by GetConnectParams, so it must run after them.
            SqlConnection cn = new SqlConnection(DbConnectionString.RetDbConnectionString);

            // Always yields one value. It is the user's Id_Uzytkownika when the identifier exists
            // and otherwise the constant 1, so an unknown login ends up with id 1 rather than an
            // error.
            string _query = @"if exists (select 1 from bi_uzytkownik where Identyfikator = @login)
	                                select Id_Uzytkownika from bi_uzytkownik where Identyfikator = @login
                                else
	                                select 1";

            SqlCommand cmd = new SqlCommand(_query, cn);
            // The login goes in as a VarChar parameter rather than being concatenated into the SQL
            // text.
            cmd.Parameters.Add("login", System.Data.SqlDbType.VarChar);
            cmd.Parameters["login"].Value = Glo.GetUserLogin;

            cn.Open();
            // ExecuteScalar takes the first column of the first row, so with duplicate identifiers
            // only the first returned id is used.
            Glo.SetIdUzytkownika = Convert.ToInt32(cmd.ExecuteScalar());
            cn.Close();
        }

        /// <summary>
        /// logowanie aktywności użytkownika
        /// </summary>
        public static void LogUser()
        {
            SqlConnection cn = new SqlConnection(DbConnectionString.RetDbConnectionString);
            // Stored procedure name; the command type below makes ADO.NET call it by name with the
            // single uzytkownik parameter.
            const string query = @"pr_bi_LoginUzytk";

            SqlCommand cmd = new SqlCommand(query, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("uzytkownik", System.Data.SqlDbType.VarChar);
            // Records activity for the login set by GetLoginsParams. Exceptions from Open or the
            // procedure propagate out through LogWaproAdmin.
            cmd.Parameters["uzytkownik"].Value = Glo.GetUserLogin;

            cn.Open();
            cmd.ExecuteNonQuery();
            cn.Close();
        }
        /// <summary>
        /// wylogowanie aktywności użytkownika
        /// </summary>
        public static void LogOutUser()
        {
            // Same call pattern as LogUser with the logout procedure, but database errors are
            // caught here.
            SqlConnection cn = new SqlConnection(DbConnectionString.RetDbConnectionString);
            const string query = @"pr_bi_LogoutUzytk";

            SqlCommand cmd = new SqlCommand(query, cn);
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Parameters.Add("uzytkownik", System.Data.SqlDbType.VarChar);
            cmd.Parameters["uzytkownik"].Value = Glo.GetUserLogin;
            try
            {
                cn.Open();
                cmd.ExecuteNonQuery();
                cn.Close();
            }
            catch (SqlException e)
            {
                // Only SqlException is caught. Its message goes to MSG.Blad only when Glo.DEBUG
                // equals 1; otherwise the failure is silent. Other exception types still
                // propagate.
                if (Glo.DEBUG == 1) MSG.Blad(e.Message);
            }
        }

        /// <summary>
        /// Uzupełnienie właściwości połączania z klasy Waproadmin
        /// </summary>
        private void GetConnectParams(System.Text.StringBuilder _connection)
        {
            // Expected shape is four values separated by commas or semicolons, followed by a
            // key=value pair. For example, "srv,db,usr,pw;App=Browser" gives server srv, database
            // db, login usr, password pw and application name Browser.
            string conn = _connection.ToString();


            // Both separators are treated alike, so a value containing ',' or ';' splits into
            // extra fields and shifts the ones after it. Fewer than five fields throws
            // IndexOutOfRangeException.
            string[] connectParam = conn.Split(',', ';');
            Glo.SetNazwaSerwera = connectParam[0];


            Glo.SetNazwaBazy = connectParam[1];


            // An empty login here makes DbConnectionString choose integrated security and ignore
            // the stored password.
            Glo.SetDbLogin = connectParam[2];


            Glo.SetDbPswd = connectParam[3];

            // Only the text between the first and second '=' is kept. A fifth field without '='
            // throws IndexOutOfRangeException.
            string[] AppNameParam = connectParam[4].Split('=');

            Glo.SetAppName = AppNameParam[1];
        }
    }
    #endregion

    //==========================================================================================================
    #region ListAnalizyUzytk
    //==========================================================================================================
    public class ListAnalizyUzytk : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Change event for data binding. NotifyPropertyChanged raises it with the given property
        /// name when a handler is attached and does nothing when none is; the same pattern repeats
        /// in every row class below.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }


        /// <summary>
        /// Backing fields for the properties below. Some property names differ from their fields
        /// (UIdUzytkownik reads _uIdUzytkownika), and bindings must use the property names.
        /// </summary>
        private int _idUzytkAnalizy;
        private int _idGrupy;
        private string _nazwaAnalizy;
        private string _opisAnalizy;
        private int _czyWidok;
        private int _czyPredef;
        private int _kodPredef;
        private string _link;
        private int _uIdAnalizy;
        private int _uIdUzytkownika;
        private string _cubSciezka;
        private string _dostep;
        private string _dataGeneracji;
        private string _nazwaWidoku;
        private int _idWidoku;
        private string _warunek;



        public int IdUzytkAnalizy
        {
            get { return _idUzytkAnalizy; }
            set { _idUzytkAnalizy = value; }
        }

        public int IdGrupy
        {
            get { return _idGrupy; }
            set { _idGrupy = value; }
        }

        public int UIdAnalizy
        {
            get { return _uIdAnalizy; }
            set { _uIdAnalizy = value; }
        }

        public string NazwaAnalizy
        {
            get { return _nazwaAnalizy; }
            set { _nazwaAnalizy = value; }
        }


        public string OpisAnalizy
        {
            get { return _opisAnalizy; }
            set { _opisAnalizy = value; }
        }

        public int CzyWidok
        {
            get { return _czyWidok; }
            set { _czyWidok = value; }
        }

        public int CzyPredef
        {
            get { return _czyPredef; }
            set { _czyPredef = value; }
        }

        public int KodPredef
        {
            get { return _kodPredef; }
            set { _kodPredef = value; }
        }

        public string Link
        {
            get { return _link; }
            set { _link = value; }
        }

        public int UIdUzytkownik
        {
            get { return _uIdUzytkownika; }
            set { _uIdUzytkownika = value; }
        }

        public string CubSciezka
        {
            get { return _cubSciezka; }
            set { _cubSciezka = value; }
        }

        public string Dostep
        {
            get { return _dostep; }
            set { _dostep = value; }
        }

        public string DataGeneracji
        {
            get { return _dataGeneracji; }
            set { _dataGeneracji = value; }
        }

        public string NazwaWidoku
        {
            get { return _nazwaWidoku; }
            set { _nazwaWidoku = value; }
        }

        public int IdWidoku
        {
            get { return _idWidoku; }
            set { _idWidoku = value; }
        }

        public string Warunek
        {
            get { return _warunek; }
            set { _warunek = value; }
        }
    }
    #endregion

    //==========================================================================================================
    #region ListPolaWidoku
    //==========================================================================================================
    public class ListPolaWidoku : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds a field name paired with an access flag; Dostep is a bool here, unlike the string
        /// Dostep on ListAnalizyUzytk.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private string _nazwaPola;
        private bool _dostep;

        public string NazwaPola
        {
            get { return _nazwaPola; }
            set { _nazwaPola = value; }
        }

        public bool Dostep
        {
            get { return _dostep; }
            set { _dostep = value; }
        }
    }
    #endregion

    //==========================================================================================================
    #region ListWybraneMiary
    //==========================================================================================================
    public class ListWybraneMiary : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds a measure definition id together with two separate name strings, Nazwa and
        /// NazwaWlasna.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private int _idDefMiary;
        private string _nazwa;
        private string _nazwaWlasna;

        public int IdDefMiary
        {
            get { return _idDefMiary; }
            set { _idDefMiary = value; }
        }

        public string Nazwa
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }

        public string NazwaWlasna
        {
            get { return _nazwaWlasna; }
            set { _nazwaWlasna = value; }
        }
    }
    #endregion

    //==========================================================================================================
    #region ListComboZakresCzasu
    //==========================================================================================================
    public class ListComboZakresCzasu : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        int _id;
        string _nazwa;

        /// <summary>
        /// This is the only constructor, so every item is created as a complete id/name pair; ID
        /// and NAZWA are the property names a bound combo reads.
        /// </summary>
        public ListComboZakresCzasu(int id, string nazwa)
        {
            ID = id;
            NAZWA = nazwa;
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        public string NAZWA
        {
            get { return _nazwa; }
            set { _nazwa = value; }
        }
    }
    #endregion

    //==========================================================================================================
    #region ListDimWybrane, ListLevelWybrane
    //==========================================================================================================
    public class ListDimWybrane : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds a dimension definition id and a name string.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private int _idDefWymiar;
        private string _nazwaWlasna;

        public int IdDefWymiar
        {
            get { return _idDefWymiar; }
            set { _idDefWymiar = value; }
        }

        public string NazwaWlasna
        {
            get { return _nazwaWlasna; }
            set { _nazwaWlasna = value; }
        }
    }

    public class ListLevelWybrane : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Carries the same IdDefWymiar and NazwaWlasna pair as ListDimWybrane, plus IdDefPoziom.
        /// </summary>
        private int _idDefWymiar;
        private int _idDefPoziom;
        private string _nazwaWlasna;

        public int IdDefWymiar
        {
            get { return _idDefWymiar; }
            set { _idDefWymiar = value; }
        }

        public int IdDefPoziom
        {
            get { return _idDefPoziom; }
            set { _idDefPoziom = value; }
        }

        public string NazwaWlasna
        {
            get { return _nazwaWlasna; }
            set { _nazwaWlasna = value; }
        }
    }
    #endregion

    #region ListWaproDbState
    //==========================================================================================================
    namespace List
    {
        /// <summary>
        /// Empty class declared in the nested namespace, so its full name is
        /// OlapBrowser_v2.List.ListWaproDbState; with no modifier it is internal.
        /// </summary>
        class ListWaproDbState
        {
        }
    }
    #endregion

    //==========================================================================================================
    #region ListGrupyAnaliz
    //==========================================================================================================
    class ListGrupyAnaliz : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The class has no access modifier, so unlike most row classes here it is internal to the
        /// assembly.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private int _czyWidok;
        private int _idGrupy;
        private string _nazwaGrupy;
        private string _opisGrupy;
        private int _ulubione;
        /// <summary>
        /// mag, fakir, kaper, gang and best are lower-case int properties, and binding must match
        /// those names exactly as written.
        /// </summary>
        private int _mag;
        private int _fakir;
        private int _kaper;
        private int _gang;
        private int _best;
        private bool _enable;

        public int CzyWidok
        {
            get { return _czyWidok; }
            set { _czyWidok = value; }
        }

        public int IdGrupy
        {
            get { return _idGrupy; }
            set { _idGrupy = value; }
        }

        public string NazwaGrupy
        {
            get { return _nazwaGrupy; }
            set { _nazwaGrupy = value; }
        }

        public string OpisGrupy
        {
            get { return _opisGrupy; }
            set { _opisGrupy = value; }
        }

        public int Ulubione
        {
            get { return _ulubione; }
            set { _ulubione = value; }
        }

        public int mag
        {
            get { return _mag; }
            set { _mag = value; }
        }

        public int fakir
        {
            get { return _fakir; }
            set { _fakir = value; }
        }

        public int kaper
        {
            get { return _kaper; }
            set { _kaper = value; }
        }

        public int gang
        {
            get { return _gang; }
            set { _gang = value; }
        }

        public int best
        {
            get { return _best; }
            set { _best = value; }
        }

        public bool enable
        {
            get { return _enable; }
            set { _enable = value; }
        }
    }
    #endregion

    //==========================================================================================================
    #region ListMiaryZaleznosc
    //==========================================================================================================
    public class ListMiaryZaleznosc : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Pairs two measure ids. The public names IdMiaryNadrzednej and IdMiaryZaleznej drop the
        /// Def that their backing fields carry.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        private int _idDefMiaryNadrzednej;
        private int _idDefMiaryZaleznej;

        public int IdMiaryNadrzednej
        {
            get { return _idDefMiaryNadrzednej; }
            set { _idDefMiaryNadrzednej = value; }
        }

        public int IdMiaryZaleznej
        {
            get { return _idDefMiaryZaleznej; }
            set { _idDefMiaryZaleznej = value; }
        }
    }
    #endregion

    //==========================================================================================================
    #region ListUser + ListUserDostep
    //==========================================================================================================
    public class ListUser : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Backing fields for the identifier, the name and position strings, the numeric id and the
        /// Haslo string, each exposed through a plain get/set.
        /// </summary>
        private string _identyfikator;
        private string _imie;
        private string _nazwisko;
        private string _stanowisko;
        private int _idUzytkownika;
        private string _haslo;

        public string Identyfikator
        {
            get { return _identyfikator; }
            set { _identyfikator = value; }
        }

        public string Imie
        {
            get { return _imie; }
            set { _imie = value; }
        }

        public string Nazwisko
        {
            get { return _nazwisko; }
            set { _nazwisko = value; }
        }

        public string Stanowisko
        {
            get { return _stanowisko; }
            set { _stanowisko = value; }
        }

        public int IdUzytkownika
        {
            get { return _idUzytkownika; }
            set { _idUzytkownika = value; }
        }

        public string Haslo
        {
            get { return _haslo; }
            set { _haslo = value; }
        }
    }

    public class ListUserDostep : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Per-user access row: a bool Dostep paired with the same Identyfikator and IdUzytkownika
        /// properties that ListUser has.
        /// </summary>
        private bool _dostep;
        private string _identyfikator;
        private int _idUzytkownika;

        public bool Dostep
        {
            get { return _dostep; }
            set { _dostep = value; }
        }

        public string Identyfikator
        {
            get { return _identyfikator; }
            set { _identyfikator = value; }
        }

        public int IdUzytkownika
        {
            get { return _idUzytkownika; }
            set { _idUzytkownika = value; }
        }
    }
    #endregion
}
