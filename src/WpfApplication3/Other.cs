/*
 * Converts hex colour strings to WPF brushes, runs a SQL command and passes the filled DataSet to
 * a callback, and builds an editor syntax language from a definition file. Run_SQL keeps the
 * command text, connection settings and callback from its constructor, and Wykonaj_SQL uses them
 * on each call. If the query raises a SqlException, the callback receives a one-row result
 * describing the error instead.
 */
using ActiproSoftware.Text.Parsing.Implementation;
using ActiproSoftware.Text.Tagging.Implementation;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Media;
using System.Data;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Implementation;
using System.Windows;

using WpfApplication3;

namespace WpfApplication3 {
    static class Brush_Color
    {

        /// <summary>
        /// Extension method: a string such as "#FF0000" is parsed by BrushConverter and the result
        /// is cast to a solid red brush.
        /// </summary>
        public static SolidColorBrush ToSolidColorBrush(this string hex_code)
        {
            SolidColorBrush solidColorBrush = (SolidColorBrush)new BrushConverter().ConvertFromString(hex_code);

            return solidColorBrush;
        }

    }
       

    public delegate void ExampleCallback(DataSet ds);
    class Run_SQL
    {
        private ExampleCallback callback;
        public string comm { get; set; }
        public string serwer_l { get; set; }
        public string baza_l { get; set; }
        public string user_l { get; set; }
        public string haslo_l { get; set; }
        public Run_SQL(string command, string server, string baza, string user, string haslo, ExampleCallback callbackDelegate)
        {
            comm = command;
            serwer_l = server;
            baza_l = baza;
            user_l = user;
            haslo_l = haslo;
            callback = callbackDelegate;
        }

        /// <summary>
        /// Opens the connection, fills a new DataSet with the command's results and calls the
        /// callback with it. On a SqlException it shows the message, then runs a fallback select so
        /// the callback still receives a DataSet.
        /// </summary>
        public void Wykonaj_SQL()
        {
            SqlCommandConn Ustawienia = new SqlCommandConn(serwer_l, baza_l, user_l, haslo_l);



            using (SqlCommand myCommand = new SqlCommand(comm, Ustawienia.conn))
            {
                DataSet ds = new DataSet();

                try
                {
                    Ustawienia.conn.Open();

                    // moga byc bledy w polaczeniu 
                    try
                    {
                        using (SqlDataAdapter adapter = new SqlDataAdapter(myCommand))
                        {
                            myCommand.CommandText = comm;
                            adapter.Fill(ds);


                            DataSet dss = ds;

                            if ((callback != null))
                                callback(dss);
                        }

                    }
                    catch (SqlException ex)
                    {
                        // The connection is closed before the message is shown and reopened
                        // afterwards, because the fallback query needs an open connection.
                        Ustawienia.conn.Close();
                        Wiadomosc wiadomosc = new Wiadomosc();
                        wiadomosc.Przeslij_informacje("SQL Message: " + ex.Message, "Informacja", MessageBoxButton.OK, MessageBoxImage.Information);
                        Ustawienia.conn.Open();

                        // This overwrites the comm property, so a later call to Wykonaj_SQL on the
                        // same instance runs this error query instead of the original command.
                        comm = "Select 'Wystąpił błąd' as 'Wynik' , @opis as 'Opis'";

                        SqlCommand myCommand2 = new SqlCommand(comm, Ustawienia.conn);
                        // The message is bound as a parameter rather than concatenated into the
                        // SQL; the ?? keeps the value non-null.
                        myCommand2.Parameters.AddWithValue("@opis", ex.Message ?? string.Empty);


                        using (SqlDataAdapter adapter = new SqlDataAdapter(myCommand2))
                        {
                            adapter.Fill(ds);
                            var dss = ds;
                            if ((callback != null))
                                callback(dss);
                            Ustawienia.conn.Close();
                        }

                    }


                }
                finally
                {
                    // Runs on every path. Exceptions other than SqlException propagate after this
                    // close, and closing an already closed SqlConnection has no effect.
                    Ustawienia.conn.Close();
                }
            }


        }
    }




    /// <summary>
    /// Loads Sql.langdef from the folder of the executing assembly into the language property and
    /// registers a parse-error tagger provider. If loading fails, only a message with the path is
    /// shown, language stays null and no tagger is registered.
    /// </summary>
    public class EcmaScriptSyntaxLanguage : SyntaxLanguage
    {
        public ISyntaxLanguage language { get; set; }

        public EcmaScriptSyntaxLanguage() : base("ECMAScript")
        {
            var serializer = new SyntaxLanguageDefinitionSerializer();

            var d = (Directory.GetParent(Assembly.GetExecutingAssembly().Location)).ToString();
            // The path is joined with a backslash, the Windows path separator.
            var g = d + "\\Sql.langdef";
            try
            {
                language = serializer.LoadFromFile(g);
                RegisterService(new CodeDocumentTaggerProvider<ParseErrorTagger>(typeof(ParseErrorTagger)));
            }
            catch
            {
                MessageBox.Show("Brak pliku: " + g);
            }
        }


    }





}
