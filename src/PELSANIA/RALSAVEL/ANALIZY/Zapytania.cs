/*
 * Runs SQL text against the main database, opening a new connection for every call and closing it
 * when the call ends. Pobierz returns the result as a DataTable, and Wykonaj runs a command that
 * returns no rows. Both pass their parameters through Polecenie as a flat list of name, value
 * pairs.
 */
using System.Data;
using System.Data.SqlClient;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Polecenia SQL formatek definicji na bazie programu; parametry podaje się parami nazwa, wartość.
    /// </summary>
    static class Zapytania
    {
        public static DataTable Pobierz(string zapytanie, params object[] parametry)
        {
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
            using (SqlCommand cmd = Polecenie(zapytanie, conn, parametry))
                new SqlDataAdapter(cmd).Fill(dt);
            return dt;
        }

        public static void Wykonaj(string polecenie, params object[] parametry)
        {
            using (SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
            using (SqlCommand cmd = Polecenie(polecenie, conn, parametry))
            {
                // ExecuteNonQuery needs an open connection, which the using block then closes.
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        private static SqlCommand Polecenie(string tekst, SqlConnection conn, object[] parametry)
        {
            SqlCommand cmd = new SqlCommand(tekst, conn);
            // Arguments are read in pairs, for example ("@id", 5, "@nazwa", "X") gives @id = 5 and
            // @nazwa = "X". AddWithValue infers the SQL type from the value's .NET type.
            for (int i = 0; i < parametry.Length; i += 2)
                cmd.Parameters.AddWithValue((string)parametry[i], parametry[i + 1]);
            return cmd;
        }
    }
}
