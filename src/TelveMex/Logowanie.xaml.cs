/*
 * Login window that collects server, database, login and password, with the first three prefilled
 * from a configuration XML file in the temp folder. On OK it copies the fields into MainWindow's
 * static connection settings and test-opens a connection through SqlCommandConn. On success it
 * either opens a new MainWindow and saves the XML file, or, when MainWindow.DodatkoweLogowanie is
 * set, hides itself and raises EventRun so the subscriber can continue. Enter and Escape in any
 * field act as OK and Cancel, and Cancel shuts the whole application down. When the window loads,
 * a background task supplies the items for the server combo box.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Timers;
using System.Xml;
using Microsoft.Win32;
using System.Security.Principal;
using WpfApplication3;



namespace TelveMex
{
    /// <summary>
    /// Okno logowania.
    /// </summary>
    public partial class Logowanie : Window
    {
        /// <summary>
        /// Kontroler do otwarcia/zamknięcia okna logowania.
        /// </summary>
        /// <returns>
        /// Prawda-otwarte
        /// Fałsz-zamknięte
        /// </returns>
        public static bool okno_logowania { get; set; } 
        /// <summary>
        /// Raised after a successful login only when DodatkoweLogowanie is true. Button_OK invokes
        /// it directly, so in that mode a handler must be attached before OK is pressed.
        /// </summary>
        public delegate void DelegateRun();
        public event DelegateRun EventRun;
        /// <summary>
        /// The user's temp folder, where the last-used server, database and login are kept between
        /// runs.
        /// </summary>
        string sciezka_temp = Path.GetTempPath();
        MainWindow mw;

        /// <summary>
        /// Utworzenie klasy.
        /// </summary>
        public Logowanie()
        {
            InitializeComponent();
           
            this.InvalidateVisual();
            this.UpdateLayout();
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, loading does not fetch any external DTD or entity.
                doc.XmlResolver = null;
                doc.Load(sciezka_temp + "\\RalsavelSQL.xml");
                // Any failure is swallowed by the empty catch, such as a missing file, bad XML, or
                // a missing node that makes SelectSingleNode return null. Fields assigned before
                // the failing node keep their loaded values, and the rest keep their designer
                // defaults.
                XmlNode server = doc.DocumentElement.SelectSingleNode("/Konfiguracja/Server");
                XmlNode baza = doc.DocumentElement.SelectSingleNode("/Konfiguracja/Baza");
                XmlNode login = doc.DocumentElement.SelectSingleNode("/Konfiguracja/Uzytkownik");
                Text_server.Text = server.InnerText;
                Text_baza.Text = baza.InnerText;
                Login.Text = login.InnerText;
            }
            catch { }

            // The server field gets focus with all its text selected, so typing replaces the
            // prefilled value.
            Text_server.Focus();
            Text_server.Select(0, Text_server.Text.Length);


        }

        /// <summary>
        /// Ukrywa ikonkę okna.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            OknoWiadomosc.IconHelper.RemoveIcon(this);
        }

        /// <summary>
        /// Buttom OK.
        /// </summary>
        private void Button_Click_OK(object sender, RoutedEventArgs e)
        {
            Button_OK();
        }

        /// <summary>
        /// Wciśnięcie przycisku OK.
        /// </summary>
        private void Button_OK()
        {
            
            // The values go into MainWindow's statics before the connection test, so they stay
            // there even when the test fails.
            MainWindow.User= Login.Text;
            MainWindow.Haslo=Haslo.Password;
            MainWindow.baza = Text_baza.Text;
            MainWindow.Server = Text_server.Text;
            okno_logowania = true;

            // Czy_polaczony reads the text fields itself, not the statics set above.
            bool povodeni = Czy_polaczony();
            if (povodeni)
            {
                if (MainWindow.DodatkoweLogowanie == false)
                {
                    mw = new MainWindow();
                    this.Hide();
                    mw.Show();
                    String xmlFile = "<Konfiguracja>";
                    // SecurityElement.Escape replaces <, >, &, quote and apostrophe, so "a&b"
                    // becomes "a&amp;b" and the string still parses in LoadXml. The password is
                    // never written to the file.
                    xmlFile = xmlFile + "<Server>" + System.Security.SecurityElement.Escape(Text_server.Text) + "</Server>";
                    xmlFile = xmlFile + "<Baza>" + System.Security.SecurityElement.Escape(Text_baza.Text) + "</Baza>";
                    xmlFile = xmlFile + "<Uzytkownik>" + System.Security.SecurityElement.Escape(Login.Text) + "</Uzytkownik>";
                    xmlFile = xmlFile + "</Konfiguracja>";

                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(xmlFile);
                    // Save replaces any existing file, so only the latest successful login is
                    // remembered.
                    xmlDoc.Save(sciezka_temp + "\\RalsavelSQL.xml");
                }
                else
                {
                    this.Hide();
                    EventRun();
                }
                
            }
            else
            {
                Wiadomosc wiadomosc = new Wiadomosc();
                wiadomosc.Przeslij_ostrzezenie("Brak połączenia z serwerem lub błędne hasło.", "Ostrzeżenie", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            

        }

        /// <summary>
        /// Czy z klientem próbuje ustanowić połączenie serwerem SQL.
        /// </summary>
        private bool Czy_polaczony()
        {
            SqlCommandConn conn = new SqlCommandConn(Text_server.Text, Text_baza.Text, Login.Text, Haslo.Password);
            // Returns true only if Open succeeds. Any exception, such as a bad login or an
            // unreachable server, maps to false.
            try
            {
                conn.conn.Open();
                return true;

            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Przycisk 'Anuluj'
        /// </summary>
        private void Button_Click_Anuluj(object sender, RoutedEventArgs e)
        {
            Button_Anuluj();
        }

        /// <summary>
        /// Wciśnięto przycisk 'Anuluj'
        /// </summary>
        private void Button_Anuluj()
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Event 'KeyUp'.
        /// </summary>
        /// <param name="e"></param>
        private void PreKeyUP(KeyEventArgs e)
        {
            // All four fields route their PreviewKeyUp here, so Enter and Escape run the same
            // actions as the buttons from any field.
            if (e.Key == Key.Return)
            {
                Button_OK();
            }
            if (e.Key == Key.Escape)
            {
                Button_Anuluj();
            }
        }


        /// <summary>
        /// Event 'KeyUp'.
        /// </summary>
        private void Haslo_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            PreKeyUP(e);
        }

        /// <summary>
        /// Event 'KeyUp'.
        /// </summary>
        private void Login_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            PreKeyUP(e);
        }

        /// <summary>
        /// Event 'KeyUp'.
        /// </summary>
        private void Text_server_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            PreKeyUP(e);
        }

        /// <summary>
        /// Event 'KeyUp'.
        /// </summary>
        private void Text_baza_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            PreKeyUP(e);
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // serwery runs on a thread-pool thread. After the await, execution resumes on the WPF
            // dispatcher's context, so the ItemsSource assignment happens on the UI thread.
            Func<List<string>> function = () => serwery();
            List<string> res = await Task.Run(function);
            Combo_serwer.ItemsSource = res;
        }
        private List<string> serwery()
        {
            List<string> serwery = new List<string>();
            ListaSerwerow lista = new ListaSerwerow();

            return serwery;
        }
      
    }
}
