/*
 * Lists the database names on the server held in MainWindow's static connection settings by
 * querying sys.databases. A name is kept only if it matches the regex ^( + relacja + ); with
 * relacja empty the pattern is ^(), so every name matches. On any error the message is shown in a
 * box, and the names collected so far are returned.
 */
namespace WpfApplication3
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;


    class ListaBazydanych
    {
        /// <summary>
        /// lista baz danych
        /// </summary>
        /// <returns></returns>
        public List<string> Bazy()
        {
            // w relazji można podać filtr dla baz
            string relacja = "";
            //utworzenie listy z baz
            List<string> zbiorbaz = new List<string>();
            try
            {
                SqlCommandConn conn = new SqlCommandConn(MainWindow.Server, MainWindow.baza, MainWindow.User, MainWindow.Haslo);
                // The using block disposes the connection when it ends, including when an
                // exception is thrown.
                using (conn.conn)
                {
                    conn.conn.Open();

                    SqlCommand zapytanie = new SqlCommand("SELECT name from sys.databases", conn.conn);

                    using (IDataReader reader = zapytanie.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // relacja is inserted unescaped, so it acts as a regex prefix
                            // alternation. For example, "master|tempdb" keeps only names that
                            // start with either word.
                            if (Regex.IsMatch(reader[0].ToString(), "^(" + relacja + ")"))
                            {
                                zbiorbaz.Add(reader[0].ToString());
                            }

                        }

                    }


                }
            }
            catch (Exception e)
            {
                MessageBox.Show(Convert.ToString(e.Message));
            }
            return zbiorbaz;
        }


    }
}
