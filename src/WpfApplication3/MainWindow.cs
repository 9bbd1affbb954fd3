/*
 * Hosts a multi-tab SQL query window in WPF. Each tab gets its own editor, zoom slider, error box
 * and result area, all built at run time and kept in string-keyed dictionaries whose keys end in
 * the tab's number, which TabNr reads back from the selected tab's Name "ti_N". A query first
 * passes through RunSQL, which screens the text for listed words, and then through
 * WykonajZapytanieSQL, which splits the script into GO batches, runs each over the shared
 * connection field and turns every returned table into a grid via NewDataGrid and
 * GridStylNaglowek; SQL errors replace the grids with the tab's error box. The static server,
 * database and credential properties are shared with the login window, and Parametry can preset
 * them from startup arguments. Any method that indexes the dictionaries needs the tab's controls
 * to exist first, and NewQuery builds them when it creates a tab.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace WpfApplication3 {
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : global::System.Windows.Window {
        /// <summary>
        /// Connection wrapper shared by WykonajZapytanieSQL, its retry branch and RunRolaAPP.
        /// RunRolaAPP can assign a fresh wrapper here partway through a run, and every command
        /// built afterwards from scd_docelowe.conn then uses that newer connection.
        /// </summary>
        private SqlCommandConn scd_docelowe;
        /// <summary>
        /// Receives a DataSet only through ResultCallback; nothing else in this class reads or
        /// writes it.
        /// </summary>
        public System.Data.DataSet ds_main;
        /// <summary>
        /// Server name shared across windows. When it is non-null, RunSQL and WykonajZapytanieSQL
        /// copy it into the server combo before connecting, so a value set from the arguments or by
        /// the combo handler wins over the text the combo shows.
        /// </summary>
        public static string Server { get; set; }

        /// <summary>
        /// Login name. When it is null or empty, RunRolaAPP activates the application role on the
        /// connection before each batch; any other value skips that step.
        /// </summary>
        public static string User { get; set; }

        /// <summary>
        /// Password, passed together with User to every SqlCommandConn created here.
        /// </summary>
        public static string Haslo { get; set; }

        /// <summary>
        /// Script file to open when the window loads. Parametry sets it for one or five startup
        /// arguments, and WindowsLoaded then opens it instead of an empty tab.
        /// </summary>
        public static string Plik { get; set; }

        /// <summary>
        /// Set to true just before RunSQL shows the login window because no server is known.
        /// </summary>
        public static bool DodatkoweLogowanie { get; set; }

        /// <summary>
        /// Per-tab RichTextBox keyed "Textbox_Command" + tab number. Znajdz, SzukanieApostrof and
        /// the combo handlers work on these, while queries are read from SyntaxList.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.RichTextBox> RichList = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.RichTextBox> ();
        public static bool SQL_user { get; set; }

        /// <summary>
        /// Database name, handled like Server: when it is non-null it is copied into the database
        /// combo before a query runs.
        /// </summary>
        public static string baza { get; set; }

        /// <summary>
        /// Change flags keyed "ZmianaSyntaxTextbox" + tab number. Each is false when its tab is
        /// created and becomes true on any key release in that tab's editor; SprawdzZakladke reads
        /// them to tell the tab whether it holds edited text.
        /// </summary>
        public static global::System.Collections.Generic.Dictionary<string, bool> ZmianaSyntextTextboxList = new global::System.Collections.Generic.Dictionary<string, bool> ();
        /// <summary>
        /// Set to true after SaveFile and to false after a file is opened through the dialog in
        /// LoadFile.
        /// </summary>
        public static bool brak_sciezki = false;
        /// <summary>
        /// Startup arguments. Their count decides how Parametry reads them, and any non-null array
        /// hides the server and database combos.
        /// </summary>
        public string[] paramtr_server { get; set; }

        /// <summary>
        /// Query editors keyed "Syntax_Command" + tab number. Their text, or their selection, is
        /// what RunSQL screens and WykonajZapytanieSQL executes.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor> SyntaxList = new global::System.Collections.Generic.Dictionary<string, global::ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor> ();
        /// <summary>
        /// Result grids keyed "DataGrid_SQLresults_" + tab + "_" + grid index, where the index
        /// counts grids in order within one run. UsuwanieGrid empties the whole dictionary, so it
        /// only describes the latest run.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DataGrid> DataGridList = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DataGrid> ();
        /// <summary>
        /// Error text boxes keyed "Text_Error_" + tab number. Each sits above its tab's result grid
        /// and is shown, with automatic height, only when an error replaces the results.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.TextBox> Textbox_Error = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.TextBox> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DockPanel> DockPanelList = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DockPanel> ();
        /// <summary>
        /// Bottom-area panels keyed "DockpanelGrid" + tab number. Each holds the error box followed
        /// by the result Grid, which, as the last child, fills the remaining space.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DockPanel> DockPanelListGrid = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DockPanel> ();
        /// <summary>
        /// Result containers keyed "Grid" + tab number. NewDataGrid adds rows in pairs, one for a
        /// grid and a 5-pixel one for its splitter, and ToCsv works out the grid count from this
        /// layout of two children per grid.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Grid> ListGrid = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Grid> ();
        /// <summary>
        /// Root grid of each tab, with three rows: the editor area, a splitter and the results.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Grid> ListGrid_TabItem = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Grid> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.GridSplitter> GridSplitterList = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.GridSplitter> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.GridSplitter> GridSplitterListGrid = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.GridSplitter> ();
        /// <summary>
        /// Zoom sliders keyed "Slider" + tab number, ranging from 1 to 4. SliderChanged binds each
        /// one to the matching ScaleTransform in ListST.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Slider> ListSlider = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Slider> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Media.ScaleTransform> ListST = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Media.ScaleTransform> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DockPanel> DockPanelListRich = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.DockPanel> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Grid> ListGrid_Slider = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Grid> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Label> Listlabel100 = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Label> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Label> Listlabel400 = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Label> ();
        /// <summary>
        /// Hidden labels keyed "Labelnazwa_tab" + tab number that only store the tab's title text.
        /// SaveFile, ToCsv and Window_Closing read the title from here and trim it.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Label> Listlabelnazwa_tab = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.Label> ();
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.CheckBox> ListChekboxWrodWrap = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.CheckBox> ();
        /// <summary>
        /// CSV context menus. NewDataGrid clears this dictionary before adding a grid's menu, so it
        /// keeps only the newest menu, while earlier grids still hold their own menus through their
        /// ContextMenu property.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.ContextMenu> ContextMenu_CSV = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.ContextMenu> ();
        /// <summary>
        /// Editor context menus keyed "Context_File_" + tab number, one per tab.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.ContextMenu> ContextMenu_File = new global::System.Collections.Generic.Dictionary<string, global::System.Windows.Controls.ContextMenu> ();
        /// <summary>
        /// Counts the tabs hidden by UsuwanieTabitem; it is only ever incremented.
        /// </summary>
        private int usuwanie_TabItem = 0;
        /// <summary>
        /// Next tab number. NewQuery takes its value and increments it on every call, so numbers
        /// start at 0, only grow, and are never reused, even after a tab is hidden.
        /// </summary>
        private int countTab_item = 0;
        /// <summary>
        /// File path per tab, keyed "SciezkaPlikuPoImporcie" + tab number. An empty string means
        /// the tab has no file: the Save button is hidden and Zapisz ends in its empty catch
        /// without writing.
        /// </summary>
        private global::System.Collections.Generic.Dictionary<string, string> SciezkaPlikuPoImporcieList = new global::System.Collections.Generic.Dictionary<string, string> ();
        /// <summary>
        /// Language definition assigned to the document of every new editor in NewQuery.
        /// </summary>
        private EcmaScriptSyntaxLanguage ess = new EcmaScriptSyntaxLanguage ();
        /// <summary>
        /// One-based number of the match Znajdz should select next. It is reset to 0 when the
        /// search text changes, when a tab is clicked and when Znajdz gives up.
        /// </summary>
        private int nr_szukania = 0;
        /// <summary>
        /// End pointer of the last match Znajdz recorded.
        /// </summary>
        private global::System.Windows.Documents.TextPointer selectionEnd = null;
        /// <summary>
        /// ListSqlServers runs here, before the Loaded event, while Parametry and the first tab
        /// wait for WindowsLoaded.
        /// </summary>
        public MainWindow () : base () {
            this.InitializeComponent ();
            this.ListSqlServers ();
        }
        /// <summary>
        /// Loaded event handler; it forwards to WindowsLoaded.
        /// </summary>
        private void Window_Loaded (object sender, System.Windows.RoutedEventArgs e) {
            this.WindowsLoaded ();
        }

        /// <summary>
        /// Parametry must run first because it can set Plik from the arguments. With a file, the
        /// window opens it in a new tab; otherwise it starts with one empty query tab.
        /// </summary>
        private void WindowsLoaded () {
            this.Parametry ();
            if (Plik != null) {
                this.LoadFile (Plik);
            } else {
                this.NewQuery ("");
            }

        }

        /// <summary>
        /// Runs once the window has its native handle and calls the RemoveIcon helper on this
        /// window.
        /// </summary>
        protected override void OnSourceInitialized (global::System.EventArgs e) {
            TelveMex.OknoWiadomosc.IconHelper.RemoveIcon (this);
        }

        /// <summary>
        /// Words that stop a query outright. RunSQL compares each space-separated word with these
        /// case-insensitively and needs the whole word to match; "use master" is blocked because
        /// "use" upper-cases to "USE".
        /// </summary>
        private global::System.Collections.Generic.List<string> Zabronione () {
            var ListaZabronionych = new global::System.Collections.Generic.List<string> ();
            ListaZabronionych.Add ("Use");
            return ListaZabronionych;
        }

        /// <summary>
        /// Words that need confirmation before a query runs. They are compared in the same
        /// whole-word, case-insensitive way, so "truncate table t" prompts once, for "truncate".
        /// </summary>
        private global::System.Collections.Generic.List<string> Niebezpieczne () {
            var ListaNiebezpiecznych = new global::System.Collections.Generic.List<string> ();
            ListaNiebezpiecznych.Add ("Truncate");
            return ListaNiebezpiecznych;
        }

        /// <summary>
        /// Reads the startup arguments by their count: 1 is a file; 2 is server and database with
        /// empty credentials; 3 adds the user with an empty password; 4 adds the password; 5 adds a
        /// file. For example, "srv db sa" sets Server to srv, baza to db, User to sa and Haslo to
        /// "". Any other count only hides the combos and leaves the static values as they were.
        /// </summary>
        private void Parametry () {
            if (paramtr_server != null) {
                // The combos are hidden because the server and database now come from the
                // arguments, and RunSQL copies those into the combos before each query.
                Combo_serwer.Visibility = global::System.Windows.Visibility.Hidden;
                Combo_baza.Visibility = global::System.Windows.Visibility.Hidden;
                if (paramtr_server.Length == 1) {
                    Plik = paramtr_server[0].Trim ();
                }

                switch (paramtr_server.Length) {
                    case 2:
                        MainWindow.Server = paramtr_server[0].Trim ();
                        MainWindow.baza = paramtr_server[1].Trim ();
                        MainWindow.User = "";
                        MainWindow.Haslo = "";
                        break;
                    case 3:
                        Server = paramtr_server[0].Trim ();
                        baza = paramtr_server[1].Trim ();
                        User = paramtr_server[2].Trim ();
                        Haslo = "";
                        break;
                    case 4:
                        Server = paramtr_server[0].Trim ();
                        baza = paramtr_server[1].Trim ();
                        User = paramtr_server[2].Trim ();
                        Haslo = paramtr_server[3].Trim ();
                        break;
                    case 5:
                        Server = paramtr_server[0].Trim ();
                        baza = paramtr_server[1].Trim ();
                        User = paramtr_server[2].Trim ();
                        Haslo = paramtr_server[3].Trim ();
                        Plik = paramtr_server[4].Trim ();
                        break;

                }

            }
        }

        /// <summary>
        /// Creates the server list object and discards it, so anything it does happens inside its
        /// constructor.
        /// </summary>
        public void ListSqlServers () {
            ListaSerwerow lista_serwerow = new ListaSerwerow ();
        }

        /// <summary>
        /// Refills the database combo from the list object's Bazy result. Combo_Server_Changed
        /// calls it each time the selected server changes.
        /// </summary>
        public void ListSqlDatabses () {
            
            ListaBazydanych lista_bazydanych = new ListaBazydanych ();
            Combo_baza.ItemsSource = lista_bazydanych.Bazy ();
        }

        /// <summary>
        /// Click handler shared by the run and check buttons; RunSQL tells them apart by the
        /// sender.
        /// </summary>
        private void Button_RunSQL (object sender, System.Windows.RoutedEventArgs e) {
            this.RunSQL (sender);
        }

        /// <summary>
        /// Screens the active tab's query and then either runs it or, when no server is known,
        /// defers it to the login window. A blocked word adds itself to ListBox_zabronine and stops
        /// the run; a declined risky word also stops it. Only SqlException is caught here, and it
        /// is shown in a message box.
        /// </summary>
        private void RunSQL (object sender) {
            // With no tabs there is no editor to read, so nothing happens.
            if (Tab.Items.Count != 0) {
                try {
                    // ustawienia domyślne
                    bool niebezpieczne = true;
                    // niebezpieczne stays true until a blocked word is found, and the query runs
                    // only while it is true. panic turns false when the user answers No to a risky
                    // word; with the single listed risky word, the first No ends the checks.
                    bool panic = true;
                    bool attempt = false;

                    //sprawdza czy nacisnieto button sprawdz
                    if (sender.Equals (Sprawdz)) {
                        // Only the check button counts as a check. F5 passes an empty string as
                        // the sender, so it runs the query for real.
                        attempt = true;
                    } else {
                        attempt = false;
                    }

                    //wyczyszczenie informacji na temat zabrónionych/niebezpiecznych poleceń
                    ListBox_zabronine.Items.Clear ();

                    //wartość active tab
                    int activeTab = TabNr ();

                    //Zawartość textualna SyntaxEditor
                    string txtRun = "";
                    // A non-empty selection takes precedence, so selecting part of the script
                    // screens, and later runs, only that part.
                    string selectedText = SyntaxList["Syntax_Command" + activeTab.ToString ()].ActiveView.SelectedText;
                    if (selectedText == "") {
                        txtRun = SyntaxList["Syntax_Command" + activeTab.ToString ()].Text;
                    } else {
                        txtRun = selectedText;
                    }
                    // Line breaks become spaces so the split below also separates words at the
                    // start or end of a line: "select 1\r\nuse x" yields "select", "1", "use",
                    // "x". This only changes the screening copy; WykonajZapytanieSQL reads the
                    // editor again.
                    txtRun = txtRun.Replace ("\r\n", " ");
                    //Podział na linię
                    string[] words = txtRun.Split (' ');
                    //foreach oraz porównywanie zabrónionych komend
                    foreach (string zabrone in Zabronione ()) {
                        // Every matching occurrence shows its own warning and adds itself to the
                        // list box, so a script containing "use" twice produces two warnings.
                        foreach (string word in words) {
                            if (word.ToUpper ().Replace ("\r\n", "").ToString () == zabrone.ToUpper ()) {
                                Wiadomosc wiadomosc1 = new Wiadomosc ();
                                wiadomosc1.Przeslij_ostrzezenie (
                                    "Polecenie " + word.ToString () + " jest niedozowlone do użycia.",
                                    "Polecenie niedozwolone", System.Windows.MessageBoxButton.OK,
                                    System.Windows.MessageBoxImage.Warning);
                                ListBox_zabronine.Items.Add (word.ToString ());
                                niebezpieczne = false;
                            }
                        }
                    }
                    // Each occurrence of a risky word prompts with Yes and No before anything
                    // runs.
                    foreach (string nierozpieczne in Niebezpieczne ()) {
                        foreach (string word in words) {
                            if (word.ToUpper ().Replace ("\r\n", "").ToString () == nierozpieczne.ToUpper ()) {
                                Wiadomosc wiadomosc2 = new Wiadomosc ();
                                var wiadomoscOKNO = wiadomosc2.Przeslij_informacje (
                                    "Znaleziono potencjalnie niebezpieczne polecenie " + word.ToString () +
                                    ". Czy wciąż chcesz  wykonać zapytanie SQL?",
                                    "Polecenie niebezpieczne", System.Windows.MessageBoxButton.YesNo,
                                    System.Windows.MessageBoxImage.Asterisk);

                                // Yes keeps the run allowed. No forbids it and leaves the inner
                                // loop, so no further prompts appear for that word.
                                if (wiadomoscOKNO) {
                                    panic = true;
                                } else {
                                    panic = false;
                                    break;
                                }

                            }
                        }
                    }
                    //warunek dla prawdy niebezpieczeństwa, gdy false wykonanie na end script
                    if (niebezpieczne) //ze względu na wystepujący potencjalne zagroczenia
                    {
                        // Reached only when no blocked word was found and no risky word was
                        // declined.
                        if (panic) {
                            // Values set from the arguments or by the combo handler are pushed
                            // into the combos, because the connection is built from the combo
                            // text.
                            if (Server != null) {
                                Combo_serwer.Text = Server;
                            }
                           
                            if (baza != null) {
                                Combo_baza.Text = baza;
                            }
                           
                            // An empty server means no connection can be made. The login window is
                            // shown instead, and the query runs later from its EventRun event,
                            // through WykonajEvent for a run or SprawdzEvent for a check.
                            if (Combo_serwer.Text == "") {
                                Tab.SelectedIndex = CloseableTabItem.nrzakladki;
                                Tab.SelectedIndex = Tab.Items.Count;
                                TabItem item = Tab.SelectedItem as TabItem;
                                MainWindow.DodatkoweLogowanie = true;
                                TelveMex.Logowanie logowanie = new TelveMex.Logowanie ();
                                logowanie.Show ();
                                // attempt, taken from the sender above, decides which handler the
                                // login window will call.
                                if (!attempt) {
                                    logowanie.EventRun += this.WykonajEvent;
                                 } else {
                                    logowanie.EventRun += this.SprawdzEvent;
                                }
                            } else {
                                // The server is known, so the query runs directly in the chosen
                                // mode.
                                WykonajZapytanieSQL (attempt);
                            }
                        }

                    }
                } catch (global::System.Data.SqlClient.SqlException SQLex) //SQLexception
                {
                    // Only SQL errors are caught here. They appear in a message box rather than in
                    // the tab's error box.
                    Wiadomosc wiadomosc = new Wiadomosc ();
                    wiadomosc.Przeslij_informacje ("SQL Message: " + SQLex.Message, "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            }


        }

        /// <summary>
        /// Normalizes batch separators so WykonajZapytanieSQL can split on the exact sequence CRLF,
        /// GO, CRLF. Any mix of cases of "go" standing between spaces, or at a line break with a
        /// space or line break after it, becomes that sequence; "select 1 go select 2" becomes
        /// "select 1\r\nGO\r\nselect 2", which gives two batches. The replacements consume the
        /// surrounding spaces.
        /// </summary>
        private string Zamiana_go_na_duze_GO (string scriptText) {

            //usuwanie/zamienianie linijki go na duze GO
            scriptText = scriptText.Replace ("\r\ngo ", "\r\nGO\r\n").Replace (" go ", "\r\nGO\r\n").Replace (" go\r\n", "\r\nGO\r\n"); //nazwy tablic moga zawierac go bez wykrzyknika
            scriptText = scriptText.Replace ("\r\nGo ", "\r\nGO\r\n").Replace (" Go ", "\r\nGO\r\n").Replace (" Go\r\n", "\r\nGO\r\n"); //nazwy tablic moga zawierac go bez wykrzyknika
            scriptText = scriptText.Replace ("\r\ngO ", "\r\nGO\r\n").Replace (" gO ", "\r\nGO\r\n").Replace (" gO\r\n", "\r\nGO\r\n"); //nazwy tablic moga zawierac go bez wykrzyknika
            scriptText = scriptText.Replace ("\r\nGO ", "\r\nGO\r\n").Replace (" GO ", "\r\nGO\r\n").Replace (" GO\r\n", "\r\nGO\r\n"); //nazwy tablic moga zawierac go bez wykrzyknika
            scriptText = scriptText.Replace ("\r\ngo\r\n", "\r\nGO\r\n").Replace ("\r\nGo\r\n", "\r\nGO\r\n").Replace ("\r\ngO\r\n", "\r\nGO\r\n"); //nazwy tablic moga zawierac go bez wykrzyknika
            // The lowercase "go;" form is replaced wherever it appears, with the semicolon
            // removed.
            scriptText = scriptText.Replace ("go;", "\r\nGO\r\n"); //przypadek z tym średnikiem w pobranym skrypcIe
            return scriptText;
        }

        /// <summary>
        /// Stores a DataSet handed back by a caller; the ds_main assignment is its only effect.
        /// </summary>
        public void ResultCallback (global::System.Data.DataSet ds1) {
            ds_main = ds1;
        }

        /// <summary>
        /// Runs only when no user name is set and the login window's okno_logowania flag is off. It
        /// opens a new connection, assigns that wrapper to scd_docelowe, reads a value with AppRole
        /// and activates an application role with sp_setapprole. Activation applies to that one
        /// connection, which is why callers repeat it for every batch and after every reconnect.
        /// The connection is left open for the caller's commands.
        /// </summary>
        private void RunRolaAPP () {
            //tylko dla logowania SQL
            //wykonanie polecenia z zastrzeżeniem mojej bazy głównej
            if (User == null || User == "") {
                if (!TelveMex.Logowanie.okno_logowania) {
                    scd_docelowe = new SqlCommandConn (Combo_serwer.Text, Combo_baza.Text, User, Haslo);
                    string APProle = AppRole ();
                    // The role name is "APPRole_" plus the combo's database name, uppercased, so
                    // database "demo" gives "APPROLE_DEMO".
                    string execscript = ("APPRole_" + Combo_baza.Text).ToUpper ();
                    // The role password is the AppRole value followed by a fixed suffix, also
                    // uppercased.
                    string execscriptpass = ("APPRole_" + APProle + "_APPROLE_SECRET_SUFFIX").ToUpper ();
                    global::System.Data.SqlClient.SqlCommand CMD_APP = new global::System.Data.SqlClient.SqlCommand ("sp_setapprole", scd_docelowe.conn);
                    CMD_APP.CommandType = global::System.Data.CommandType.StoredProcedure;
                    CMD_APP.Parameters.AddWithValue ("@rolename", execscript);
                    CMD_APP.Parameters.AddWithValue ("@password", execscriptpass);
                    scd_docelowe.conn.Open ();
                    CMD_APP.ExecuteNonQuery ();

                }

            }
        }

        /// <summary>
        /// Callback for the login window's EventRun when RunSQL was started by the run button.
        /// </summary>
        public void WykonajEvent () {
            WykonajZapytanieSQL (false);
        }

        /// <summary>
        /// Callback for the login window's EventRun when RunSQL was started by the check button.
        /// </summary>
        public void SprawdzEvent () {
            WykonajZapytanieSQL (true);
        }

        /// <summary>
        /// Executes the script batch by batch. A non-empty command replaces the editor text;
        /// PokazParametry and PokazKolumny pass a generated sp_help or sp_columns call. In check
        /// mode each batch is prefixed with SET NOEXEC ON, so the server compiles it without
        /// executing it; in run mode it is logged and then executed. Each returned table becomes a
        /// grid. A batch with no tables, or a batch in check mode, gets a one-row "Wynik" message
        /// the first time only. A SqlException from a run-mode batch stops the remaining batches
        /// and is shown in the error box.
        /// </summary>
        public void WykonajZapytanieSQL (bool przycisk_sprawdz, string command = "") {
            try {
                // As in RunSQL, values from the arguments or the combo handler override the combo
                // text before the connection is built.
                if (Server != null) {
                    Combo_serwer.Text = Server;
                }

                if (baza != null) {
                    Combo_baza.Text = baza;
                }

                // Makes sure the "Wynik" message is added at most once per call, for the first
                // batch that needs it.
                bool selecty_ok = false;
                // The connection is built from the combo text and the static credentials.
                scd_docelowe = new SqlCommandConn (Combo_serwer.Text, Combo_baza.Text, User, Haslo);



                // Disposes the connection captured here when the method leaves. Each batch still
                // closes the connection when it ends, and the next batch reopens one.
                using (scd_docelowe.conn) {

                    int activeTab = TabNr ();
                    // Hides the error box and collapses it to zero height, so an error from a
                    // previous run doesn't stay above the new results.
                    Textbox_Error["Text_Error_" + activeTab.ToString ()].Visibility = global::System.Windows.Visibility.Hidden;
                    Textbox_Error["Text_Error_" + activeTab.ToString ()].Height = 0;
                    Textbox_Error["Text_Error_" + activeTab.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                    Textbox_Error["Text_Error_" + activeTab.ToString ()].VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
                    // Removes the previous run's rows, so NewDataGrid adds its two rows per grid
                    // starting from an empty layout.
                    ListGrid["Grid" + activeTab.ToString ()].RowDefinitions.Clear ();
                    global::System.Data.DataSet ds = new global::System.Data.DataSet ();
                    global::System.Data.SqlClient.SqlDataAdapter sqlAdapter;


                    //dwa nowe wrodki ułatwiajzce zapis poszczegółnych elemtntów wyniku zapytania do CSV
                    global::System.Data.DataTable table = new global::System.Data.DataTable ();

                    //zmienne dla nazwy grida i zakładki
                    int table_nr = 0;
                    // table_nr is reset for each batch and indexes ds1.Tables, while datagrid_nr
                    // runs across the whole call and numbers the grids. A first batch with two
                    // tables gives grids 0 and 1; a second batch with one table gives grid 2.
                    int datagrid_nr = 0;

                    //wartośc tekstowa SyntaxEditor 
                    if (command == "") {
                        // With no explicit command, the selection is used if there is one,
                        // otherwise the whole editor text, just as RunSQL screened it.
                        string selectedText = SyntaxList["Syntax_Command" + activeTab.ToString ()].ActiveView.SelectedText;
                        if (selectedText == "") {
                            command = SyntaxList["Syntax_Command" + activeTab.ToString ()].Text;
                        } else {
                            command = selectedText;
                        }
                    }
                    // From here the script is normalized by Zamiana_go_na_duze_GO and split on
                    // CRLF, GO, CRLF into batches.
                    string scriptText = command;


                    //transformacja słowa GO
                    scriptText = this.Zamiana_go_na_duze_GO (scriptText);

                    //od tego momentu scriptText wykonany z rozpoczęciem na GO
                    string[] comm = scriptText.Split (new string[] { "\r\nGO\r\n" },
                                                                        System.StringSplitOptions.None);

                    //usuwa wszystkie grid przed tworzeniem nowgo wpisu
                    this.UsuwanieGrid ();

                    // Before this loop, UsuwanieGrid clears earlier results, so grid numbering
                    // restarts at 0 without clashing with old keys. StringSplitOptions.None keeps
                    // empty pieces, so a script ending with the separator yields a final empty
                    // batch. In run mode, an empty command text makes the adapter throw a non-SQL
                    // exception; that sends the batch into the retry branch, where the
                    // empty-command check skips execution.
                    foreach (string script in comm)
                    {
                        string comman_sql;
                        // SET NOEXEC ON stays in effect for the session, so everything after it in
                        // the batch is compiled but not executed.
                        if (przycisk_sprawdz) {
                            comman_sql = "SET NOEXEC ON ; " + script;
                        } else {
                            // Both log objects are created only in run mode and before the batch
                            // is sent, so a batch is logged even if it then fails. They aren't
                            // used afterwards, so whatever they do happens in their constructors.
                            SaveToEventLog saveToEventLog = new SaveToEventLog (script);
                            SQL_Management.SaveToDatabaseLog saveToDatabaseLog = new SQL_Management.SaveToDatabaseLog (script, Combo_serwer.Text, Combo_baza.Text, User, Haslo);
                            comman_sql = script;
                        }

                        // A fresh DataSet per batch means each batch's tables map only to its own
                        // grids. RunRolaAPP then reapplies the application role, when one applies,
                        // because the previous batch closed the connection.
                        global::System.Data.DataSet ds1 = new global::System.Data.DataSet ();
                        //wykonanie polecenia RunRolaAPP poprzd metodę dla nowego połączenia scd_docelowe.conn
                        this.RunRolaAPP();

                        //komenda dla przycisku sprawdz
                        global::System.Data.SqlClient.SqlCommand cmd = new global::System.Data.SqlClient.SqlCommand (comman_sql, scd_docelowe.conn);
                        try {
                            // Fill opens a closed connection itself and restores its earlier state
                            // afterwards. Statements that return no rowset leave ds1 without
                            // tables, which leads into the message branch below.
                            using (sqlAdapter = new global::System.Data.SqlClient.SqlDataAdapter (cmd)) {
                                //wykonanie wiadomości wynikowej - komunikat
                                sqlAdapter.Fill (ds1);
                                //jeżeli nie ma wiadomości SQL to true wykonaj ponownie i nowy grid o poleceniu wykonania 
                                if (ds1.Tables.Count == 0 || przycisk_sprawdz) {
                                    // While the login window flag is on, the connection is closed
                                    // and reopened before the message query.
                                    if (global::TelveMex.Logowanie.okno_logowania) {
                                        scd_docelowe.conn.Close ();
                                        scd_docelowe.conn.Open();

                                    }
                                    //komunikaty gdy 0 wyników z wykonania zapytania SQL
                                    if (przycisk_sprawdz) {
                                        //informacja z button sprawdz
                                        if (!selecty_ok) {
                                            //aktualizacja wyniku z jakim działa prawidłowo skrypt - wykonanie zapytania /SET NOEXEC ON ; /

                                            command = "Select 'Polecenie działa poprawnie' as 'Wynik'";
                                            // In check mode the message comes from a separate
                                            // query on the same connection and is added to ds1 as
                                            // an extra table.
                                            selecty_ok = true;

                                            global::System.Data.SqlClient.SqlCommand cmdxx = new global::System.Data.SqlClient.SqlCommand (command, scd_docelowe.conn);
                                            scd_docelowe.conn.Open ();
                                            global::System.Data.SqlClient.SqlDataAdapter sqlAdapterx = new global::System.Data.SqlClient.SqlDataAdapter (cmdxx);
                                            sqlAdapterx.Fill (ds1);
                                        } else {
                                            command = "";
                                        }
                                    } else {
                                        //informacja z button wykonaj
                                        if (!selecty_ok) {
                                            command = "Select 'Polecenie zostało wykonane' as 'Wynik'";
                                            selecty_ok = true;

                                            global::System.Data.SqlClient.SqlCommand cmdxx = new global::System.Data.SqlClient.SqlCommand (command, scd_docelowe.conn);
                                            // Closing first lets the following Open succeed
                                            // whether the batch left the connection open or
                                            // closed.
                                            scd_docelowe.conn.Close ();
                                            scd_docelowe.conn.Open ();
                                            global::System.Data.SqlClient.SqlDataAdapter sqlAdapterx = new global::System.Data.SqlClient.SqlDataAdapter (cmdxx);
                                            sqlAdapterx.Fill (ds1);
                                        } else {
                                            command = "";
                                        }
                                    }
                                }
                            }


                        } catch (global::System.Exception runEx)
                          {
                            // Reached when the batch or its message query threw. In run mode a
                            // SqlException is passed on unchanged, which ends the loop. In check
                            // mode, and for any other exception, the batch is tried again through
                            // ExecuteNonQuery on a reset connection, and a message grid replaces
                            // the results.
                            try {
                                // A batch that failed while executing is not run a second time,
                                // because its earlier statements have already been applied.
                                if (!przycisk_sprawdz && runEx is global::System.Data.SqlClient.SqlException) {
                                    throw;
                                }
                                // Resets the connection and reapplies the role, which may swap in
                                // a new connection, before the retry.
                                scd_docelowe.conn.Close ();
                                scd_docelowe.conn.Open ();
                                this.RunRolaAPP ();
                                
                                comman_sql = script;
                                // Tabs become spaces for the retry. The batch here lacks the
                                // NOEXEC prefix; in check mode that setting is sent separately
                                // below.
                                comman_sql = comman_sql.Replace ("\t", " ");
                                global::System.Data.SqlClient.SqlCommand cmdx;
                                global::System.Data.DataSet ds2 = new global::System.Data.DataSet ();
                                if (przycisk_sprawdz) {
                                    // Sent as its own command on the same open connection. The
                                    // setting persists for the session, so the retried batch is
                                    // only compiled.
                                    global::System.Data.SqlClient.SqlCommand cmdxxx1 = new global::System.Data.SqlClient.SqlCommand ("SET NOEXEC ON", scd_docelowe.conn);
                                    cmdxxx1.ExecuteNonQuery ();
                                   
                                }

                                // Skips execution for an empty batch, such as the one a trailing
                                // separator produces.
                                if (comman_sql != "") { //wyjątek komendy null czyli ostatkowo tablica znaków
                               
                                    // The batch runs through ExecuteNonQuery, which discards any
                                    // rows, so on this path the batch produces only the message
                                    // grid.
                                    cmdx = new global::System.Data.SqlClient.SqlCommand (comman_sql, scd_docelowe.conn);
                                    //przygotowanie komendy null
                                    if (scd_docelowe.conn != null && scd_docelowe.conn.State == System.Data.ConnectionState.Closed) {
                                        scd_docelowe.conn.Open ();
                                    }
                                    //domyślne  wykonanie zapytani dla przycisku wykonaj
                                    cmdx.ExecuteNonQuery ();
                                }
                                // Reconnects so the message query runs on a freshly opened
                                // connection after the retried batch.
                                scd_docelowe.conn.Close ();
                                scd_docelowe.conn.Open ();

                                //informacja na temat wykonania komendy v2
                                string commands2;
                                if (przycisk_sprawdz) {
                                    //informacja z button sprawdz
                                    commands2 = "Select 'Polecenie działa poprawnie' as 'Wynik'";
                                } else {
                                    commands2 = "Select 'Polecenie zostało wykonane' as 'Wynik'";
                                }

                                global::System.Data.DataSet ds1x = new global::System.Data.DataSet ();
                                // Removes every grid already shown in this run; when the retry
                                // succeeds, it leaves a single message grid numbered 0.
                                this.UsuwanieGrid ();
                                global::System.Data.SqlClient.SqlCommand cmdxx = new global::System.Data.SqlClient.SqlCommand (commands2, scd_docelowe.conn);
                                global::System.Data.SqlClient.SqlDataAdapter sqlAdapterx = new global::System.Data.SqlClient.SqlDataAdapter (cmdxx);
                                sqlAdapterx.Fill (ds1x);

                                TabItem curTab = Tab.SelectedItem as TabItem;
                                // The tab number comes from the Name "ti_N" set in NewQuery;
                                // Convert.ToInt16 limits it to 32767.
                                int curTabNumber = global::System.Convert.ToInt16 (curTab.Name.Replace ("ti_", ""));
                                this.NewDataGrid (curTabNumber, 0);
                                int y;
                                // Every underscore in a column name is doubled because WPF header
                                // content treats a single underscore as an access-key marker and
                                // hides it. "first_name" becomes "first__name" and displays as
                                // "first_name"; ToCsv turns the pairs back into single
                                // underscores.
                                for (y = 0; y < ds1x.Tables[0].Columns.Count; y++) {
                                    ds1x.Tables[0].Columns[y].ColumnName = ds1x.Tables[0].Columns[y].ColumnName.Replace ("_", "__");
                                }
                                // ItemsSource is set before UpdateLayout so the generated columns
                                // exist when their count is read for GridStylNaglowek.
                                DataGridList["DataGrid_SQLresults_" + curTabNumber.ToString () + "_" + 0.ToString ()].ItemsSource = ds1x.Tables[0].DefaultView;
                                DataGridList["DataGrid_SQLresults_" + curTabNumber.ToString () + "_" + 0.ToString ()].UpdateLayout ();
                                int ColumnCount = DataGridList["DataGrid_SQLresults_" + curTabNumber.ToString () + "_" + 0.ToString ()].Columns.Count;
                                this.GridStylNaglowek (curTabNumber, 0, ColumnCount);
                                // Keeps grid numbering moving past the message grid, so grids from
                                // later batches get new keys.
                                datagrid_nr++;

                                scd_docelowe.conn.Close ();
                                // The message has been shown, so later batches don't add another.
                                selecty_ok = true;

                            } catch (global::System.Exception zx)
                              {
                                string nw = zx.Message;
                                // A failure inside the retry ends up in the tab's error box. A
                                // message that begins with the fixed text about ExecuteNonQuery
                                // needing an open, available connection first reopens the
                                // connection.
                                if (zx.Message.StartsWith ("Element ExecuteNonQuery wymaga otwartego i dostępnego")) //brak wyjątku na SQL Exception)
                                {
                                    scd_docelowe.conn.Open ();
                                    this.ExceptionG (zx);
                                } else {
                                    // ExceptionG catches its own errors; this inner try shows any
                                    // second failure the same way.
                                    try {
                                        this.ExceptionG (zx);
                                    } catch (global::System.Exception zv) {
                                        this.ExceptionG (zv);
                                    }
                                }
                            }

                        }

                        // Turns every table of this batch into a grid, placed after grids from
                        // earlier batches. ds1 can hold the statement's rowsets plus the message
                        // table added above.
                        int curTabNumber2x = 0;
                        table_nr = 0;
                        TabItem curTabx = Tab.SelectedItem as TabItem;
                        curTabNumber2x = global::System.Convert.ToInt16 (curTabx.Name.Replace ("ti_", ""));
                        // table_nr walks ds1.Tables in step with the foreach, while datagrid_nr
                        // keeps counting across batches.
                        foreach (System.Data.DataTable dt in ds1.Tables) {
                            this.NewDataGrid (curTabNumber2x, datagrid_nr);
                            int xx2;
                            for (xx2 = 0; xx2 < ds1.Tables[table_nr].Columns.Count; xx2++) {
                                ds1.Tables[table_nr].Columns[xx2].ColumnName = ds1.Tables[table_nr].Columns[xx2].ColumnName.Replace ("_", "__");
                            }
                            DataGridList["DataGrid_SQLresults_" + curTabNumber2x.ToString () + "_" + datagrid_nr.ToString ()].ItemsSource = ds1.Tables[table_nr].DefaultView; //lista zbiorów danych 4 parametrem ile maksymalnie wyświetlic wyników
                            DataGridList["DataGrid_SQLresults_" + curTabNumber2x.ToString () + "_" + datagrid_nr.ToString ()].UpdateLayout ();
                            int ColumnCount = DataGridList["DataGrid_SQLresults_" + curTabNumber2x.ToString () + "_" + datagrid_nr.ToString ()].Columns.Count;
                            // The header style needs the column count, which is read from the grid
                            // after layout.
                            this.GridStylNaglowek (curTabNumber2x, datagrid_nr, ColumnCount);

                            DataGridList["DataGrid_SQLresults_" + curTabNumber2x.ToString () + "_" + datagrid_nr.ToString ()].HorizontalGridLinesBrush =
                                (Brush_Color.ToSolidColorBrush ("#C9C9C9"));
                            DataGridList["DataGrid_SQLresults_" + curTabNumber2x.ToString () + "_" + datagrid_nr.ToString ()].VerticalGridLinesBrush =
                                (Brush_Color.ToSolidColorBrush ("#C9C9C9"));
                            table_nr++;
                            datagrid_nr++;
                        }
                        curTabNumber2x++;
                        // Closes the connection after every batch; the next batch's RunRolaAPP or
                        // Fill opens one again.
                        scd_docelowe.conn.Close ();
                    }

                }
            } catch (global::System.Data.SqlClient.SqlException SQLex) //SQLexception
              {
                // Only SqlException is handled here; other exception types leave this method and
                // go to its caller.
                this.SQLExceptionG (SQLex);
            }
        }

        /// <summary>
        /// Clears the tab's grids and shows the SQL error text in the tab's error box. Height NaN
        /// lets the box size itself to the text after WykonajZapytanieSQL had set it to 0. If this
        /// fails too, the failure is shown in a message box instead.
        /// </summary>
        private void SQLExceptionG (global::System.Data.SqlClient.SqlException ex) {
            try {
                this.UsuwanieGrid ();
                TabItem curTabitem = Tab.SelectedItem as TabItem;
                int curtTabNumber = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));

                //dodanie textbox informacji o błędzie zamist grid wyniku
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Visibility = global::System.Windows.Visibility.Visible;
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Text = ex.Message;
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Height = Double.NaN;
            } catch (global::System.Exception exc)
              {
                Wiadomosc wiadomosc = new Wiadomosc ();
                //na wypadek gdy usuwanie się nie powiedzie informacja o innych wyjątkach
                wiadomosc.Przeslij_informacje ("SQL Message: " + exc.Message, "Informacja", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Same as SQLExceptionG but for any exception type; the retry branch of
        /// WykonajZapytanieSQL uses it.
        /// </summary>
        private void ExceptionG (global::System.Exception ex) {
            try {
                this.UsuwanieGrid ();
                TabItem curTabitem = Tab.SelectedItem as TabItem;
                int curtTabNumber = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));

                //dodanie textbox informacji o błędzie zamist grid wyniku
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Visibility = global::System.Windows.Visibility.Visible;
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Text = ex.Message; ;
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Height = Double.NaN;
            } catch (global::System.Exception exc)
              {
                Wiadomosc wiadomosc = new Wiadomosc ();
                //na wypadek gdy usuwanie się nie powiedzie informacja o innych wyjątkach
                wiadomosc.Przeslij_informacje (" Exception message: " + exc.Message, "Informacja", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Shows a plain message in the current tab's error box, in the same way as the two
        /// exception helpers.
        /// </summary>
        private void Informacja (string ex) {
            try {
                this.UsuwanieGrid ();
                TabItem curTabitem = Tab.SelectedItem as TabItem;
                int curtTabNumber = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));

                //dodanie textbox informacji o błędzie zamist grid wyniku
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Visibility = global::System.Windows.Visibility.Visible;
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Text = ex;
                Textbox_Error["Text_Error_" + curtTabNumber.ToString ()].Height = Double.NaN;
            } catch (global::System.Exception exc)
              {
                Wiadomosc wiadomosc = new Wiadomosc ();
                //na wypadek gdy usuwanie się nie powiedzie informacja o innych wyjątkach
                wiadomosc.Przeslij_informacje (" Exception message: " + exc.Message, "Informacja", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Styles the headers of grid j in tab i, where k is the number of columns to style and
        /// must not exceed the grid's column count. One Style instance is shared by all k columns.
        /// It sets a fixed tooltip, a near-white background, a grey border brush and a border of 1
        /// on the right and bottom only, so neighbouring headers show a single dividing line.
        /// </summary>
        private void GridStylNaglowek (int i, int j, int k) {
            global::System.Windows.Style style = new global::System.Windows.Style (typeof (global::System.Windows.Controls.Primitives.DataGridColumnHeader));
            style.Setters.Add (new global::System.Windows.Setter (global::System.Windows.Controls.ToolTipService.ToolTipProperty, "Nagłówek"));
            style.Setters.Add (new global::System.Windows.Setter () {
                Property = global::System.Windows.Controls.Control.BackgroundProperty,
                Value = Brush_Color.ToSolidColorBrush ("#FCFCFC")
            });
            style.Setters.Add (new global::System.Windows.Setter () {
                Property = global::System.Windows.Controls.Control.BorderBrushProperty,
                Value = Brush_Color.ToSolidColorBrush ("#CCCCCC")
            });

            global::System.Windows.Controls.Border border = new global::System.Windows.Controls.Border ();
            double rightBottomThickness = 1;
            border.BorderThickness = new global::System.Windows.Thickness (0, 0, rightBottomThickness, rightBottomThickness);

            global::System.Windows.Controls.Border border2 = new global::System.Windows.Controls.Border ();
            border2.Padding = new global::System.Windows.Thickness (0.5);

            style.Setters.Add (new global::System.Windows.Setter () {
                Property = global::System.Windows.Controls.Control.BorderThicknessProperty,
                Value = border.BorderThickness
            });


            for (int x = 0; x < k; x++) {
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].Columns[x].HeaderStyle = style;


            }
        }

        /// <summary>
        /// Removes the result grids of the current tab, and does nothing when DataGridList is
        /// empty. Otherwise it hides the tab's error box, removes every child of the tab's result
        /// Grid, and empties DataGridList and GridSplitterListGrid for all tabs, so grids left in
        /// other tabs' containers are no longer reachable through the dictionaries. The selective
        /// removals before the final Clear calls don't change that end state. Row definitions stay;
        /// WykonajZapytanieSQL clears them when a run starts.
        /// </summary>
        private void UsuwanieGrid () {
            int tabindex = TabNr ();
            int i_datagridlist = 0;
            if (DataGridList.Count > 0) {

                KeyValuePair<string, System.Windows.Controls.DataGrid>[] remove_datagrid = DataGridList
                    .Where (f => f.Key == "DataGrid_SQLresults_" + tabindex.ToString () + "_" + i_datagridlist.ToString ())
                    .ToArray ();


                KeyValuePair<string, System.Windows.Controls.GridSplitter>[] remove_splitter = GridSplitterListGrid.Where (f => f.Key == "GridsplitterGrid_" + tabindex.ToString () + "_" + i_datagridlist.ToString ()).ToArray ();

                KeyValuePair<string, System.Windows.Controls.TextBox>[] remove_texboxerror = Textbox_Error.Where (f => f.Key == "Text_Error_" + tabindex.ToString ()).ToArray ();


       


                foreach (var currenttab_grid in DataGridList) {
                    string wpis_name = currenttab_grid.Key;
                    string[] datalist = wpis_name.Split ('_');


                    foreach (var grid_name in ListGrid["Grid" + tabindex.ToString ()].Children) {
                        if (grid_name.GetType () == typeof (global::System.Windows.Controls.DataGrid)) {
                            remove_datagrid = DataGridList.Where (f => f.Key == "DataGrid_SQLresults_" + tabindex.ToString () + "_" + i_datagridlist.ToString ()).ToArray ();
                            remove_splitter = GridSplitterListGrid.Where (f => f.Key == "GridsplitterGrid_" + tabindex.ToString () + "_" + i_datagridlist.ToString ()).ToArray ();
                            remove_texboxerror = Textbox_Error.Where (f => f.Key == "Text_Error_" + tabindex.ToString ()).ToArray ();

                        }
                    }
                    i_datagridlist++;
                }


                foreach (var datagrid in remove_datagrid) {
                    DataGridList.Remove (datagrid.Key);
                }

                foreach (var gridsplitter in remove_splitter) {
                    GridSplitterListGrid.Remove (gridsplitter.Key);
                }

            



                // From here the end state is fixed: a hidden error box, an empty result Grid for
                // this tab and empty grid dictionaries.
                Textbox_Error["Text_Error_" + tabindex.ToString ()].Visibility = global::System.Windows.Visibility.Hidden;;
                ListGrid["Grid" + tabindex.ToString ()].Children.Clear ();
                DataGridList.Clear ();
                GridSplitterListGrid.Clear ();

            }
        }

        /// <summary>
        /// Returns the number in the selected tab's Name, for example 7 for "ti_7". With no tab
        /// selected, or a name that doesn't parse, it returns 0, which is also the number of the
        /// first tab created, so lookups then reach that tab's controls if they still exist.
        /// </summary>
        private int TabNr () {
            int tabcounter = 0;
            try {
                TabItem curTabitem = Tab.SelectedItem as TabItem;
                if (curTabitem == null) {
                    tabcounter = 0;
                } else {
                    tabcounter = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));
                }

                return tabcounter;
            } catch {
                return tabcounter;
            }

        }

        private void Key_Down (object sender, System.Windows.Input.KeyEventArgs e) {
            this.KeyDown1 (e);
        }

        /// <summary>
        /// F5 runs the current query with an empty sender, which RunSQL treats as a run rather than
        /// a check, then gives focus back to the editor. Any exception is swallowed, including a
        /// missing editor for the current tab number.
        /// </summary>
        private void KeyDown1 (System.Windows.Input.KeyEventArgs e) {
            try {

                if (e.Key == System.Windows.Input.Key.F5) {
                    this.Button_RunSQL ("", null);
                    int activeTab = TabNr ();
                    SyntaxList["Syntax_Command" + activeTab.ToString ()].Focus ();
                }
            } catch {
            }
        }

        private void Key_Up (object sender, System.Windows.Input.KeyEventArgs e) {
            this.KeyUp1 (e);
        }

        /// <summary>
        /// Any key release marks the tab as changed, including keys that don't edit text, such as
        /// the arrow keys.
        /// </summary>
        private void KeyUp1 (System.Windows.Input.KeyEventArgs e) {
            int activeTab = TabNr ();
            MainWindow.ZmianaSyntextTextboxList["ZmianaSyntaxTextbox" + activeTab.ToString ()] = true;
        }

        /// <summary>
        /// Asks for confirmation, then drops some of the tab's dictionary entries and hides the tab
        /// with zero width. The item stays in Tab.Items, so it still counts toward the 50-tab limit
        /// and is still visited by Window_Closing, and its number is never reused because
        /// countTab_item only grows.
        /// </summary>
        public void UsuwanieTabitem () {
            Wiadomosc wiadomosc = new Wiadomosc ();
            var wiadomoscOKNO = wiadomosc.Przeslij_informacje (
                                "Czy na pewno zamknąć zakładkę?",
                                "Zamykanie zakładki", System.Windows.MessageBoxButton.YesNo,
                                System.Windows.MessageBoxImage.Asterisk);
            if (wiadomoscOKNO) {
                //pobranie numberu zakładki
                //oraz usunięcie części pośrenich tekstboxa
                TabItem curTabitem = Tab.SelectedItem as TabItem;
                string curTabNumber = curTabitem.Name.Replace ("ti_", "");
                DockPanelList.Remove ("Dockpanel" + curTabNumber);
                RichList.Remove ("Textbox_Command" + curTabNumber);
                DataGridList.Remove ("DataGrid_SQLresults" + curTabNumber);
                DockPanelListGrid.Remove ("DockpanelGrid" + curTabNumber);
                curTabitem.Visibility = System.Windows.Visibility.Visible == System.Windows.Visibility.Visible ? System.Windows.Visibility.Hidden : System.Windows.Visibility.Visible;
                curTabitem.IsSelected = false;
                curTabitem.Width = 0;
                usuwanie_TabItem++;
            }
        }

        /// <summary>
        /// Adds grid j for tab i, plus its splitter, to the result Grid of the current tab; callers
        /// pass the current tab as i. Each call appends two rows at the current row count: a star
        /// row for the grid and a 5-pixel row for the splitter. Starting with no rows, the first
        /// grid lands in row 0 with its splitter in row 1, and the second grid in row 2.
        /// Dictionary.Add throws on an existing key and the empty catch swallows it, leaving the
        /// earlier grid in place, so callers clear DataGridList through UsuwanieGrid first.
        /// </summary>
        private void NewDataGrid (int i, int j) {
            try {

                //ustawienie numeru tabcontrol wg zmiennej activeTab

                int activeTab = TabNr ();


                //ustawnie i tworzenie DatagridGrida dla wyniku SQL querry
                //ilość wierszy dla tak przygotowanej do zwrócenia kontrolki ma na celu ustawinie
                // DocPanel wg wiersza, do którego dalej ustawiany jest właściwy DataGRID
                int numberofRow = ListGrid["Grid" + activeTab.ToString ()].RowDefinitions.Count;
                //tworzenie ilości kontrolek dwóch typów DataGrid oraz GridSpliter

                DataGridList.Add ("DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString (), new global::System.Windows.Controls.DataGrid ());
                GridSplitterListGrid.Add ("GridsplitterGrid_" + i.ToString () + "_" + j.ToString (), new global::System.Windows.Controls.GridSplitter ());
                //pop-up menu do zapisania pliku

                //zarządznie menu dla obiektu
                global::System.Windows.Controls.MenuItem _ctx_csv = new global::System.Windows.Controls.MenuItem ();

                _ctx_csv.Header = "Zapisz do pliku CSV";
                string uriString_cmf = "Icons/script_write.ico";
                global::System.Uri resource_cmf = new global::System.Uri (uriString_cmf, System.UriKind.RelativeOrAbsolute);
                global::System.Windows.Media.Imaging.BitmapImage icon_cmf = new global::System.Windows.Media.Imaging.BitmapImage (resource_cmf);
                global::System.Windows.Controls.Image icon_image_cmf = new global::System.Windows.Controls.Image ();
                icon_image_cmf.Source = icon_cmf;
                _ctx_csv.Icon = icon_image_cmf;


                // Only the newest menu remains in the dictionary; earlier grids keep their menus
                // through their ContextMenu property.
                ContextMenu_CSV.Clear ();
                ContextMenu_CSV.Add ("Context_CSV_" + i.ToString () + "_" + j.ToString (), new global::System.Windows.Controls.ContextMenu ());
                ContextMenu_CSV["Context_CSV_" + i.ToString () + "_" + j.ToString ()].Items.Add (_ctx_csv);
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].ContextMenu = ContextMenu_CSV["Context_CSV_" + i.ToString () + "_" + j.ToString ()];

                // This menu entry exports every grid of the active tab through ToCsv, not only the
                // grid it was opened on.
                _ctx_csv.Click += this.To_CSV;

                System.Windows.Controls.DockPanel.SetDock (DockPanelListGrid["DockpanelGrid" + i.ToString ()], System.Windows.Controls.Dock.Top);
                System.Windows.Controls.DockPanel.SetDock (DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()], System.Windows.Controls.Dock.Top);
                System.Windows.Controls.DockPanel.SetDock (Textbox_Error["Text_Error_" + i.ToString ()], System.Windows.Controls.Dock.Top);

                ListGrid["Grid" + activeTab.ToString ()].Children.Add (DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()]);


                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].HorizontalGridLinesBrush = (Brush_Color.ToSolidColorBrush ("#C9C9C9"));
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].VerticalGridLinesBrush = (Brush_Color.ToSolidColorBrush ("#C9C9C9"));
                // Overrides the system highlight brushes for this grid only, giving selected cells
                // a light blue background with black text.
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].Resources.Add (global::System.Windows.SystemColors.HighlightBrushKey, Brush_Color.ToSolidColorBrush ("#E0EBF3"));
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].Resources.Add (global::System.Windows.SystemColors.HighlightTextBrushKey, Brush_Color.ToSolidColorBrush ("#000000"));
                // Cell selection lets single values be selected instead of whole rows.
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].SelectionUnit = global::System.Windows.Controls.DataGridSelectionUnit.Cell;


                // numberofRow was read before the two new rows were added, so the grid goes in the
                // first of them and the splitter in the second.
                global::System.Windows.Controls.Grid.SetRow (DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()], numberofRow + 0);
                global::System.Windows.Controls.RowDefinition rowDef1_last_downtext_wideback = new global::System.Windows.Controls.RowDefinition ();
                ListGrid["Grid" + activeTab.ToString ()].RowDefinitions.Add (rowDef1_last_downtext_wideback);
                //dodanie splittera
                ListGrid["Grid" + activeTab.ToString ()].Children.Add (GridSplitterListGrid["GridsplitterGrid_" + i.ToString () + "_" + j.ToString ()]);
                global::System.Windows.Controls.Grid.SetRow (GridSplitterListGrid["GridsplitterGrid_" + i.ToString () + "_" + j.ToString ()], numberofRow + 1);

                global::System.Windows.Controls.RowDefinition rowDef1_last_downtext_wideback_spliter = new global::System.Windows.Controls.RowDefinition ();
                rowDef1_last_downtext_wideback_spliter.Height = new System.Windows.GridLength (5);
                ListGrid["Grid" + activeTab.ToString ()].RowDefinitions.Add (rowDef1_last_downtext_wideback_spliter);

                GridSplitterListGrid["GridsplitterGrid_" + i.ToString () + "_" + j.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                GridSplitterListGrid["GridsplitterGrid_" + i.ToString () + "_" + j.ToString ()].Height = 5;
                // Cancels every edit, so result cells stay read-only.
                DataGridList["DataGrid_SQLresults_" + i.ToString () + "_" + j.ToString ()].BeginningEdit += this.Grid_edycja;


              

            } catch {

            }

        }

        /// <summary>
        /// Cancelling BeginningEdit stops an edit before it starts, so result data can't be changed
        /// through the grid.
        /// </summary>
        public void Grid_edycja (object sender, DataGridBeginningEditEventArgs e) {
            e.Cancel = true;
        }

        private void Button_New_Query (object sender, System.Windows.RoutedEventArgs e) {
            this.NewQuery ("");
        }

        private void Slider_ValueChanged (object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e) {
            this.SliderChanged ();
        }

        /// <summary>
        /// Binds both scale factors of the tab's ScaleTransform to its slider and applies the
        /// transform as the editor's LayoutTransform, so zooming also changes the editor's layout
        /// size. The slider range of 1 to 4 gives 100 to 400 percent, matching the labels; a value
        /// of 2 doubles the text in both directions. The bindings are rebuilt on every change, with
        /// the same result each time.
        /// </summary>
        private void SliderChanged () {
            TabItem curTabitem = Tab.SelectedItem as TabItem;
            int curtTabNumber = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));

            global::System.Windows.Data.Binding binding_X = new global::System.Windows.Data.Binding ("Value");
            binding_X.Source = ListSlider["Slider" + curtTabNumber.ToString ()];
            global::System.Windows.Data.Binding binding_Y = new global::System.Windows.Data.Binding ("Value");
            binding_Y.Source = ListSlider["Slider" + curtTabNumber.ToString ()];

            global::System.Windows.Data.BindingOperations.SetBinding (ListST["ST" + curtTabNumber.ToString ()], global::System.Windows.Media.ScaleTransform.ScaleXProperty, binding_X);
            global::System.Windows.Data.BindingOperations.SetBinding (ListST["ST" + curtTabNumber.ToString ()], global::System.Windows.Media.ScaleTransform.ScaleYProperty, binding_Y);

            SyntaxList["Syntax_Command" + curtTabNumber.ToString ()].LayoutTransform = ListST["ST" + curtTabNumber.ToString ()];
        }

        /// <summary>
        /// Shows the Save button when sciezka is true or the current tab has a stored file path,
        /// and hides it otherwise. On an error, for example when no tab is selected, the button is
        /// left as it was.
        /// </summary>
        private void Widocznosc_Zapisz (bool? sciezka = false) {
            try {
                int tabscount = Tab.Items.Count;
                TabItem curTabitem = Tab.SelectedItem as TabItem;
                int curtTabNumber = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));
                if (sciezka == true) {
                    ButtonSave.Visibility = System.Windows.Visibility.Visible;
                } else if (SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + curtTabNumber.ToString ()] != "") {
                    ButtonSave.Visibility = System.Windows.Visibility.Visible;
                } else {
                    ButtonSave.Visibility = System.Windows.Visibility.Hidden;
                }
            } catch {

            }
        }

        /// <summary>
        /// Creates and selects a new query tab and builds all its controls. When plik is given it
        /// becomes the header; otherwise the header is "SQL Query" followed by the number plus one,
        /// so the first tab is headed "SQL Query1 " and named "ti_0". A tab is only created while
        /// fewer than 50 items exist, hidden ones included. Exceptions are swallowed, which can
        /// leave a tab half built.
        /// </summary>
        private void NewQuery (string plik = "") {
            try {

                // The counter advances even when the limit stops the tab from being created.
                int tabcount = countTab_item;
                countTab_item++;
                if (Tab.Items.Count < 50) {


                    global::System.Windows.Controls.TextBlock tabHeader = new global::System.Windows.Controls.TextBlock () {
                        Text = "SQL Query" + global::System.Convert.ToString (tabcount + 1) + " "
                    };
                    CloseableTabItem queryTab = new CloseableTabItem ();
                    // CloseableTabItem raises these events to save the tab and to ask whether it
                    // holds edited text.
                    queryTab.ZapiszDoPliku += this.SaveFile;
                    queryTab.SprawdzZawartoscZakladki += this.SprawdzZakladke;


                    Tab.Items.Add (queryTab);


                    if (plik != "" && plik != null) {
                        tabHeader = new System.Windows.Controls.TextBlock () {
                            Text = string.Format (plik) + " "
                        };
                        queryTab.SetHeader (tabHeader);

                    } else {
                        queryTab.SetHeader (tabHeader);
                    }
                    //ustawienie nazwy zakładki
                    queryTab.Name = global::System.Convert.ToString ("ti_" + tabcount);
                    //TabNr() ze względu na nowo utworzenie brak pozytywnes przypisania, w celu pokazania kolejności zaklaek ustawia poprzedni num + 1
                    int curm = Tab.SelectedIndex + 1;
                    // Selecting the new tab at once lets callers such as LoadFile find it with
                    // TabNr right after this call.
                    Tab.SelectedIndex = Tab.Items.Count;
                    Tab.SelectedItem = queryTab;
                    queryTab.IsSelected = true;

                    string newtxt = "Textbox_Command" + global::System.Convert.ToString (curm);

                    // Controls are built only for an item that has no content yet.
                    if (Tab.SelectedItem != null) {
                        //sprawdzenie czy zwierac będzie wnoszone elementy badź to Content będzie null
                        if (queryTab.Content == null) {

                            //tworzenie kontrolek dla zakładek, dla których działa wszystko, zbyt dużych zakłądek nie można stowrzyć
                            DockPanelList.Add ("Dockpanel" + tabcount.ToString (), new global::System.Windows.Controls.DockPanel ());
                            // Every per-tab control is registered under the same tab number.
                            // Dictionary.Add would throw on a repeated key, which the ever-growing
                            // counter prevents.
                            ListGrid_TabItem.Add ("Grid_TabItem" + tabcount.ToString (), new global::System.Windows.Controls.Grid ());
                            RichList.Add ("Textbox_Command" + tabcount.ToString (), new global::System.Windows.Controls.RichTextBox ());
                            SyntaxList.Add ("Syntax_Command" + tabcount.ToString (), new global::ActiproSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor ());
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].Document.Language = ess.language;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].WordWrapMode = ActiproSoftware.Windows.Controls.SyntaxEditor.WordWrapMode.Word;
                            DockPanelListGrid.Add ("DockpanelGrid" + tabcount.ToString (), new global::System.Windows.Controls.DockPanel ());
                            ListGrid.Add ("Grid" + tabcount.ToString (), new global::System.Windows.Controls.Grid ());
                            GridSplitterList.Add ("Gridsplitter" + tabcount.ToString (), new global::System.Windows.Controls.GridSplitter ());
                            ListST.Add ("ST" + tabcount.ToString (), new global::System.Windows.Media.ScaleTransform ());
                            ListSlider.Add ("Slider" + tabcount.ToString (), new global::System.Windows.Controls.Slider ());
                            DockPanelListRich.Add ("DockpanelGrid" + tabcount.ToString (), new global::System.Windows.Controls.DockPanel ());
                            ListGrid_Slider.Add ("GridSlider" + tabcount.ToString (), new global::System.Windows.Controls.Grid ());
                            Listlabel100.Add ("Label100" + tabcount.ToString (), new global::System.Windows.Controls.Label ());
                            Listlabel400.Add ("Label400" + tabcount.ToString (), new global::System.Windows.Controls.Label ());
                            Listlabelnazwa_tab.Add ("Labelnazwa_tab" + tabcount.ToString (), new global::System.Windows.Controls.Label ());
                            ListChekboxWrodWrap.Add ("ChekboxWrodWrap" + tabcount.ToString (), new global::System.Windows.Controls.CheckBox ());

                            // A new tab starts unchanged and without a file path; the two entries
                            // after this one record that.
                            Textbox_Error.Add ("Text_Error_" + tabcount.ToString (), new global::System.Windows.Controls.TextBox ());

                            //dodanie wpisu do zmina textibox wartośc
                            ZmianaSyntextTextboxList.Add ("ZmianaSyntaxTextbox" + tabcount.ToString (), false);
                            //dodanie wpisu do  SciezkaPlikuPoImporcie
                            SciezkaPlikuPoImporcieList.Add ("SciezkaPlikuPoImporcie" + tabcount.ToString (), "");

                            // Tab layout: the root grid has a 250-pixel row for the editor, a
                            // 20-pixel row for the splitter, and a third row with default star
                            // height, so the results take the rest.
                            queryTab.Content = DockPanelList["Dockpanel" + tabcount.ToString ()];
                            //tworzenie rodzaju budowy zakładki w DocPanel podzielona na część tekstową i część z gridem
                            DockPanelList["Dockpanel" + tabcount.ToString ()].Children.Add (ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()]);

                            global::System.Windows.Controls.RowDefinition rowDef1_main;
                            global::System.Windows.Controls.RowDefinition rowDef2_seperator;
                            global::System.Windows.Controls.RowDefinition rowDef3_wide;

                            rowDef1_main = new global::System.Windows.Controls.RowDefinition ();
                            rowDef2_seperator = new global::System.Windows.Controls.RowDefinition ();
                            rowDef3_wide = new global::System.Windows.Controls.RowDefinition ();

                            rowDef1_main.Height = new System.Windows.GridLength (250);
                            rowDef2_seperator.Height = new System.Windows.GridLength (20);
                            

                            //dodanie wierszy
                            ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()].RowDefinitions.Add (rowDef1_main);
                            ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()].RowDefinitions.Add (rowDef2_seperator);
                            ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()].RowDefinitions.Add (rowDef3_wide);


                           
                            //ustawienie wierszy
                            global::System.Windows.Controls.Grid.SetRow (DockPanelListRich["DockpanelGrid" + tabcount.ToString ()], 0);
                            System.Windows.Controls.Grid.SetColumn (DockPanelListRich["DockpanelGrid" + tabcount.ToString ()], 0);

                            // The splitter in the middle row lets the user trade editor height
                            // against result height.
                            System.Windows.Controls.Grid.SetRow (GridSplitterList["Gridsplitter" + tabcount.ToString ()], 1);
                            System.Windows.Controls.Grid.SetColumn (GridSplitterList["Gridsplitter" + tabcount.ToString ()], 0);

                            System.Windows.Controls.Grid.SetRow (DockPanelListGrid["DockpanelGrid" + tabcount.ToString ()], 2);
                            System.Windows.Controls.Grid.SetColumn (DockPanelListGrid["DockpanelGrid" + tabcount.ToString ()], 0);


                            //dodanie do ListTab DockPanel zawierallaneo na textboxa i grid
                            ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()].Children.Add (DockPanelListRich["DockpanelGrid" + tabcount.ToString ()]);

                            // The editor block is a grid with rows of star, 5 and 25 pixels. The
                            // editor fills row 0 across all four columns, and row 2 holds the 100%
                            // label, the slider, the 400% label and the word-wrap check box.
                            DockPanelListRich["DockpanelGrid" + tabcount.ToString ()].Children.Add (ListGrid_Slider["GridSlider" + tabcount.ToString ()]);

                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].Children.Add (ListSlider["Slider" + tabcount.ToString ()]);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].Children.Add (Listlabel100["Label100" + tabcount.ToString ()]);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].Children.Add (Listlabel400["Label400" + tabcount.ToString ()]);
                            // The title label is added with the default row and column but stays
                            // hidden; it only stores the title.
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].Children.Add (Listlabelnazwa_tab["Labelnazwa_tab" + tabcount.ToString ()]);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].Children.Add (ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()]);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].Children.Add (SyntaxList["Syntax_Command" + tabcount.ToString ()]);

                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;



                            global::System.Windows.Controls.RowDefinition rowDef2_slider = new global::System.Windows.Controls.RowDefinition ();
                            global::System.Windows.Controls.RowDefinition rowDef3_slider = new global::System.Windows.Controls.RowDefinition ();
                            global::System.Windows.Controls.RowDefinition rowDef4_slider = new global::System.Windows.Controls.RowDefinition ();
                            global::System.Windows.Controls.ColumnDefinition colDef1_slider = new global::System.Windows.Controls.ColumnDefinition ();
                            global::System.Windows.Controls.ColumnDefinition colDef2_slider = new global::System.Windows.Controls.ColumnDefinition ();
                            global::System.Windows.Controls.ColumnDefinition colDef3_slider = new global::System.Windows.Controls.ColumnDefinition ();
                            global::System.Windows.Controls.ColumnDefinition colDef4_slider = new global::System.Windows.Controls.ColumnDefinition ();

                            // Columns of 45, 60, 60 and star width hold the label, the slider, the
                            // label and the check box.
                            rowDef3_slider.Height = new System.Windows.GridLength (5);
                            rowDef4_slider.Height = new System.Windows.GridLength (25);

                            colDef1_slider.Width = new System.Windows.GridLength (45);
                            colDef2_slider.Width = new System.Windows.GridLength (60);
                            colDef3_slider.Width = new System.Windows.GridLength (60);



                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].RowDefinitions.Add (rowDef2_slider);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].RowDefinitions.Add (rowDef3_slider);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].RowDefinitions.Add (rowDef4_slider);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].ColumnDefinitions.Add (colDef1_slider);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].ColumnDefinitions.Add (colDef2_slider);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].ColumnDefinitions.Add (colDef3_slider);
                            ListGrid_Slider["GridSlider" + tabcount.ToString ()].ColumnDefinitions.Add (colDef4_slider);

                            // The error box is added before the result Grid, so it docks above it;
                            // it stays hidden and borderless until an error is shown.
                            DockPanelListGrid["DockpanelGrid" + tabcount.ToString ()].Children.Add (Textbox_Error["Text_Error_" + tabcount.ToString ()]);

                            Textbox_Error["Text_Error_" + tabcount.ToString ()].Visibility = System.Windows.Visibility.Hidden;

                            Textbox_Error["Text_Error_" + tabcount.ToString ()].BorderBrush = System.Windows.Media.Brushes.Transparent;
                            System.Windows.Thickness th_text_error = new System.Windows.Thickness (0, 0, 0, 0);
                            Textbox_Error["Text_Error_" + tabcount.ToString ()].BorderThickness = th_text_error;

                            global::System.Windows.Controls.Grid.SetRow (SyntaxList["Syntax_Command" + tabcount.ToString ()], 0);
                            global::System.Windows.Controls.Grid.SetColumn (SyntaxList["Syntax_Command" + tabcount.ToString ()], 0);
                            global::System.Windows.Controls.Grid.SetColumnSpan (SyntaxList["Syntax_Command" + tabcount.ToString ()], 4);

                            global::System.Windows.Controls.Grid.SetRow (Listlabel100["Label100" + tabcount.ToString ()], 2);
                            global::System.Windows.Controls.Grid.SetColumn (Listlabel100["Label100" + tabcount.ToString ()], 0);
                            Listlabel100["Label100" + tabcount.ToString ()].Content = "100 %";

                            global::System.Windows.Controls.Grid.SetRow (Listlabel400["Label400" + tabcount.ToString ()], 2);
                            global::System.Windows.Controls.Grid.SetColumn (Listlabel400["Label400" + tabcount.ToString ()], 2);
                            Listlabel400["Label400" + tabcount.ToString ()].Content = "400 %";


                            global::System.Windows.Controls.Grid.SetRow (ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()], 2);
                            global::System.Windows.Controls.Grid.SetColumn (ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()], 3);
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].Content = "Zawijaj wiersze ";
                            // Checked before the Checked handler is attached below, so this
                            // doesn't fire it; the editor already wraps by word from its creation.
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].IsChecked = true;


                            //nazwa skryptu
                            Listlabelnazwa_tab["Labelnazwa_tab" + tabcount.ToString ()].Content = tabHeader.Text;
                            // The header text is stored with its trailing space, which readers
                            // trim.
                            Listlabelnazwa_tab["Labelnazwa_tab" + tabcount.ToString ()].Visibility = System.Windows.Visibility.Hidden;


                            Listlabel100["Label100" + tabcount.ToString ()].VerticalContentAlignment = System.Windows.VerticalAlignment.Top;
                            Listlabel400["Label400" + tabcount.ToString ()].VerticalContentAlignment = System.Windows.VerticalAlignment.Top;

                            Listlabel100["Label100" + tabcount.ToString ()].VerticalAlignment = System.Windows.VerticalAlignment.Top;
                            Listlabel400["Label400" + tabcount.ToString ()].VerticalAlignment = System.Windows.VerticalAlignment.Top;

                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].VerticalAlignment = System.Windows.VerticalAlignment.Center;
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].HorizontalContentAlignment = System.Windows.HorizontalAlignment.Right;

                            global::System.Windows.Controls.Grid.SetRow (ListSlider["Slider" + tabcount.ToString ()], 2);
                            global::System.Windows.Controls.Grid.SetColumn (ListSlider["Slider" + tabcount.ToString ()], 1);



                            ListSlider["Slider" + tabcount.ToString ()].VerticalAlignment = System.Windows.VerticalAlignment.Center;
                            // The range of 1 to 4 is the zoom factor SliderChanged applies.
                            ListSlider["Slider" + tabcount.ToString ()].Maximum = 4;
                            ListSlider["Slider" + tabcount.ToString ()].Minimum = 1;
                            ListSlider["Slider" + tabcount.ToString ()].Orientation = System.Windows.Controls.Orientation.Horizontal;
                          

                            ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()].Children.Add (GridSplitterList["Gridsplitter" + tabcount.ToString ()]);
                            ListGrid_TabItem["Grid_TabItem" + tabcount.ToString ()].Children.Add (DockPanelListGrid["DockpanelGrid" + tabcount.ToString ()]);
                            // As the last child of the panel, the result Grid fills the remaining
                            // space.
                            DockPanelListGrid["DockpanelGrid" + tabcount.ToString ()].Children.Add (ListGrid["Grid" + tabcount.ToString ()]);


                            GridSplitterList["Gridsplitter" + tabcount.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            // The splitter's 7-pixel height fits inside the 20-pixel middle row.
                            GridSplitterList["Gridsplitter" + tabcount.ToString ()].Height = 7;
                            GridSplitterList["Gridsplitter" + tabcount.ToString ()].BorderBrush = System.Windows.Media.Brushes.LightGray;
                            System.Windows.Thickness th_Gridsplitter = new System.Windows.Thickness (1, 1, 1, 1);
                            GridSplitterList["Gridsplitter" + tabcount.ToString ()].BorderThickness = th_Gridsplitter;

                            //ustawienie wielkości textboxa
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].SetValue (global::System.Windows.Documents.Block.LineHeightProperty, (double)1);

                            //widoczność textboxa
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                            // Automatic height between 20 and 1000 pixels; the editor scrolls
                            // vertically when its text is taller.
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].MinHeight = 20;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].MaxHeight = 1000;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].Height = Double.NaN;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].Width = Double.NaN;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].VerticalScrollBarVisibility = System.Windows.Controls.ScrollBarVisibility.Auto;

                            SyntaxList["Syntax_Command" + tabcount.ToString ()].AcceptsTab = true;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].IsLineNumberMarginVisible = true;
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].CanSplitHorizontally = false;


                            //Nowe menu dla każdej zakładki
                            //Menu do pobrania zapytania(skryptu)
                            global::System.Windows.Controls.MenuItem _zaladuj = new global::System.Windows.Controls.MenuItem ();

                            // Items with a Command use the SyntaxEditor editor commands, routed to
                            // the editor that owns the menu; the file and object items call
                            // handlers in this class.
                            _zaladuj.Header = "Otwórz z pliku";

                            _zaladuj.Click += this.Load_from_file;



                            string uriString8 = "Icons/script-find.ico";
                            global::System.Uri resource8 = new global::System.Uri (uriString8, System.UriKind.RelativeOrAbsolute);
                            global::System.Windows.Media.Imaging.BitmapImage icon8 = new global::System.Windows.Media.Imaging.BitmapImage (resource8);
                            global::System.Windows.Controls.Image icon_image8 = new global::System.Windows.Controls.Image ();
                            icon_image8.Source = icon8;
                            _zaladuj.Icon = icon_image8;

                            //Menu do zapisania zapytania(skryptu)
                            global::System.Windows.Controls.MenuItem _zapisz = new global::System.Windows.Controls.MenuItem ();

                            _zapisz.Header = "Zapisz do pliku";
                            string uriString7 = "Icons/script_write.ico";
                            _zapisz.Click += this.Save_to_file;
                            global::System.Uri resource7 = new global::System.Uri (uriString7, System.UriKind.RelativeOrAbsolute);
                            global::System.Windows.Media.Imaging.BitmapImage icon7 = new global::System.Windows.Media.Imaging.BitmapImage (resource7);
                            global::System.Windows.Controls.Image icon_image7 = new global::System.Windows.Controls.Image ();
                            icon_image7.Source = icon7;
                            _zapisz.Icon = icon_image7;

                            //Menu do cofnij
                            global::System.Windows.Controls.MenuItem _cofnij = new global::System.Windows.Controls.MenuItem ();
                            _cofnij.Header = "Cofnij";
                            _cofnij.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Undo;
                            _cofnij.InputGestureText = "Ctrl+Z";


                            //Menu do znajdowanie tekstu zaawansowne
                            global::System.Windows.Controls.MenuItem _znajdz_zaawansowane = new global::System.Windows.Controls.MenuItem ();
                            _znajdz_zaawansowane.Header = "Znajdź (zaawanowane)";
                            _znajdz_zaawansowane.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Find;
                            _znajdz_zaawansowane.InputGestureText = "Ctrl+F";

                            //Menu do powtórzenia
                            global::System.Windows.Controls.MenuItem _ponow = new global::System.Windows.Controls.MenuItem ();
                            _ponow.Header = "Wykonaj ponownie";
                            _ponow.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Redo;
                            _ponow.InputGestureText = "Ctrl+Y";

                            //Menu do wytnij
                            global::System.Windows.Controls.MenuItem _wytnij = new global::System.Windows.Controls.MenuItem ();
                            _wytnij.Header = "Wytnij";
                            _wytnij.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.CutToClipboard;
                            _wytnij.InputGestureText = "Ctrl+X";

                            //Menu do kopiowania
                            global::System.Windows.Controls.MenuItem _kopiuj = new global::System.Windows.Controls.MenuItem ();
                            _kopiuj.Header = "Kopiuj";
                            _kopiuj.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.CopyToClipboard;
                            _kopiuj.InputGestureText = "Ctrl+C";

                            //Menu do wklej
                            global::System.Windows.Controls.MenuItem _wklej = new global::System.Windows.Controls.MenuItem ();
                            _wklej.Header = "Wklej";
                            _wklej.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.PasteFromClipboard;
                            _wklej.InputGestureText = "Ctrl+V";


                            //Menu do usuwania
                            global::System.Windows.Controls.MenuItem _usun = new global::System.Windows.Controls.MenuItem ();
                            _usun.Header = "Usuń";
                            _usun.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.Delete;

                            //Menu do zaznaczenia
                            global::System.Windows.Controls.MenuItem _zaznacz_wszystko = new global::System.Windows.Controls.MenuItem ();
                            _zaznacz_wszystko.Header = "Zaznacz wszystko";
                            _zaznacz_wszystko.Command = ActiproSoftware.Windows.Controls.SyntaxEditor.EditorCommands.SelectAll;
                            _zaznacz_wszystko.InputGestureText = "Ctrl+A";

                            //Menu do prowadzenia zapytania na pasku menu obiektów z podanym parametru
                            global::System.Windows.Controls.MenuItem _kolumny_tabeli = new global::System.Windows.Controls.MenuItem ();
                            // Runs sp_columns for the selected text through PokazKolumny.
                            _kolumny_tabeli.Header = "Pokaż kolumny tabeli";
                            _kolumny_tabeli.Click += this.Pokaz_kolumny_tabeli;
                            string uriString4 = "Icons/query_lookup.ico ";
                            global::System.Uri resource4 = new global::System.Uri (uriString4, System.UriKind.RelativeOrAbsolute);
                            global::System.Windows.Media.Imaging.BitmapImage icon4 = new global::System.Windows.Media.Imaging.BitmapImage (resource4);
                            global::System.Windows.Controls.Image icon_image4 = new global::System.Windows.Controls.Image ();
                            icon_image4.Source = icon4;
                            _kolumny_tabeli.Icon = icon_image4;


                            //Menu do prowadzenia zapytania na pasku menu obiektów z podanym parametru
                            global::System.Windows.Controls.MenuItem _parametry_obiektu = new global::System.Windows.Controls.MenuItem ();
                            // Runs sp_help for the selected text through PokazParametry.
                            _parametry_obiektu.Header = "Pokaż parametry obiektu";
                            _parametry_obiektu.Click += this.Pokaz_parametry_procedury;
                            string uriString5 = "Icons/query-help.ico";
                            global::System.Uri resource5 = new global::System.Uri (uriString5, System.UriKind.RelativeOrAbsolute);
                            global::System.Windows.Media.Imaging.BitmapImage icon5 = new global::System.Windows.Media.Imaging.BitmapImage (resource5);
                            global::System.Windows.Controls.Image icon_image5 = new global::System.Windows.Controls.Image ();
                            icon_image5.Source = icon5;
                            _parametry_obiektu.Icon = icon_image5;




                            //Ustawnie i wyświetlanie menu dla textboxa
                            ContextMenu_File.Add ("Context_File_" + tabcount.ToString (), new global::System.Windows.Controls.ContextMenu ());
                            // Menu order: the file items, the object lookups, the editing
                            // commands, then find.
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_zaladuj);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_zapisz);
                            global::System.Windows.Controls.Separator separtator1 = new global::System.Windows.Controls.Separator ();
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (separtator1);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_kolumny_tabeli);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_parametry_obiektu);
                            global::System.Windows.Controls.Separator separtator2 = new global::System.Windows.Controls.Separator ();
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (separtator2);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_cofnij);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_ponow);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_wytnij);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_kopiuj);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_wklej);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_usun);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_zaznacz_wszystko);
                            global::System.Windows.Controls.Separator separtator3 = new global::System.Windows.Controls.Separator ();
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (separtator3);
                            ContextMenu_File["Context_File_" + tabcount.ToString ()].Items.Add (_znajdz_zaawansowane);
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].ContextMenu = ContextMenu_File["Context_File_" + tabcount.ToString ()];

                            //przypisanie rozkazów
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].KeyUp += this.Key_Up;
                            // Key events drive change tracking on key release and F5 execution on
                            // key press.
                            SyntaxList["Syntax_Command" + tabcount.ToString ()].KeyDown += this.Key_Down;
                            // The handlers act on TabNr, which matches the check box's own tab,
                            // because only the visible tab's check box can be clicked.
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].Checked += this.MainWindow_Checked1;
                            ListChekboxWrodWrap["ChekboxWrodWrap" + tabcount.ToString ()].Unchecked += this.MainWindow_Unchecked;


                            // Clicking a tab refreshes the Save button and restarts the search
                            // numbering.
                            queryTab.MouseUp += this.ti_MouseUp;
                            ListSlider["Slider" + tabcount.ToString ()].ValueChanged += this.Slider_ValueChanged;

                            // A tab opened from a file shows the Save button.
                            if (plik != "" && plik != null) {
                                this.Widocznosc_Zapisz (true);
                            } else {
                                this.Widocznosc_Zapisz (false);
                            }

                        }
                    }
                } else {
                    Wiadomosc wiadomosc = new Wiadomosc ();
                    wiadomosc.Przeslij_informacje ("Maksymalna liczba zakładek została osiągnięta.", "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                }
            } catch {

            }
        }

        //metody dla zaawansowanego menu syntax editora
        private void MainWindow_Unchecked (object sender, System.Windows.RoutedEventArgs e) {
            // Turns word wrap off in the current tab's editor.
            int tabnr = TabNr ();
            SyntaxList["Syntax_Command" + tabnr.ToString ()].WordWrapMode = ActiproSoftware.Windows.Controls.SyntaxEditor.WordWrapMode.None;
        }

        private void MainWindow_Checked1 (object sender, System.Windows.RoutedEventArgs e) {
            // Turns word wrap back on, wrapping at word boundaries.
            int tabnr = TabNr ();
            SyntaxList["Syntax_Command" + tabnr.ToString ()].WordWrapMode = ActiproSoftware.Windows.Controls.SyntaxEditor.WordWrapMode.Word;
        }

        /// <summary>
        /// Passing false lets the stored path decide the Save button for the clicked tab.
        /// </summary>
        private void ti_MouseUp (object sender, System.Windows.Input.MouseButtonEventArgs e) {
            //zmiana ikonki zapisu
            this.Widocznosc_Zapisz (false);
            //odnotowanie nowej selekcji dochodzącej
            nr_szukania = 0;
            ButtonSzukaj.IsEnabled = true;
        }

        private void Combo_serwer_SelectionChanged (object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            this.Combo_Server_Changed ();
        }

        /// <summary>
        /// Stores the chosen server, reloads the database list for it and focuses the RichTextBox
        /// keyed by the selected index.
        /// </summary>
        private void Combo_Server_Changed () {
            MainWindow.Server = global::System.Convert.ToString (Combo_serwer.SelectedValue);
            this.ListSqlDatabses ();
            RichList["Textbox_Command" + Tab.SelectedIndex.ToString ()].Focus ();
        }

        private void Combo_baza_SelectionChanged (object sender, System.Windows.Controls.SelectionChangedEventArgs e) {
            this.Combo_Baza_Changed ();
        }

        private void Combo_Baza_Changed () {
            // Only sets focus; the chosen database is read from the combo text when a query runs.
            RichList["Textbox_Command" + Tab.SelectedIndex.ToString ()].Focus ();

        }

        /// <summary>
        /// Opens a file through the dialog in a new tab.
        /// </summary>
        private void Load_from_file (object sender, System.Windows.RoutedEventArgs e) {
            this.LoadFile ("");
        }

        private void Save_to_file (object sender, System.Windows.RoutedEventArgs e) {
            // Clears the stored path first, so SaveFile passes SaveToFile an empty path instead of
            // the file the tab came from.
            if (Tab.Items.Count != 0) {
                this.UsunSciezke ();
                this.SaveFile ();
            }

        }

        private void Save (object sender, System.Windows.RoutedEventArgs e) {
            // Writes to the tab's stored path through Zapisz; with no stored path nothing is
            // written.
            if (Tab.Items.Count != 0) {
                this.Zapisz (false, 0);
            }

        }

        /// <summary>
        /// Answers CloseableTabItem through its static fields. It selects the tab at index
        /// nrzakladki and sets zawartosc to true only when the editor holds text and the tab's
        /// change flag is set. A tab loaded from a file and never typed in reports false.
        /// </summary>
        public void SprawdzZakladke () {
            this.Tab.SelectedIndex = CloseableTabItem.nrzakladki;
            TabItem curTabitem = Tab.SelectedItem as TabItem;
            int curtTabNumber = global::System.Convert.ToInt16 (curTabitem.Name.Replace ("ti_", ""));
            var zawartosc_tab = this.SyntaxList["Syntax_Command" + curtTabNumber.ToString ()].Text;
            if (zawartosc_tab != "") {
                if (MainWindow.ZmianaSyntextTextboxList["ZmianaSyntaxTextbox" + curtTabNumber.ToString ()]) {
                    CloseableTabItem.zawartosc = true;
                } else {
                    CloseableTabItem.zawartosc = false;
                }
            } else {
                CloseableTabItem.zawartosc = false;
            }


        }

        /// <summary>
        /// Empties the current tab's stored path.
        /// </summary>
        private void UsunSciezke () {
            int activeTab = TabNr ();
            SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + activeTab.ToString ()] = "";

        }

        /// <summary>
        /// Saves the current editor through SaveToFile, using the trimmed title and the stored
        /// path, then clears the stored path and sets brak_sciezki. Any exception, for example a
        /// missing dictionary entry, is swallowed.
        /// </summary>
        public void SaveFile () {
            try {
                int activeTab = TabNr ();
                var rich_from_textBox = SyntaxList["Syntax_Command" + activeTab.ToString ()];

                SaveToFile SaveToFile = new SaveToFile (global::System.Convert.ToString (Listlabelnazwa_tab["Labelnazwa_tab" + activeTab.ToString ()].Content).Trim (), SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + activeTab.ToString ()], rich_from_textBox, "");
                SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + activeTab.ToString ()] = "";
                //dane pobrane otwórz przycisk zapytanie SQL
                MainWindow.brak_sciezki = true;
            } catch {

            }
        }

        /// <summary>
        /// Writes the editor text to the stored path without a dialog. With flag1 false it uses the
        /// current tab; with true it uses tab number j, as Window_Closing does. An empty path or a
        /// failed write ends in the empty catch.
        /// </summary>
        private void Zapisz (bool flag1 = false, int j = 0) {
            try {
                int activeTab;
                if (flag1 == false) {
                    activeTab = TabNr ();
                } else {
                    activeTab = j;
                }

                var rich_from_textBox = SyntaxList["Syntax_Command" + activeTab.ToString ()];
                string sciezka = SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + activeTab.ToString ()];


                System.IO.File.WriteAllText (sciezka, rich_from_textBox.Text);
            } catch {

            }

        }

        private void Pokaz_kolumny_tabeli (object sender, System.Windows.RoutedEventArgs e) {
            this.PokazKolumny ();
        }

        private void Pokaz_parametry_procedury (object sender, System.Windows.RoutedEventArgs e) {
            this.PokazParametry ();
        }

        /// <summary>
        /// Runs sp_help for the selected object name. An empty selection, or one longer than 128
        /// characters (the SQL Server identifier limit), only shows a hint.
        /// </summary>
        private void PokazParametry () {
            try {
                int activeTab = TabNr ();
                string para_get = SyntaxList["Syntax_Command" + activeTab.ToString ()].ActiveView.SelectedText;
                if (para_get.Length > 128) //limit znakow w nazwach tablic, kolumn, bazach danych - 128
                {
                    Wiadomosc wiadomosc = new Wiadomosc ();
                    wiadomosc.Przeslij_informacje ("Zaznacz tylko nazwę obiektu w skrypcie.", "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                } else {

                    if (para_get.Length == 0) //oszacowanie wartości dla odpowiedniego polecenia sp_help
                    {
                        Wiadomosc wiadomosc = new Wiadomosc ();
                        wiadomosc.Przeslij_informacje ("Zaznacz nazwę obiektu w skrypcie aby przeglądać parametry.", "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    } else {
                        // The name is bracket-quoted with every "]" doubled, so "a]b" becomes
                        // "[a]]b]".
                        this.WykonajZapytanieSQL (false, "exec sp_help [" + para_get.Replace ("]", "]]") + "]"); //lepiej [] to chroni przed słowami zarezewowanymi SQL
                    }

                }


            } catch {

            }

        }

        /// <summary>
        /// Applies the same selection checks as PokazParametry, then runs sp_columns; the result
        /// appears in the tab's grid like any other query.
        /// </summary>
        private void PokazKolumny () {
            try {
                int activeTab = TabNr ();
                string col_get = SyntaxList["Syntax_Command" + activeTab.ToString ()].ActiveView.SelectedText;
                if (col_get.Length > 128) //limit znakow w nazwach tablic, kolumn, bazach danych - 128
                {
                    Wiadomosc wiadomosc = new Wiadomosc ();
                    wiadomosc.Przeslij_informacje ("Zaznacz tylko nazwę obiektu w skrypcie", "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                    return;
                } else {

                    if (col_get.Length == 0) //oszacowanie wartości dla odpowiedniego polecenia sp_help
                    {
                        Wiadomosc wiadomosc = new Wiadomosc ();
                        wiadomosc.Przeslij_informacje ("Zaznacz nazwę obiektu w skrypcie aby przegląć kolumny.", "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
                        return;
                    } else {


                        // Bracket quoting with "]" doubled, as in PokazParametry.
                        this.WykonajZapytanieSQL (false, "exec sp_columns [" + col_get.Replace ("]", "]]") + "]");

                    }

                }


            } catch {

            }

        }

        /// <summary>
        /// Opens a script in a new tab. With an empty argument a dialog is shown, and a null Plik
        /// on the dialog object means nothing was chosen; otherwise the given name is opened.
        /// NewQuery selects the new tab, so TabNr right after it identifies the tab whose path and
        /// editor are filled. Errors appear in a message box. Inside this method the parameter
        /// hides the static Plik.
        /// </summary>
        private void LoadFile (string Plik = "") {
            try {
                if (Plik == "") {


                    OpenFromFile OpenFromFile = new OpenFromFile ();
                    if (OpenFromFile.Plik != null) {
                        // The wait cursor stays on from tab creation until the content has been
                        // loaded into the editor.
                        System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
                        NewQuery (OpenFromFile.Plik);
                        int curm = TabNr ();
                        SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + curm.ToString ()] = OpenFromFile.pelna_sciezka;
                        MainWindow.brak_sciezki = false;




                        var rich = SyntaxList["Syntax_Command" + curm.ToString ()];

                        OpenFromFile.zawartosc (rich);

                        System.Windows.Input.Mouse.OverrideCursor = null;
                    }


                } else {
                    OpenFromFile OpenFromFile = new OpenFromFile (Plik);
                    NewQuery (OpenFromFile.Plik);
                    int curm = TabNr ();
                    if (Plik != null) {
                        string sciezka = "";
                        // A name without a backslash is resolved against the executable's folder,
                        // so "q.sql" becomes that folder followed by "\q.sql".
                        if (Plik.Contains ("\\")) {
                            sciezka = Plik;
                            SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + curm.ToString ()] = sciezka;
                        } else {
                            sciezka = System.Reflection.Assembly.GetExecutingAssembly ().Location;
                            sciezka = System.IO.Path.GetDirectoryName (sciezka);

                            sciezka = sciezka + "\\" + Plik;
                            SciezkaPlikuPoImporcieList["SciezkaPlikuPoImporcie" + curm.ToString ()] = sciezka;
                        }
                    }


                    var rich = SyntaxList["Syntax_Command" + curm.ToString ()];

                    OpenFromFile.zawartosc (rich);

                }
            } catch (Exception ex) {
                Wiadomosc wiadomosc = new Wiadomosc ();
                wiadomosc.Przeslij_informacje ("SQL Message: " + ex.Message, "Informacja", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Menu handler; it forwards to ToCsv.
        /// </summary>
        private void To_CSV (object sender, System.Windows.RoutedEventArgs e) {
            this.ToCsv ();
        }

        /// <summary>
        /// Exports each result grid of the active tab to its own CSV file, with one save dialog per
        /// grid; cancelling a dialog skips that grid. Grid indexes with no dictionary entry are
        /// skipped.
        /// </summary>
        private void ToCsv () {
            string separator = ";";
            int activeTab = TabNr ();
            // Each grid has a splitter next to it, so half the child count is the grid count: 6
            // children mean grids 0 to 2.
            int numberofDataGrid = ListGrid["Grid" + activeTab.ToString ()].Children.Count / 2; //ze 2 obiekty w kazdej iteracji grid i grid splitter

            string defaultname;
            bool flag1 = false;

            Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog ();
            saveFileDialog.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
            for (int x = 0; x < numberofDataGrid; x++) {
                if (!DataGridList.ContainsKey ("DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ())) {
                    continue;
                }
                if (numberofDataGrid > 1) {
                    // Default names come from the trimmed title with dots replaced by underscores,
                    // so "report.sql " gives "report_sql", or "report_sql_Tab_2" for the second of
                    // several grids.
                    defaultname = global::System.Convert.ToString (Listlabelnazwa_tab["Labelnazwa_tab" + activeTab.ToString ()].Content).Trim ().Replace (".", "_") +
                                  "_Tab_" + global::System.Convert.ToString (x + 1);
                } else {
                    defaultname = global::System.Convert.ToString (Listlabelnazwa_tab["Labelnazwa_tab" + activeTab.ToString ()].Content).Trim ().Replace (".", "_");
                }

                saveFileDialog.FileName = defaultname;
                bool? result = saveFileDialog.ShowDialog ();
                if (result == true) {


                    List<string> x_names = new List<string> ();
                    DataGridList["DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ()].ClipboardCopyMode = System.Windows.Controls.DataGridClipboardCopyMode.IncludeHeader;


                    //eksport
                    string row_pattern = "";
                    // The false argument overwrites any existing file; the text is written as
                    // UTF-8.
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter (saveFileDialog.FileName, false, System.Text.Encoding.UTF8)) {
                        for (int colCnt = 0; colCnt < DataGridList["DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ()].Columns.Count; colCnt++) {
                            // Header row: the column headers with doubled underscores turned back
                            // into single ones, each followed by the separator.
                            row_pattern = row_pattern + DataGridList["DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ()].Columns[colCnt].Header.ToString ().Replace ("__", "_") + separator;
                        }

                        sw.WriteLine (row_pattern);


                        // ItemsSource is the DataTable's DefaultView, so its items are
                        // DataRowView. Values are written with ToString in column order, with
                        // separators only between them.
                        foreach (DataRowView rowView in DataGridList["DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ()].ItemsSource) {
                            row_pattern = "";
                            for (int colCnt = 0; colCnt < DataGridList["DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ()].Columns.Count; colCnt++) {

                                row_pattern += rowView[colCnt].ToString ();


                                if (colCnt < DataGridList["DataGrid_SQLresults_" + activeTab.ToString () + "_" + x.ToString ()].Columns.Count - 1) {
                                    row_pattern += separator;
                                }
                            }

                            sw.WriteLine (row_pattern);
                            // Set only when at least one data row was written, so exporting only
                            // empty results shows no confirmation.
                            flag1 = true;

                        }

                        sw.Close ();
                    }
                }
            }

            if (flag1) {
                Wiadomosc wiadomosc = new Wiadomosc ();
                wiadomosc.Przeslij_informacje ("Wyeksportowano dane do pliku.", "Import Export - Komunikat", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Asterisk);


            }

        }



        /// <summary>
        /// Reads the first column of the first row of a fixed query over its own short-lived
        /// connection, which the using block disposes, and returns it as text. An empty result
        /// throws on Rows[0], and that exception reaches the caller of RunRolaAPP.
        /// </summary>
        private string AppRole () {
            string command = "SELECT WAPRODB_ID FROM WAPRODB";
            global::System.Data.DataSet ds3 = new global::System.Data.DataSet ();
            global::System.Data.DataTable dt = new global::System.Data.DataTable ();
            SqlCommandConn scd_appRole = new SqlCommandConn (Combo_serwer.Text, Combo_baza.Text, User, Haslo);
            global::System.Data.SqlClient.SqlCommand cmdx = new global::System.Data.SqlClient.SqlCommand (command, scd_appRole.conn);
            global::System.Data.SqlClient.SqlDataAdapter sqlAdapter = new global::System.Data.SqlClient.SqlDataAdapter (cmdx);
            using (scd_appRole.conn) {
                scd_appRole.conn.Open ();
                sqlAdapter.Fill (dt);
            }
            string x = dt.Rows[0][0].ToString ();
            return x;
        }


        /// <summary>
        /// Closing the window ends the application.
        /// </summary>
        private void Window_Closed (object sender, EventArgs e) {
            System.Windows.Application.Current.Shutdown ();
        }

        /// <summary>
        /// Before closing, saves every tab whose trimmed title starts with "FSQL_", in any case, to
        /// its stored path through Zapisz, without a dialog. The loop index i is used as the tab
        /// number. Exceptions are swallowed, which ends the loop.
        /// </summary>
        private void Window_Closing (object sender, System.ComponentModel.CancelEventArgs e) {
            try {
                int tabcount = Tab.Items.Count;
                for (int i = 0; i < tabcount; i++) {
                    if (global::System.Convert.ToString (Listlabelnazwa_tab["Labelnazwa_tab" + i.ToString ()].Content).Trim ().Substring (0, 5).ToUpper () == "FSQL_") {
                        this.Zapisz (true, i);
                    }
                }
            } catch {

            }

        }

        /// <summary>
        /// Shows the yes/no message window without waiting, presets the answer to "Nie" and
        /// subscribes WykonajEventWiadomosc.
        /// </summary>
        public void Zamykanie (System.ComponentModel.CancelEventArgs e) {
            global::TelveMex.OknoWiadomosc OknoWiadomosc = new global::TelveMex.OknoWiadomosc ();
            OknoWiadomosc.Show ();
            OknoWiadomosc.TAKNIEANULUJ.Visibility = System.Windows.Visibility.Hidden;
            OknoWiadomosc.TAKNIE.Visibility = System.Windows.Visibility.Visible;
            OknoWiadomosc.Zawartosc1.Content = "Czy zakończyć pracę z programem RALSAVEL ERP Klient SQL?";
            OknoWiadomosc.Zawartosc2.Content = "";
            global::TelveMex.OknoWiadomosc.WiadomoscZwrotna = "Nie";
            OknoWiadomosc.EventWiadomosc += this.WykonajEventWiadomosc;
            // The direct call returns false, so the close request is cancelled here in every case;
            // the application shuts down only when the message window later raises its event with
            // the answer "Tak".
            var nic = this.WykonajEventWiadomosc ();
            if (!nic) {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Shuts the application down when the answer is "Tak"; the return value is false in every
        /// case.
        /// </summary>
        public bool WykonajEventWiadomosc () {
            if (TelveMex.OknoWiadomosc.WiadomoscZwrotna == "Tak") {
                System.Windows.Application.Current.Shutdown ();
            }
            return false;
        }


        /// <summary>
        /// Finds searchText case-insensitively in the range's plain text and maps the character
        /// offset back to TextPointers through GetTextPositionAtOffset, for both the start and the
        /// end of the match. Returns null when the text isn't found.
        /// </summary>
        public global::System.Windows.Documents.TextRange FindTextInRange (global::System.Windows.Documents.TextRange searchRange, string searchText) {
            // Search the text.
            int offset =
              searchRange.Text.IndexOf (searchText,
              global::System.StringComparison.OrdinalIgnoreCase);
            if (offset < 0)
                return null;  // Not found.
            else {
                // Return a text range for the found text.
                global::System.Windows.Documents.TextPointer start =
                  this.GetTextPositionAtOffset (searchRange.Start, offset);
                global::System.Windows.Documents.TextRange returnRange =
                  new global::System.Windows.Documents.TextRange (
                  start, this.GetTextPositionAtOffset (start, searchText.Length));
                return returnRange;
            }
        }


        /// <summary>
        /// Walks forward from position, counting only characters inside text runs and skipping
        /// element boundaries. With runs "ab" and "cd" and characterCount 3, the first run uses 2,
        /// leaving 1, and the result lies between "c" and "d". Past the end it returns the last
        /// position reached; on any exception it returns the current position.
        /// </summary>
        private global::System.Windows.Documents.TextPointer GetTextPositionAtOffset (global::System.Windows.Documents.TextPointer position, int characterCount) {
            try {
                while (position != null) {
                    if (position.GetPointerContext (global::System.Windows.Documents.LogicalDirection.Forward) ==
                      global::System.Windows.Documents.TextPointerContext.Text) {
                        // At this point, we are searching text.

                        // Test for the length of text left in this text run.
                        int count = position.GetTextRunLength (global::System.Windows.Documents.LogicalDirection.Forward);
                        // The target lies inside this run, so an offset within it gives the answer
                        // directly.
                        if (characterCount <= count) {
                            // Return the position at the required offset.
                            return position.GetPositionAtOffset (characterCount);
                        }

                        // Update the character count to search for.
                        characterCount -= count;
                    }

                    // Get the insertion position for the next context.
                    global::System.Windows.Documents.TextPointer nextContextPosition =
                      position.GetNextContextPosition (global::System.Windows.Documents.LogicalDirection.Forward);

                    // Advance to the insertion position.
                    if (nextContextPosition == null)
                        return position;
                    position = nextContextPosition;
                }

                return position;
            } catch {
                return position;
            }

        }

        /// <summary>
        /// Finds the next plain-text match of the search box text in the current tab's
        /// SyntaxEditor. The editor's searcher moves the selection, and the returned result set
        /// isn't used further. Errors are swallowed.
        /// </summary>
        private void ButtonSzukaj_Click (object sender, System.Windows.RoutedEventArgs e) {
            try {

                int activeTab = TabNr ();
                ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation.EditorSearchOptions search = new ActiproSoftware.Windows.Controls.SyntaxEditor.Implementation.EditorSearchOptions ();
                search.FindText = Szukaj.Text;
                search.PatternProvider = ActiproSoftware.Text.Searching.SearchPatternProviders.Normal;
                ActiproSoftware.Text.Searching.ISearchResultSet result = SyntaxList["Syntax_Command" + activeTab.ToString ()].ActiveView.Searcher.FindNext (search);

            } catch {

            }

        }
        /// <summary>
        /// Runs a search over the RichTextBox for the active tab. Each
        /// call moves to the next match (nr_szukania) and wraps back to the first.
        /// </summary>
        public void Znajdz ()
        {
            // Works on the current tab's RichTextBox, not on its SyntaxEditor.
            int activeTab = TabNr ();
            var txtRange =
              new System.Windows.Documents.TextRange (RichList["Textbox_Command" + activeTab.ToString ()].Document.ContentStart,
                                                       RichList["Textbox_Command" + activeTab.ToString ()].Document.ContentEnd);


            try {

                //Wykluczenie funkcji znajdz i zają wszystkiemi obiektami tekstu zaznaczania
                ButtonSzukaj.IsEnabled = false;
                // The search button was just disabled for the walk, and the finally block turns it
                // back on. max counts the matches found so far.
                int max = 0;
                // Match numbers are one-based, so the first call after a reset asks for match 1.
                ++nr_szukania;
                // Matches are stored from index 1 and index 0 stays empty, leaving room for
                // matches 1 to 499. The search text is upper-cased next, like each run's text, so
                // matching ignores case.
                var start = new System.Windows.Documents.TextPointer[500];
                var end = new System.Windows.Documents.TextPointer[500];
                System.Windows.Documents.TextPointer curr = null;

                //zabranie wielkości znaków dla
                string selptxt = this.Szukaj.Text.ToUpper ();
                //wykrywanie przygniwania tasków w formie textowej
                var position = txtRange.Start.GetInsertionPosition (global::System.Windows.Documents.LogicalDirection.Forward);
                curr = position.GetPositionAtOffset (0, global::System.Windows.Documents.LogicalDirection.Forward);
                position.GetTextInRun (global::System.Windows.Documents.LogicalDirection.Forward);

                //sprawdzenie czy początek szukania jest taki sam gdy liczba szukania na początku 
                if (nr_szukania < max) {
                    nr_szukania = 0;
                }

                // Walks context positions forward. Once position runs past the last one, the loop
                // body throws and the catch block takes over.
                for (; position != curr; position = position.GetNextContextPosition (global::System.Windows.Documents.LogicalDirection.Forward)) {
                    position.GetTextInRun (global::System.Windows.Documents.LogicalDirection.Forward);
                    //wszystkie wielkie znaki
                    string text = position.GetTextInRun (global::System.Windows.Documents.LogicalDirection.Forward).ToUpper ();
                    //zabranie pustych zakresów
                    if (!String.IsNullOrWhiteSpace (text)) {

                        // Only the first occurrence in the current run is taken on each step.
                        int index = text.IndexOf (selptxt);
                        if (index != -1) {
                            // Perform the actual selection.
                            global::System.Windows.Documents.TextPointer selectionStart = position.GetPositionAtOffset (index, global::System.Windows.Documents.LogicalDirection.Forward);
                            selectionEnd = selectionStart.GetPositionAtOffset (selptxt.Length, global::System.Windows.Documents.LogicalDirection.Forward);
                            // The found start and end are stored at the new count, so start[n] and
                            // end[n] hold match n.
                            ++max;
                            start[max] = selectionStart;
                                end[max] = selectionEnd;
                                var mm = new System.Windows.Documents.TextRange (selectionStart, selectionEnd);
                                // Every match passed on the way gets a white background.
                                mm.ApplyPropertyValue (System.Windows.Documents.TextElement.BackgroundProperty, new System.Windows.Media.SolidColorBrush (System.Windows.Media.Colors.White)); //oznaczenie tła na biało


                            // Stops as soon as the requested match has been reached.
                            if (max >= nr_szukania) {
                                //forloop z foundText powina się skończyć kiedy nr_szukania okalkę start i end
                                break;
                            }

                            // Moves past the found text before the loop advances to the next
                            // context.
                            position = position.GetPositionAtOffset (index + selptxt.Length, global::System.Windows.Documents.LogicalDirection.Forward);
                        }
                    }

                }

                if (end[nr_szukania] == end[nr_szukania - 1]) //gdy ostatni znak w tabeli jest tożsamy z przedostanim znaczy że znajduje już w ostatnim zakresie wobec tego - powrót do selekcji kolejki zakresów (czyli zero)
                {
                    nr_szukania = 0;
                    Znajdz ();
                }

                // Selects the requested match and gives the box focus.
                RichList["Textbox_Command" + activeTab.ToString ()].Selection.Select (start[nr_szukania], end[nr_szukania]);
                RichList["Textbox_Command" + activeTab.ToString ()].Focus ();
                ButtonSzukaj.IsEnabled = true;
            } catch
              {
                // Reached, among other failures, when fewer matches exist than requested.
                // Numbering restarts and the caret goes to the start, so the next call selects the
                // first match again.
                ButtonSzukaj.IsEnabled = true;


                //żródło nie znalezienia szukanej frazy
                nr_szukania = 0;
                var start = txtRange.Start.GetInsertionPosition (global::System.Windows.Documents.LogicalDirection.Forward);
                RichList["Textbox_Command" + activeTab.ToString ()].Selection.Select (start, start);
                RichList["Textbox_Command" + activeTab.ToString ()].Focus ();






            } finally {
                // Re-enables the search button whatever happened.
                ButtonSzukaj.IsEnabled = true;
            }


        }

        /// <summary>
        /// Walks forward from the caret of the current tab's RichTextBox through its text runs. In
        /// a run containing an apostrophe it scans from the current pointer to the first
        /// apostrophe, then on to the next one, and colours the span from the opening to the
        /// closing apostrophe red. For run text "x 'ab' y", the opening quote is at offset 2 and
        /// the closing one at 5, so "'ab'" turns red. Returns the pointer the walk ended on, or
        /// null on any exception, such as a quote without a partner.
        /// </summary>
        public global::System.Windows.Documents.TextPointer SzukanieApostrof () {
            global::System.Windows.Documents.TextPointer curr_str;
            try {
                int activeTab = TabNr ();
                curr_str = RichList["Textbox_Command" + activeTab.ToString ()].CaretPosition;

                string sWord = string.Empty;
                //for next appostrof
                global::System.Windows.Documents.TextPointer curr_str_next;
                global::System.Windows.Documents.TextPointerContext cc = curr_str.GetPointerContext (global::System.Windows.Documents.LogicalDirection.Forward);


                while (cc != global::System.Windows.Documents.TextPointerContext.None) {
                    if (cc == global::System.Windows.Documents.TextPointerContext.Text) {

                        string txt = curr_str.GetTextInRun (global::System.Windows.Documents.LogicalDirection.Forward);
                        int posApo = txt.IndexOf ("'");
                        if (posApo >= 0) {
                            int n_wstecz_cof = 0;
                            bool next_bool = false;

                            // GetPositionAtOffset with a positive offset moves forward whatever
                            // the direction argument, which only sets the pointer's gravity, so
                            // this loop scans forward one symbol per step.
                            while (!next_bool) {
                                var currin = curr_str.GetPositionAtOffset (n_wstecz_cof, global::System.Windows.Documents.LogicalDirection.Backward);
                                var pos_sel_in = currin.GetPositionAtOffset (1, global::System.Windows.Documents.LogicalDirection.Forward);
                                var txtzaznRunZnak_in = new global::System.Windows.Documents.TextRange (currin, pos_sel_in);
                                if (txtzaznRunZnak_in.Text == "'") {
                                    next_bool = true;


                                    //znajdz nastepny znak ' do przodu od poxSelKoniec2
                                    int naprzod_st = 0;
                                    bool next_bool1 = false;
                                    // Continues one symbol at a time from just after the opening
                                    // quote until it reaches the closing one.
                                    while (!next_bool1) {
                                        var currin2 = pos_sel_in.GetPositionAtOffset (naprzod_st, global::System.Windows.Documents.LogicalDirection.Backward);
                                        var pos_sel_in2 = currin2.GetPositionAtOffset (1, global::System.Windows.Documents.LogicalDirection.Forward);
                                        var txtzaznRunZnak_in2 = new global::System.Windows.Documents.TextRange (currin2, pos_sel_in2);
                                        if (txtzaznRunZnak_in2.Text == "'") {
                                            next_bool1 = true;
                                            var txtzaznRunSlowo = new global::System.Windows.Documents.TextRange (currin, pos_sel_in2);
                                            txtzaznRunSlowo.ApplyPropertyValue (global::System.Windows.Documents.TextElement.ForegroundProperty, global::System.Windows.Media.Brushes.Red);
                                        }

                                        //przesuniecie ' (appostrof) posOdejmowanie
                                        naprzod_st++;
                                    }
                                }

                                n_wstecz_cof++;
                            }


                            int posLen = txt.Length;

                            //bez cofania
                            if (posApo <= posLen) {
                                sWord = sWord + txt.Substring (0, posApo);
                            }

                            curr_str_next = curr_str.GetNextContextPosition (global::System.Windows.Documents.LogicalDirection.Forward);
                            var tmpx = curr_str;
                            var txtzaznRun = new global::System.Windows.Documents.TextRange (tmpx, curr_str_next);

                        } else sWord = sWord + txt;
                    }

                    // Advances to the next context; a null pointer ends the walk.
                    curr_str = curr_str.GetNextContextPosition (global::System.Windows.Documents.LogicalDirection.Forward);
                    if (curr_str != null)
                        cc = curr_str.GetPointerContext (global::System.Windows.Documents.LogicalDirection.Forward);
                    else
                        cc = global::System.Windows.Documents.TextPointerContext.None;
                }



                return curr_str;


            } catch {
                curr_str = null;
                return curr_str;
            }
        }

        private void Szukaj_TextChanged (object sender, System.Windows.Controls.TextChangedEventArgs e) {
            this.SzukajTextChanged (e);
        }

        /// <summary>
        /// New search text restarts the match numbering and re-enables the search button.
        /// </summary>
        private void SzukajTextChanged (System.Windows.Controls.TextChangedEventArgs e) {
            nr_szukania = 0;
            ButtonSzukaj.IsEnabled = true;
        }


        private void Szukaj_PreviewKeyUp (object sender, System.Windows.Input.KeyEventArgs e) {
            this.PreKeyUP (e);
        }

        /// <summary>
        /// Enter in the search box runs the editor search in ButtonSzukaj_Click.
        /// </summary>
        private void PreKeyUP (System.Windows.Input.KeyEventArgs e) {
            if (e.Key == System.Windows.Input.Key.Return) {
                this.ButtonSzukaj_Click (this, null);
            }
        }
    }
}
