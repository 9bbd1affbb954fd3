namespace SQL_Management
{
    using System;
    using System.Data.SqlClient;
    using System.Security.Principal;
    using System.Windows;
    using WpfApplication3;
    using TelveMex;

    /// <summary>
    /// Writes one row to TELVEMEX_LOG for an executed command. All the work happens in the
    /// constructor, so creating an instance is the logging call.
    /// </summary>
    class SaveToDatabaseLog
    {
        /// <summary>
        /// Utworzenie klasy SaveToDatabaseLog.
        /// </summary>
        /// <param name="command">Wykonana komenda.</param>
        /// <param name="Combo_serwer">Serwer.</param>
        /// <param name="Combo_baza">Baza danych.</param>
        /// <param name="User">Użytkownik.</param>
        /// <param name="Haslo">Hasło.</param>
        public SaveToDatabaseLog(string command, string Combo_serwer, string Combo_baza, string User = "", string Haslo = "")
        {
            SqlCommandConn sqlCommand = new SqlCommandConn(Combo_serwer, Combo_baza, User, Haslo);
          
            // Open is outside the try, so a connection failure goes to the caller and does not
            // reach the message below.
            sqlCommand.conn.Open();

            try
            {
                string insert = @"Insert into TELVEMEX_LOG (Login, Host, Data, Tresc) Values(@login, @host, @data, @tresc)";
                // Only null falls back to the Windows account. The default empty string is logged
                // as it is.
                if (User == null)
                {
                    User = WindowsIdentity.GetCurrent().Name;
                }
                String host = Environment.MachineName;
                using (SqlCommand show_querry = new SqlCommand(insert, sqlCommand.conn))
                {
                    show_querry.Parameters.AddWithValue("@login", User);
                    show_querry.Parameters.AddWithValue("@host", host);
                    show_querry.Parameters.AddWithValue("@data", DateTime.Now);
                    show_querry.Parameters.AddWithValue("@tresc", command);
                    show_querry.ExecuteNonQuery();
                }
     
            }
            catch (SqlException ex)
            {
                // SQL Server error 208 is "invalid object name", raised here when the selected
                // database has no TELVEMEX_LOG table.
                if (ex.Number == 208)
                {
                    Wiadomosc wiadomosc = new Wiadomosc("Brak tabeli log w bazie danych. Zgłoś tę informację do administratora systemu " + Combo_baza + ".", "Informacja", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                {
                    Wiadomosc wiadomosc = new Wiadomosc(ex.Message, "Informacja", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }

            }
            finally
            {
                sqlCommand.conn.Close();
            }


        }
    }
}
