/*
 * Runs the GenCube program under Mono as a separate process against a SQL Server database and
 * checks its exit code, the cube file it writes and the rows it logs in ANAL_ERROR_GEN_CUBE. Each
 * test takes a fresh database name from NowaBaza and fills it through Polacz and Wykonaj. It then
 * starts the program through UruchomGenCube, which polls it and answers its message boxes until it
 * exits, and reads the results back. The analysis id and the user id 7 given on the command line
 * must match the rows inserted and the ones LiczbaBledow counts.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Microsoft.AnalysisServices.AdomdClient;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    /// <summary>
    /// GenCube run as the main program runs it (GenCube.exe with its two arguments) against the SQL Server
    /// stand-in on 127.0.0.1:1433, each test on a new database. Its message boxes are answered with Return
    /// through xdotool, as a user would.
    /// </summary>
    public class GenCubeTests
    {
        /// <summary>
        /// Written into the analysis row, passed in GenCube's second argument and used by
        /// LiczbaBledow to filter error rows; all three must agree.
        /// </summary>
        private const int IdUzytkownika = 7;

        [Fact]
        public void GenCube_IstniejacaAnaliza_ZapisujePlikKostkiIKonczySieKodem0()
        {
            string baza = NowaBaza();
            int idAnalizy = DodajAnalize(baza);
            string cub = Path.Combine(Path.GetTempPath(), baza + ".cub");

            // Exit code 0 is the success result; the assertions below read the file GenCube wrote
            // at the path it was given.
            Assert.Equal(0, UruchomGenCube(baza, idAnalizy, cub));

            CubeFile.Cube kostka = CubeFile.Load(cub).Cubes[0];
            // Fields with no Dimension fall back to their Name, so the expected list reads the
            // Towar dimension and then the Ilość measure, in the order kostka.Fields lists them.
            Assert.Equal(new[] { "Towar", "Ilość" }, kostka.Fields.Select(f => f.Dimension ?? f.Name));
            // The expected values are decimals, so the cube's row values must come back as decimal
            // for the element-wise Equals to match.
            Assert.Equal(new object[] { "Młotek", 3m }, kostka.Rows[0]);
            Assert.Equal(new object[] { "Wiertarka", 1.5m }, kostka.Rows[1]);
            // A successful run must leave no error row for this user and analysis.
            Assert.Equal(0, LiczbaBledow(baza, idAnalizy));
            File.Delete(cub);
        }

        [Fact]
        public void GenCube_BrakAnalizy_KonczySieKodem1IZapisujeBlad()
        {
            string baza = NowaBaza();
            string cub = Path.Combine(Path.GetTempPath(), baza + ".cub");

            // Analysis 999 is never inserted, so GenCube has nothing to build from, and exit code
            // 1 marks the failure.
            Assert.Equal(1, UruchomGenCube(baza, 999, cub));

            Assert.False(File.Exists(cub));
            // The failure is still logged exactly once, under the requested analysis id and user
            // 7.
            Assert.Equal(1, LiczbaBledow(baza, 999));
        }

        private static string NowaBaza()
        {
            // A GUID in "N" format is 32 hex digits without dashes; keeping the first 12 gives
            // names of 20 characters, unlikely to repeat between runs.
            return "GenCube_" + Guid.NewGuid().ToString("N").Substring(0, 12);
        }

        private static SqlConnection Polacz(string baza)
        {
            // The connection comes back already open and belongs to the caller, who disposes it
            // through using.
            SqlConnection conn = new SqlConnection(new SqlConnectionStringBuilder { DataSource = "127.0.0.1", InitialCatalog = baza, UserID = "sa", Password = "haslo" }.ConnectionString);
            conn.Open();
            return conn;
        }

        // An analysis of the sales group (1): the dimension Towar (level 4, column ARTYKUL), the measure Ilość
        // (1, column ILOSC), and two sales rows.
        private static int DodajAnalize(string baza)
        {
            // The id is fixed; it stays unique only because each test uses its own database name.
            const int idAnalizy = 41;
            using (SqlConnection conn = Polacz(baza))
            {
                Wykonaj(conn, "insert into ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, ID_UZYTKOWNIKA, CZY_WIDOK) values (@id, @grupa, @nazwa, @uzytk, 0)",
                    "@id", idAnalizy, "@grupa", 1, "@nazwa", "Sprzedaż towarów", "@uzytk", IdUzytkownika);
                Wykonaj(conn, "insert into ANAL_UZYTK_POZIOM (ID_UZYTK_POZIOM, ID_UZYTK_ANALIZA, ID_DEF_WYMIAR, ID_DEF_POZIOM) values (@id, @analiza, @wymiar, @poziom)",
                    "@id", 1, "@analiza", idAnalizy, "@wymiar", 3, "@poziom", 4);
                Wykonaj(conn, "insert into ANAL_UZYTK_MIARA_ANALIZY (ID_UZYTK_MIARA, ID_UZYTK_ANALIZA, ID_DEF_MIARA, MIARA_KPI) values (@id, @analiza, @miara, 0)",
                    "@id", 1, "@analiza", idAnalizy, "@miara", 1);
                // Each pair is (ARTYKUL, ILOSC), and both rows share the same date, company and
                // warehouse.
                foreach (object[] sprzedaz in new[] { new object[] { "Młotek", 3m }, new object[] { "Wiertarka", 1.5m } })
                    Wykonaj(conn, "insert into ANAL_FAKT_SPRZEDAZ (DATA, ID_FIRMY, ID_MAGAZYNU, ARTYKUL, ILOSC) values (@data, @firma, @magazyn, @artykul, @ilosc)",
                        "@data", new DateTime(2024, 5, 6), "@firma", 1, "@magazyn", 1, "@artykul", sprzedaz[0], "@ilosc", sprzedaz[1]);
            }
            return idAnalizy;
        }

        private static void Wykonaj(SqlConnection conn, string sql, params object[] parametry)
        {
            using (SqlCommand cmd = new SqlCommand(sql, conn))
            {
                // Arguments come as name, value pairs read two at a time; an odd count makes
                // parametry[i + 1] run past the array and throw.
                for (int i = 0; i < parametry.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parametry[i], parametry[i + 1]);
                cmd.ExecuteNonQuery();
            }
        }

        private static int LiczbaBledow(string baza, int idAnalizy)
        {
            using (SqlConnection conn = Polacz(baza))
            using (SqlCommand cmd = new SqlCommand("select count(*) from ANAL_ERROR_GEN_CUBE where ID_UZYTKOWNIKA = @IdUzytk and ID_UZYTK_ANALIZA = @IdAnalizy", conn))
            {
                cmd.Parameters.AddWithValue("@IdUzytk", IdUzytkownika);
                cmd.Parameters.AddWithValue("@IdAnalizy", idAnalizy);
                // count(*) comes back boxed as object; Convert.ToInt32 turns it into an int
                // whatever numeric type it holds.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        private static int UruchomGenCube(string baza, int idAnalizy, string cub)
        {
            // GenCube.exe is expected next to the test assembly.
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GenCube.exe");
            // Mono's X11 driver shares one mouse-hover timer between UI threads; with the pointer over the wait
            // dialog and a worker-thread message box at once it fails, so the pointer is moved aside first.
            Wspolne.Xdotool("mousemove 0 0");
            // The first argument is server, database, user and password joined by commas, and the
            // second is analysis id, cube path, user id and a trailing 0. Each is quoted so that a
            // temp path with spaces stays one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", string.Format("\"{0}\" \"127.0.0.1,{1},sa,haslo\" \"{2},{3},{4},0\"", exe, baza, idAnalizy, cub, IdUzytkownika));
            info.UseShellExecute = false;
            // MONO_IOMAP=all lets Mono resolve paths written with backslashes or in the wrong
            // letter case.
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(info))
            {
                // The wait is at most two minutes, checking every 500 ms, so there are about 240
                // checks in all.
                DateTime koniec = DateTime.Now.AddMinutes(2);
                while (!p.WaitForExit(500))
                {
                    if (DateTime.Now > koniec)
                    {
                        // The process is killed before throwing so it does not keep running after
                        // the test has failed.
                        p.Kill();
                        throw new TimeoutException("GenCube did not finish.");
                    }
                    // While GenCube runs, each poll answers any message box of this process with
                    // Return, so a dialog cannot hold up its exit.
                    Wspolne.OdpowiedzEnter(p.Id);
                }
                return p.ExitCode;
            }
        }
    }
}
