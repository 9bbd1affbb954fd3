/*
 * Creates a SqlConnection from server, database, user and password. It only builds the connection
 * string and never opens the connection. Windows integrated security is used only when
 * MainWindow.SQL_user is false and user is null or empty; otherwise a SQL login with user and
 * password is used. Callers open and close conn themselves.
 */
namespace WpfApplication3
{
    using System.Data.SqlClient;
    using System.Windows;

    class SqlCommandConn
    {
        /// <summary>
        /// Utworzenie klasy SqlCommanadConn.
        /// </summary>
        /// <param name="server">Serwer.</param>
        /// <param name="baza">Baza danych.</param>
        /// <param name="user">Użytkownik.</param>
        /// <param name="haslo">Hasło.</param>
        public SqlCommandConn(string server, string baza, string user, string haslo)
        {

            try
            {
                // For example, SQL_user false with user "" gives Integrated Security=True.
                // SQL_user true with user "" gives a SQL login with an empty User ID.
                if (MainWindow.SQL_user == false)
                {
                   
                    if (user != null && user != "")
                    {
                        conn = new SqlConnection(ConnectionString(server, baza, user, haslo, false));
                    }
                    else
                    {
                        conn = new SqlConnection(ConnectionString(server, baza, user, haslo, true));
                    }
                }
                else
                {
                    conn = new SqlConnection(ConnectionString(server, baza, user, haslo, false));
                }

            }
            catch
            {
                // If construction throws, conn stays null and only this message is shown.
                MessageBox.Show("Błąd połączenia");
            }

        }

        /// <summary>
        /// Buduje ciąg połączenia z serwerem SQL.
        /// </summary>
        private static string ConnectionString(string server, string baza, string user, string haslo, bool zaufane)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Null values are replaced with "" because the builder's setters reject null.
            builder.DataSource = server ?? "";
            builder.InitialCatalog = baza ?? "";
            if (zaufane)
            {
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.UserID = user ?? "";
                // The builder quotes values that contain special characters, so a password like
                // "a;b" is kept as one value and cannot add extra keywords.
                builder.Password = haslo ?? "";
            }
            // With pooling off, each Close ends the server session instead of returning it to a
            // pool. ApplicationName identifies these sessions on the server.
            builder.Pooling = false;
            builder.ApplicationName = "Ralsavel_SQL_Klient";
            return builder.ConnectionString;
        }

        /// <summary>
        /// Assigned only in the constructor, and null if building the connection failed.
        /// </summary>
        public SqlConnection conn { get; private set; }

         
    }
}
