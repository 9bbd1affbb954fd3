using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.RD.Base;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    /// <summary>
    /// Wspólne dla testów programu: logowanie za sprawdzeniem licencji (parametry przez BeforeLoginSilent,
    /// potem Data.MainDB.Open, bez LoginSimple), jeden wątek okien i zamykanie okien komunikatów.
    /// Stand-in SQL Servera słucha na 127.0.0.1:1433 (uruchamia go scripts/test.sh).
    /// </summary>
    static class Wspolne
    {
        public const string Baza = "TESTY_ANALIZY";
        static Thread watek;
        static Form okno;

        public static string Polaczenie(string baza = Baza) =>
            $"Data Source=127.0.0.1;Initial Catalog={baza};User ID=ADMIN;Password=haslo";

        /// <summary>
        /// Otwiera bazę programu jako ADMIN (użytkownik 1), raz na cały przebieg testów.
        /// </summary>
        public static void Zaloguj()
        {
            Wykonaj(() =>
            {
                if (Data.MainDB.IsOpened)
                    return;
                Singleton<ApplicationParameters>.Instance.Haslo = "haslo";
                WaproAdmin.BeforeLoginSilent("127.0.0.1", Baza, "ANALIZY", true, WAPRO.ProductCodeId.Analizy,
                                             "ADMIN", WaproAdmin.CommonVersion.ToString());
                Data.MainDB.Open();
            });
        }

        public static object Sql(string tekst, params object[] wartosci)
        {
            using (SqlConnection polaczenie = new SqlConnection(Polaczenie()))
            using (SqlCommand polecenie = new SqlCommand(tekst, polaczenie))
            {
                for (int i = 0; i < wartosci.Length; i++)
                    polecenie.Parameters.AddWithValue("@p" + i, wartosci[i] ?? DBNull.Value);
                polaczenie.Open();
                return polecenie.ExecuteScalar();
            }
        }

        /// <summary>
        /// Wykonuje akcję na wątku okien (STA, z pętlą komunikatów) i czeka na jej koniec.
        /// </summary>
        public static void Wykonaj(Action akcja)
        {
            lock (typeof(Wspolne))
            {
                if (watek == null)
                {
                    ManualResetEvent gotowe = new ManualResetEvent(false);
                    watek = new Thread(() =>
                    {
                        okno = new Form { ShowInTaskbar = false };
                        IntPtr h = okno.Handle;
                        gotowe.Set();
                        Application.Run();
                    }) { IsBackground = true };
                    watek.SetApartmentState(ApartmentState.STA);
                    watek.Start();
                    gotowe.WaitOne();
                }
            }
            Exception blad = null;
            okno.Invoke((MethodInvoker)(() =>
            {
                try { akcja(); }
                catch (Exception ex) { blad = ex; }
            }));
            if (blad != null)
                throw new Exception(blad.Message, blad);
        }

        public static T Wykonaj<T>(Func<T> funkcja)
        {
            T wynik = default(T);
            Wykonaj(() => { wynik = funkcja(); });
            return wynik;
        }

        public static void Przetworz()
        {
            for (int i = 0; i < 20; i++)
                Application.DoEvents();
        }

        /// <summary>
        /// Zamyka (przyciskiem wybranym przez użytkownika) pierwsze okno modalne, którego tekst lub tytuł zawiera
        /// podany tekst; zwraca tytuł i treść zamkniętego okna. Woła się ją przed akcją, która otworzy okno.
        /// </summary>
        public static Func<string> ZamknijOkno(string zawiera, DialogResult odpowiedz = DialogResult.OK)
        {
            string znalezione = null;
            Thread obserwator = new Thread(() =>
            {
                for (int i = 0; i < 600 && znalezione == null; i++)
                {
                    Thread.Sleep(100);
                    try
                    {
                        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                        {
                            string tekst = TekstOkna(f);
                            if (f.Modal && f.Visible && tekst.Contains(zawiera))
                            {
                                znalezione = tekst;
                                f.BeginInvoke((MethodInvoker)(() => { f.DialogResult = odpowiedz; f.Close(); }));
                                break;
                            }
                        }
                    }
                    catch (InvalidOperationException) { }
                }
            }) { IsBackground = true };
            obserwator.Start();
            return () => { obserwator.Join(); return znalezione; };
        }

        /// <summary>
        /// Czeka kolejno na pokazanie okna modalnego o tytule zawierającym tekst i wykonuje w nim kolejną akcję na
        /// wątku okien; okno, którego akcja nie zamknęła, zamyka. Woła się przed akcją, która otworzy okno; zwrócona
        /// funkcja (wołana poza Wspolne.Wykonaj) czeka na koniec, zgłasza błąd akcji i zwraca tytuł ostatniego okna.
        /// </summary>
        public static Func<string> WOknie(string tytul, params Action<Form>[] akcje)
        {
            string znalezione = null;
            Exception blad = null;
            Thread obserwator = new Thread(() =>
            {
                foreach (Action<Form> akcja in akcje)
                {
                    Form f = null;
                    for (int i = 0; i < 600 && f == null; i++)
                    {
                        Thread.Sleep(100);
                        try { f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o.Visible && o.Text.Contains(tytul) && Pokazane(o)); }
                        catch (InvalidOperationException) { }
                    }
                    if (f == null)
                        blad = blad ?? new TimeoutException("Nie pokazano okna: " + tytul);
                    if (blad != null)
                        return;
                    znalezione = f.Text;
                    f.Invoke((MethodInvoker)(() =>
                    {
                        try { akcja(f); }
                        catch (Exception ex) { blad = ex; }
                        if (f.DialogResult == DialogResult.None)
                            f.Close();
                    }));
                    while (f.Visible && !f.IsDisposed)
                        Thread.Sleep(50);
                }
            }) { IsBackground = true };
            obserwator.Start();
            return () =>
            {
                obserwator.Join();
                if (blad != null)
                    throw new Exception(blad.Message, blad);
                return znalezione;
            };
        }

        // Mono wczytuje okno (Load) dopiero przy jego mapowaniu, gdy Visible jest już prawdą; Shown idzie po Load.
        static bool Pokazane(Form f)
        {
            FieldInfo pole = typeof(Form).GetField("shown_raised", BindingFlags.Instance | BindingFlags.NonPublic);
            return pole == null || (bool)pole.GetValue(f);
        }

        /// <summary>
        /// Odpowiada klawiszem Enter na widoczne okna komunikatów ("RALSAVEL Analizy: ...") procesu pid, np. GenCube.
        /// </summary>
        public static void OdpowiedzEnter(int pid)
        {
            foreach (string okno in Xdotool("search --onlyvisible --pid " + pid + " --name \"RALSAVEL Analizy: \"").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
                Xdotool("windowfocus --sync " + okno + " key Return");
        }

        public static string Xdotool(string argumenty) => Polecenie("xdotool", argumenty);

        public static string Polecenie(string program, string argumenty)
        {
            using (Process p = Process.Start(new ProcessStartInfo(program, argumenty) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string wynik = p.StandardOutput.ReadToEnd();
                p.WaitForExit(10000);
                return wynik;
            }
        }

        static string TekstOkna(System.Windows.Forms.Control c)
        {
            // Okno MessageBox w Mono rysuje treść sam; trzyma ją w polu msgbox_text.
            FieldInfo tresc = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            string tekst = c.Text + (tresc != null ? "\n" + tresc.GetValue(c) : "");
            foreach (System.Windows.Forms.Control d in c.Controls)
                tekst += "\n" + TekstOkna(d);
            return tekst;
        }

        public static T Pole<T>(object obiekt, string nazwa)
        {
            Type typ = obiekt.GetType();
            while (typ != null)
            {
                FieldInfo pole = typ.GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (pole != null)
                    return (T)pole.GetValue(obiekt);
                typ = typ.BaseType;
            }
            throw new MissingFieldException(obiekt.GetType().Name, nazwa);
        }
    }
}
