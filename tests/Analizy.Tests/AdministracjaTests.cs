/*
 * Tests for the administrator side of the Analizy main window. They drive its ribbon and dialogs
 * and check the results directly in the database: adding, editing and deleting users, per-user
 * permissions, refusal for non-administrators, the analysis validity setting, the time dimension,
 * the warehouse dimension refresh, password change, the missing-module message, the about box and
 * exiting. UI work runs inside Wspolne.Wykonaj, and private controls are reached by field name
 * through Wspolne.Pole. Dialog handlers from Wspolne.WOknie and Wspolne.ZamknijOkno are created
 * before the click that opens the dialog. Their returned delegates are called afterwards to read
 * what was captured. Tests that change shared rows or the login restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    public class AdministracjaTests
    {
        /// <summary>
        /// Seeds the id counter from the tick count so separate runs start at different points. The
        /// remainder keeps the value below 100000, so after multiplying by ten it stays under
        /// 1000000; a tick count of 123456 gives 23456 * 10 = 234560.
        /// </summary>
        static int licznik = Environment.TickCount % 100000 * 10;

        /// <summary>
        /// Interlocked.Increment gives each call its own counter value even across threads; with
        /// the seed 234560 the first id is 2000000 + 234561 = 2234561.
        /// </summary>
        static int NoweId() => 2000000 + Interlocked.Increment(ref licznik);

        /// <summary>
        /// Shows a new main window and runs Wspolne.Przetworz before returning it; callers run this
        /// inside Wspolne.Wykonaj and dispose the window themselves.
        /// </summary>
        static MainForm OknoGlowne()
        {
            MainForm okno = new MainForm();
            okno.Show();
            Wspolne.Przetworz();
            return okno;
        }

        /// <summary>
        /// Takes object rather than a form type, so any window holding a ribbon BarItem field of
        /// that name can be clicked.
        /// </summary>
        static void Kliknij(object okno, string przycisk)
        {
            Wspolne.Pole<BarItem>(okno, przycisk).PerformClick();
        }

        static void Przycisk(Form okno, string nazwa)
        {
            Wspolne.Pole<SimpleButton>(okno, nazwa).PerformClick();
        }

        /// <summary>
        /// Closes the main database, switches the session to the given login with BeforeLoginSilent
        /// against the local server and the test database, then reopens it; later code such as the
        /// Data.User check relies on the reopened connection.
        /// </summary>
        static void Zaloguj(string login)
        {
            Wspolne.Wykonaj(() =>
            {
                Data.MainDB.Close();
                WaproAdmin.BeforeLoginSilent("127.0.0.1", Wspolne.Baza, "ANALIZY", true, WAPRO.ProductCodeId.Analizy,
                                             login, WaproAdmin.CommonVersion.ToString());
                Data.MainDB.Open();
            });
        }

        [Fact]
        public void Uzytkownicy_AdministratorDodajePoprawiaIUsuwaUzytkownika()
        {
            Wspolne.Zaloguj();
            string login = "TEST" + NoweId();
            object id = null, nazwisko = null;
            // The Yes answer is prepared before the Users dialog opens, because the delete
            // question appears inside it while the handler below is running.
            var pytanie = Wspolne.ZamknijOkno("Czy chcesz usunąć użytkownika " + login, DialogResult.Yes);
            var uzytkownicy = Wspolne.WOknie("Użytkownicy", f =>
            {
                GridView widok = Wspolne.Pole<GridView>(f, "gridView");
                BindingList<BI_UZYTKOWNIK> lista = (BindingList<BI_UZYTKOWNIK>)Wspolne.Pole<GridControl>(f, "gridControl").DataSource;
                // Precondition: the list already holds the ADMIN account.
                Assert.Contains("ADMIN", lista.Select(u => u.IDENTYFIKATOR));

                // bDodaj leaves the new row focused, so the login is written into the focused row
                // before saving.
                Przycisk(f, "bDodaj");
                widok.SetRowCellValue(widok.FocusedRowHandle, "IDENTYFIKATOR", login);
                Przycisk(f, "bZapisz");
                id = Wspolne.Sql("SELECT ID_UZYTKOWNIKA FROM BI_UZYTKOWNIK WHERE IDENTYFIKATOR = @p0", login);

                // The data source is fetched again after the save instead of reusing lista, so the
                // lookup uses whatever list the grid holds now; focusing by list index assumes row
                // handles follow list order.
                lista = (BindingList<BI_UZYTKOWNIK>)Wspolne.Pole<GridControl>(f, "gridControl").DataSource;
                widok.FocusedRowHandle = lista.IndexOf(lista.Single(u => u.IDENTYFIKATOR == login));
                widok.SetRowCellValue(widok.FocusedRowHandle, "NAZWISKO", "Kowalski");
                Przycisk(f, "bZapisz");
                nazwisko = Wspolne.Sql("SELECT NAZWISKO FROM BI_UZYTKOWNIK WHERE IDENTYFIKATOR = @p0", login);

                lista = (BindingList<BI_UZYTKOWNIK>)Wspolne.Pole<GridControl>(f, "gridControl").DataSource;
                widok.FocusedRowHandle = lista.IndexOf(lista.Single(u => u.IDENTYFIKATOR == login));
                // Deleting raises the question answered Yes by pytanie, so the row is gone by the
                // final assertion.
                Przycisk(f, "bUsun");
            });

            // Opening the main window and clicking barButtonUzytkownicy opens the Users dialog
            // handled by the callback above.
            Wspolne.Wykonaj(() =>
            {
                MainForm okno = OknoGlowne();
                Kliknij(okno, "barButtonUzytkownicy");
                okno.Dispose();
            });
            // Called after the window work so the values captured by the callback are available to
            // the assertions.
            uzytkownicy();

            Assert.NotNull(id);
            Assert.Equal("Kowalski", nazwisko);
            Assert.NotNull(pytanie());
            // A missing row comes back as null from Wspolne.Sql, which proves the delete reached
            // the database.
            Assert.Null(Wspolne.Sql("SELECT ID_UZYTKOWNIKA FROM BI_UZYTKOWNIK WHERE IDENTYFIKATOR = @p0", login));
        }

        [Fact]
        public void Uprawnienia_DostepDoAnalizyIUprawnieniaGrupyZapisaneDlaUzytkownika()
        {
            Wspolne.Zaloguj();
            int id = NoweId(), analiza = NoweId();
            string login = "UPR" + id;
            // The user and an analysis in group 1 are created directly in SQL, so only the
            // permission dialog itself is under test.
            Wspolne.Sql("INSERT INTO BI_UZYTKOWNIK (ID_UZYTKOWNIKA, IDENTYFIKATOR, CZY_AKTYWNY, TELEMETRIA_ZGODA) VALUES (@p0, @p1, 'T', 0)", id, login);
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, ID_UZYTKOWNIKA, CZY_PREDEF, KodPredef, CZY_WIDOK) " +
                        "VALUES (@p0, 1, @p1, 1, 0, 0, 0)", analiza, "Uprawnienia " + analiza);
            string dostep = null;
            long wierszePoDostepie = 0;
            bool[] przyciskiPoDostepieWszystkich = null, przyciskiPoBrakuDostepuWszystkich = null;

            // This handler is created first, but the form it handles only opens from the Users
            // dialog's bUprawnienia click, so the two run nested.
            var uprawnienia = Wspolne.WOknie("Konfiguracja uprawnień - " + login, f =>
            {
                TreeList drzewo = Wspolne.Pole<TreeList>(f, "treeList");
                var grupy = Wspolne.Pole<List<AZUserUpraw.IGroupDerived>>(f, "grupy");
                // Tree node ids match indexes in the form's grupy list, so FindIndex on group id 1
                // yields the node to focus.
                drzewo.FocusedNode = drzewo.FindNodeByID(grupy.FindIndex(g => g.IdDefGrupy == 1));
                GridView widok = Wspolne.Pole<GridView>(f, "gridView1");
                SortableBindingList<BI_UZYTK_ANALIZA> analizy = (SortableBindingList<BI_UZYTK_ANALIZA>)Wspolne.Pole<GridControl>(f, "gridControl1").DataSource;
                widok.FocusedRowHandle = analizy.IndexOf(analizy.Single(a => a.ID_UZYTK_ANALIZY == analiza));
                SimpleButton tak = Wspolne.Pole<SimpleButton>(f, "buttonDostep"), nie = Wspolne.Pole<SimpleButton>(f, "buttonBrakDostepu");
                Przycisk(f, "buttonDostepAll");
                // Button states after granting access to all; the test expects the access button
                // disabled and the no-access button enabled.
                przyciskiPoDostepieWszystkich = new[] { tak.Enabled, nie.Enabled };
                Przycisk(f, "buttonDostep");
                // Counted while the dialog is still open, which shows a single buttonDostep click
                // already writes one row.
                wierszePoDostepie = Convert.ToInt64(Wspolne.Sql("SELECT COUNT(*) FROM ANAL_UPRAWNIENIA_ANALIZA WHERE ID_UZYTKOWNIKA = @p0 AND ID_UZYTK_ANALIZA = @p1", id, analiza));
                Przycisk(f, "buttonBrakDostepuAll");
                // After revoking all, the expected states are the reverse: access enabled,
                // no-access disabled.
                przyciskiPoBrakuDostepuWszystkich = new[] { tak.Enabled, nie.Enabled };
                Przycisk(f, "buttonDostep");
                dostep = analizy.Single(a => a.ID_UZYTK_ANALIZY == analiza).Dostep;
                // The group rights checkboxes sit in a FlowLayoutPanel inside the tree; only
                // "Dodawanie" is ticked, which the DODAJ check below expects.
                drzewo.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<CheckBox>().Single(c => c.Text == "Dodawanie").Checked = true;
            });
            var uzytkownicy = Wspolne.WOknie("Użytkownicy", f =>
            {
                GridView widok = Wspolne.Pole<GridView>(f, "gridView");
                BindingList<BI_UZYTKOWNIK> lista = (BindingList<BI_UZYTKOWNIK>)Wspolne.Pole<GridControl>(f, "gridControl").DataSource;
                widok.FocusedRowHandle = lista.IndexOf(lista.Single(u => u.ID_UZYTKOWNIKA == id));
                Przycisk(f, "bUprawnienia");
            });

            Wspolne.Wykonaj(() =>
            {
                MainForm okno = OknoGlowne();
                Kliknij(okno, "barButtonUzytkownicy");
                okno.Dispose();
            });
            // Users first, then permissions, matching the order in which the two dialogs open.
            uzytkownicy();
            uprawnienia();

            Assert.Equal(1L, wierszePoDostepie);
            Assert.Equal(new[] { false, true }, przyciskiPoDostepieWszystkich);
            Assert.Equal(new[] { true, false }, przyciskiPoBrakuDostepuWszystkich);
            Assert.Equal("Dostęp", dostep);
            Assert.Equal(1L, Convert.ToInt64(Wspolne.Sql("SELECT COUNT(*) FROM ANAL_UPRAWNIENIA_ANALIZA WHERE ID_UZYTKOWNIKA = @p0 AND ID_UZYTK_ANALIZA = @p1 AND ID_DEF_GRUPA_ANALIZ = 1", id, analiza)));
            // Packs the three flags into one number: DODAJ 1, USUN 0, EDYCJA 0 gives 1*100 + 0*10
            // + 0 = 100, so any other combination fails.
            Assert.Equal(100L, Convert.ToInt64(Wspolne.Sql("SELECT DODAJ * 100 + USUN * 10 + EDYCJA FROM ANAL_UPRAWNIENIA_GRUPY WHERE ID_UZYTKOWNIKA = @p0 AND ID_DEF_GRUPA_ANALIZ = 1", id)));
            // Ticking Dodawanie for group 1 must not grant the add right in group 2.
            Assert.Equal(0L, Convert.ToInt64(Wspolne.Sql("SELECT COUNT(*) FROM ANAL_UPRAWNIENIA_GRUPY WHERE ID_UZYTKOWNIKA = @p0 AND ID_DEF_GRUPA_ANALIZ = 2 AND DODAJ = 1", id)));
        }

        [Fact]
        public void Uzytkownicy_UzytkownikNieBedacyAdministratorem_DostajeOdmowe()
        {
            Wspolne.Zaloguj();
            int id = NoweId();
            string login = "ZWYKLY" + id;
            Wspolne.Sql("INSERT INTO BI_UZYTKOWNIK (ID_UZYTKOWNIKA, IDENTYFIKATOR, CZY_AKTYWNY, TELEMETRIA_ZGODA) VALUES (@p0, @p1, 'T', 0)", id, login);
            // Switches the session to the new plain user; the finally block logs back in as ADMIN
            // so later tests start as administrator.
            Zaloguj(login);
            try
            {
                var komunikat = Wspolne.ZamknijOkno("Tylko administrator programu");
                bool otwarto = Wspolne.Wykonaj(() =>
                {
                    MainForm okno = OknoGlowne();
                    Assert.Equal(id, Data.User.ID_UZYTKOWNIKA);
                    Kliknij(okno, "barButtonUzytkownicy");
                    // Checked right after the click, before the window is disposed, to see whether
                    // a UsersForm was opened at all.
                    bool jest = Application.OpenForms.OfType<UsersForm>().Any();
                    okno.Dispose();
                    return jest;
                });

                Assert.False(otwarto);
                Assert.Contains("Tylko administrator programu ma dostęp do konfiguracji uprawnień użytkowników.", komunikat());
            }
            finally
            {
                Zaloguj("ADMIN");
            }
        }

        [Fact]
        public void WaznoscAnalizy_OdczytanaPrzyStarcieIZapisanaPoZmianie()
        {
            Wspolne.Zaloguj();
            // Keeps the current value of setting 1 so the finally block can put it back.
            object poprzednia = Wspolne.Sql("SELECT WARTOSC FROM ANAL_INI_KONFIGURACJA WHERE ID_KONF = 1");
            Wspolne.Sql("UPDATE ANAL_INI_KONFIGURACJA SET WARTOSC = '7' WHERE ID_KONF = 1");
            try
            {
                object pokazana = Wspolne.Wykonaj(() =>
                {
                    MainForm okno = OknoGlowne();
                    BarEditItem waznosc = Wspolne.Pole<BarEditItem>(okno, "barEditItem7");
                    object wartosc = waznosc.EditValue;
                    waznosc.EditValue = "30";
                    okno.Dispose();
                    return wartosc;
                });

                // The database holds the text '7' but the ribbon editor shows the integer 7, so
                // the window converts it on load.
                Assert.Equal(7, pokazana);
                // Assigning the editor's value is enough for "30" to be stored by the time the
                // window is disposed.
                Assert.Equal("30", Wspolne.Sql("SELECT WARTOSC FROM ANAL_INI_KONFIGURACJA WHERE ID_KONF = 1"));
            }
            finally
            {
                Wspolne.Sql("UPDATE ANAL_INI_KONFIGURACJA SET WARTOSC = @p0 WHERE ID_KONF = 1", poprzednia);
            }
        }

        [Fact]
        public void WymiarCzasu_GenerowanyDlaZakresuDatIPokazanyNaWstazce()
        {
            Wspolne.Zaloguj();
            string zakres = Wspolne.Wykonaj(() =>
            {
                MainForm okno = OknoGlowne();
                // The range spans two years: 2023 has 365 days and the leap year 2024 has 366, so
                // one row per day gives the 731 checked below.
                Wspolne.Pole<BarEditItem>(okno, "barEditItem6").EditValue = new DateTime(2023, 1, 1);
                Wspolne.Pole<BarEditItem>(okno, "barEditItem8").EditValue = new DateTime(2024, 12, 31);
                Kliknij(okno, "barButtonItem1");
                string napis = Wspolne.Pole<BarStaticItem>(okno, "barStaticItem1").Caption;
                okno.Dispose();
                return napis;
            });

            Assert.Equal("Aktualny zakres dat: od 2023-01-01 do 2024-12-31", zakres);
            Assert.Equal(731L, Convert.ToInt64(Wspolne.Sql("SELECT COUNT(*) FROM ANAL_WYMIAR_CZASU")));
        }

        [Fact]
        public void WymiaryMag_OdswiezonePrzyOtwarciuOknaGlownego()
        {
            Wspolne.Zaloguj();
            int magazyn = NoweId();
            Wspolne.Sql("INSERT INTO MAGAZYN (ID_MAGAZYNU, ID_FIRMY, NAZWA, SYMBOL) VALUES (@p0, 1, @p1, 'MT')", magazyn, "Magazyn " + magazyn);
            // The fact row carries a stale warehouse name, so a correct refresh must replace it
            // with the MAGAZYN table's name.
            Wspolne.Sql("INSERT INTO ANAL_FAKT_SPRZEDAZ (DATA, ID_FIRMY, ID_MAGAZYNU, MAGAZYN, ILOSC) VALUES ('2024-01-01', 1, @p0, 'dawna nazwa', 1)", magazyn);
            try
            {
                // Only opening and closing the main window happens here; no button is clicked, so
                // the refresh must run at startup.
                Wspolne.Wykonaj(() => OknoGlowne().Dispose());

                Assert.Equal("Magazyn " + magazyn, Wspolne.Sql("SELECT MAGAZYN FROM ANAL_FAKT_SPRZEDAZ WHERE ID_MAGAZYNU = @p0", magazyn));
            }
            finally
            {
                // Fact rows for the warehouse are removed first, then the warehouse itself.
                Wspolne.Sql("DELETE FROM ANAL_FAKT_SPRZEDAZ WHERE ID_MAGAZYNU = @p0", magazyn);
                Wspolne.Sql("DELETE FROM MAGAZYN WHERE ID_MAGAZYNU = @p0", magazyn);
            }
        }

        /// <summary>
        /// Builds a dialog handler that fills the form's private TextBox array "pola" in order with
        /// the given values and closes it with OK; in the password tests the first value acts as
        /// the old password.
        /// </summary>
        static Action<Form> Wpisz(params string[] wartosci)
        {
            return f =>
            {
                TextBox[] pola = Wspolne.Pole<TextBox[]>(f, "pola");
                for (int i = 0; i < wartosci.Length; i++)
                    pola[i].Text = wartosci[i];
                f.DialogResult = DialogResult.OK;
            };
        }

        [Fact]
        public void ZmianaHasla_NoweHasloZapisaneWBazie_ZleStareHasloOdrzucone()
        {
            Wspolne.Zaloguj();
            // Clears the admin password both in the database and in the in-memory user, so an
            // empty old password is accepted in the first change.
            Wspolne.Sql("UPDATE BI_UZYTKOWNIK SET HASLOS = NULL WHERE ID_UZYTKOWNIKA = 1");
            Wspolne.Wykonaj(() => Data.User.HASLOS = null);
            MainForm okno = Wspolne.Wykonaj(() => OknoGlowne());
            try
            {
                var zmieniono = Wspolne.ZamknijOkno("Hasło zostało zmienione.");
                var zmiana = Wspolne.WOknie("Zmiana hasła: ADMIN", Wpisz("", "nowe", "nowe"));
                Wspolne.Wykonaj(() => Kliknij(okno, "barButtonItem5"));
                zmiana();
                Assert.NotNull(zmieniono());
                object skrot = Wspolne.Sql("SELECT HASLOS FROM BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = 1");
                Assert.False(string.IsNullOrEmpty(skrot as string));
                // The in-memory user must hold the same hash that was written to the database.
                Assert.Equal(skrot, Wspolne.Wykonaj(() => Data.User.HASLOS));

                var odrzucono = Wspolne.ZamknijOkno("Stare hasło jest nieprawidłowe.");
                // The extra handler cancels the dialog, so after the wrong old password it can
                // still close without saving.
                var druga = Wspolne.WOknie("Zmiana hasła: ADMIN", Wpisz("inne", "drugie", "drugie"), f => f.DialogResult = DialogResult.Cancel);
                Wspolne.Wykonaj(() => Kliknij(okno, "barButtonItem5"));
                druga();
                Assert.NotNull(odrzucono());
                // The hash is unchanged after the rejected attempt.
                Assert.Equal(skrot, Wspolne.Sql("SELECT HASLOS FROM BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = 1"));
            }
            finally
            {
                Wspolne.Wykonaj(() => okno.Dispose());
            }
        }

        [Fact]
        public void MojeKonto_BezModuluNaKomputerze_PokazujeKomunikat()
        {
            Wspolne.Zaloguj();
            var komunikat = Wspolne.ZamknijOkno("Brak pliku do uruchomienia modułu");
            Wspolne.Wykonaj(() =>
            {
                MainForm okno = OknoGlowne();
                Kliknij(okno, "bPrgMojeKonto");
                okno.Dispose();
            });

            // The test machine has no executable for the module, so clicking bPrgMojeKonto only
            // shows the message naming the module.
            Assert.Contains("Brak pliku do uruchomienia modułu 'Moje konto RALSAVEL ERP'", komunikat());
        }

        [Fact]
        public void OProgramie_PokazujeWersjePolaczenieILicencje()
        {
            Wspolne.Zaloguj();
            string produkt = null, informacje = null;
            var oProgramie = Wspolne.WOknie("O programie", f =>
            {
                produkt = Wspolne.Pole<LabelControl>(f, "labelProdukt").Text;
                informacje = Wspolne.Pole<MemoEdit>(f, "memoInformacje").Text;
            });
            Wspolne.Wykonaj(() =>
            {
                MainForm okno = OknoGlowne();
                Kliknij(okno, "bOProgramie");
                okno.Dispose();
            });
            oProgramie();

            Assert.Equal("RALSAVEL Analizy", produkt);
            Assert.Contains("Wersja: 1.0.0.0", informacje);
            Assert.Contains(Wspolne.Baza, informacje);
            // The license description in the memo is expected to contain "Ograniczona".
            Assert.Contains("Ograniczona", informacje);
        }

        [Fact]
        public void Koniec_PytaIPoPotwierdzeniuZamykaBazeCzyszczacSesjeUzytkownika()
        {
            Wspolne.Zaloguj();
            try
            {
                // The first exit attempt is answered Cancel, so the window must stay visible and
                // the database open.
                var nie = Wspolne.ZamknijOkno("Czy chcesz zakończyć pracę z programem?", DialogResult.Cancel);
                MainForm okno = Wspolne.Wykonaj(() =>
                {
                    MainForm o = OknoGlowne();
                    Kliknij(o, "barButtonItem6");
                    return o;
                });
                Assert.NotNull(nie());
                Assert.True(Wspolne.Wykonaj(() => okno.Visible && Data.MainDB.IsOpened));
                // An open session leaves a nonzero server process id in the user row.
                Assert.NotEqual(0L, Convert.ToInt64(Wspolne.Sql("SELECT NR_SPID FROM BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = 1")));

                var tak = Wspolne.ZamknijOkno("Czy chcesz zakończyć pracę z programem?", DialogResult.OK);
                Wspolne.Wykonaj(() => Kliknij(okno, "barButtonItem6"));
                Assert.NotNull(tak());

                // After OK the window is disposed and the connection closed; NULL columns come
                // back from Wspolne.Sql as DBNull.Value, unlike null for a missing row.
                Assert.True(Wspolne.Wykonaj(() => okno.IsDisposed && !Data.MainDB.IsOpened));
                Assert.Equal(0L, Convert.ToInt64(Wspolne.Sql("SELECT NR_SPID FROM BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = 1")));
                Assert.Equal(DBNull.Value, Wspolne.Sql("SELECT HOSTPROCESS FROM BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = 1"));
                Assert.Equal(DBNull.Value, Wspolne.Sql("SELECT ADRES_IP FROM BI_UZYTKOWNIK WHERE ID_UZYTKOWNIKA = 1"));
            }
            finally
            {
                // Logs in again because the confirmed exit closed the database.
                Wspolne.Zaloguj();
            }
        }
    }
}
