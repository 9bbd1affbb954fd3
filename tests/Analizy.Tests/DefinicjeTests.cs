/*
 * Exercises the analysis list of the main window against the database. Each test seeds its data
 * with NowaAnaliza. It then runs inside WOknie, which opens a MainForm and hands the test the
 * single MainControl found in its MDI children. Wybierz picks a group and row. Actions that open a
 * modal dialog are queued with WTle, so the UI call returns at once. The next Wspolne.Wykonaj then
 * finds the dialog with Czekaj, fills it and saves. Results are read back with Wspolne.Sql, with
 * Tekst for multi-row checks, and from the grid through Analizy and Biezaca. Key presses and arrow
 * clicks go through protected Control methods called by reflection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using PELSANIA.RALSAVEL.Administrator;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    /// <summary>
    /// Definiowanie i udostępnianie analiz przyciskami i klawiszami listy okna głównego: dodaj, popraw,
    /// usuń, powiel, publikuj, ulubione, oraz odmowa bez uprawnień do grupy.
    /// </summary>
    public class DefinicjeTests
    {
        [Fact]
        public void Dodaj_AnalizaOlap_ZapisujeWymiaryIMiaryZZaleznymiINowaJestNaLiscie()
        {
            // The first eight hex digits of a new GUID keep the name unique, so the id lookup by
            // name below finds only this analysis.
            string nazwa = "Nowa " + Guid.NewGuid().ToString("N").Substring(0, 8);
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analiza sprzedaży");
                // Insert opens the definition dialog modally, so it is queued with WTle instead of
                // blocking this call.
                WTle(okno, () => Klawisz(okno, Keys.Insert));
                // Prepared before the save, which raises the dependency message naming "Wartość
                // netto".
                Func<string> komunikat = Wspolne.ZamknijOkno("zależna od miar");
                Wspolne.Wykonaj(() =>
                {
                    AnalizaForm f = Czekaj<AnalizaForm>();
                    AnalizaDefinicjaControl d = Wspolne.Pole<AnalizaDefinicjaControl>(f, "definicja");
                    Przenies(d, "treeWszystkieWymiary", "Towar", "b_nextDim");
                    Przenies(d, "treeWszystkieMiary", "Wartość VAT", "b_nextMeas");
                    Wspolne.Pole<TextEdit>(f, "textNazwa").Text = nazwa;
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                });
                Assert.Contains("Wartość netto", komunikat());

                int id = Convert.ToInt32(Wspolne.Sql("SELECT ID_UZYTK_ANALIZA FROM ANAL_UZYTK_ANALIZA WHERE NAZWA = @p0 AND ID_DEF_GRUPA_ANALIZ = 1", nazwa));
                Assert.Equal("3", Tekst("SELECT ID_DEF_WYMIAR FROM ANAL_UZYTK_WYMIAR WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.Equal("4", Tekst("SELECT ID_DEF_POZIOM FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @p0", id));
                // Only "Wartość VAT" was chosen, yet measures 2, 3 and 4 are stored, so saving
                // also adds the measures it depends on.
                Assert.Equal("2,3,4", Tekst("SELECT ID_DEF_MIARA FROM ANAL_UZYTK_MIARA_ANALIZY WHERE ID_UZYTK_ANALIZA = @p0 ORDER BY 1", id));
                // After saving, the new analysis is the focused row of the list.
                Assert.Equal(id, Biezaca(lista));
            });
        }

        [Fact]
        public void Dodaj_WidokAnalityczny_ZapisujeWidokZKolumnamiINowyJestNaLiscie()
        {
            string nazwa = "Widok " + Guid.NewGuid().ToString("N").Substring(0, 8);
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analizy magazynowo-sprzedażowe", panel: "Widoki analityczne");
                // Passing true to WOknie below switches the license to a variant that includes
                // analytical views, without which this panel would not offer them.
                WTle(okno, () => Przycisk(okno, "barButtonDodaj"));
                Wspolne.Wykonaj(() =>
                {
                    AZWidokForm f = Czekaj<AZWidokForm>();
                    Wspolne.Pole<LookUpEdit>(f, "lookUpGrupa").EditValue = 13;
                    Wspolne.Pole<TextEdit>(f, "textNazwa").Text = nazwa;
                    Wspolne.Pole<ComboBoxEdit>(f, "comboWidok").EditValue = "V_ANAL_SPRZEDAZ";
                    Wspolne.Pole<RadioGroup>(f, "radioTypGrupy").EditValue = 2;
                    Komorka(f, "ARTYKUL", "Klucz").Value = true;
                    Komorka(f, "ILOSC", "TypPodsumowania").Value = "Sum";
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                });

                int id = Convert.ToInt32(Wspolne.Sql("SELECT ID_UZYTK_ANALIZA FROM ANAL_UZYTK_ANALIZA WHERE NAZWA = @p0 AND ID_DEF_GRUPA_ANALIZ = 13 AND CZY_WIDOK = 1", nazwa));
                Assert.Equal("V_ANAL_SPRZEDAZ:2:ARTYKUL", Tekst("SELECT NAZWA_WIDOKU, TYP_GRUPY, KOLUMNA_KLUCZ FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @p0", id));
                // Every column of the view is stored in order, with "None" except ILOSC, whose
                // summary was set to "Sum".
                Assert.Equal("DATA:None,KONTRAHENT:None,ARTYKUL:None,MAGAZYN:None,ILOSC:Sum,WARTOSC_NETTO:None", Tekst("SELECT k.NAZWA_KOLUMNY, k.TYP_PODSUMOWANIA " +
                    "FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO k JOIN ANAL_WIDOK_ANALITYCZNY w ON w.ID_WIDOKU = k.ID_WIDOKU WHERE w.ID_UZYTK_ANALIZA = @p0 ORDER BY k.ID", id));
                Assert.Equal(id, Biezaca(lista));
            }, true);
        }

        [Fact]
        public void Popraw_AnalizaPredefiniowana_ZmianaMiarKasujeJejUkladIZachowujeOpis()
        {
            // kodPredef 7 marks the analysis as predefined, which makes the edit ask the
            // "predefiniowanej" question.
            int id = NowaAnaliza("Predef", 7);
            // A stored layout row lets the test prove that changing measures removes it.
            Wspolne.Sql("INSERT INTO ANAL_KONFIGURACJA_ANALIZY VALUES (0, @p0, '<uklad/>', NULL)", id);
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analiza sprzedaży", id);
                Func<string> pytanie = Wspolne.ZamknijOkno("predefiniowanej", DialogResult.Yes);
                WTle(okno, () => Klawisz(okno, Keys.F2));
                Wspolne.Wykonaj(() =>
                {
                    AnalizaForm f = Czekaj<AnalizaForm>();
                    AnalizaDefinicjaControl d = Wspolne.Pole<AnalizaDefinicjaControl>(f, "definicja");
                    // Swaps measure 1 ("Ilość") for "Wartość brutto", which the check below
                    // expects as measure 3.
                    Przenies(d, "treeWybraneMiary", "Ilość", "b_prevMeas");
                    Przenies(d, "treeWszystkieMiary", "Wartość brutto", "b_nextMeas");
                    Wspolne.Pole<TextEdit>(f, "textNazwa").Text = "Poprawiona " + id;
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                });
                Assert.Contains("Zmiana definicji miar", pytanie());

                Assert.Equal("3", Tekst("SELECT ID_DEF_MIARA FROM ANAL_UZYTK_MIARA_ANALIZY WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.Equal("4", Tekst("SELECT ID_DEF_POZIOM FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @p0", id));
                // An empty result means the layout row was deleted, while the description written
                // by NowaAnaliza survives.
                Assert.Equal("", Tekst("SELECT ID_UZYTKOWNIKA FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.Equal("Opis " + id, Wspolne.Sql("SELECT OPIS FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.Equal("Poprawiona " + id, Wspolne.Wykonaj(() => Analizy(lista).Single(a => a.ID_UZYTK_ANALIZY == id).NazwaAnalizy));
            });
        }

        [Fact]
        public void Popraw_WidokAnalityczny_ZapisujeWarunekIWylaczonaKolumne()
        {
            int id = NowaAnaliza("Widok", 0, 13);
            // The view row uses the analysis id also as its view id, so the column rows below can
            // point at id directly.
            Wspolne.Sql("INSERT INTO ANAL_WIDOK_ANALITYCZNY VALUES (@p0, @p0, 'ANAL_FAKT_SPRZEDAZ', '', 1, 0, NULL)", id);
            // Each insert takes one above the current maximum ID, so the ARTYKUL and ILOSC columns
            // get consecutive ids and keep their order under ORDER BY ID.
            Wspolne.Sql("INSERT INTO ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO SELECT MAX(ID) + 1, @p0, 'ARTYKUL', 1, 0, 'None' FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO", id);
            Wspolne.Sql("INSERT INTO ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO SELECT MAX(ID) + 1, @p0, 'ILOSC', 1, 0, 'Sum' FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO", id);
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analizy magazynowo-sprzedażowe", id, "Widoki analityczne");
                WTle(okno, () => Przycisk(okno, "barButtonPopraw"));
                Wspolne.Wykonaj(() =>
                {
                    AZWidokForm f = Czekaj<AZWidokForm>();
                    Komorka(f, "ILOSC", "Dostep").Value = false;
                    Wspolne.Pole<TextEdit>(f, "textWarunek").Text = "ILOSC > 1";
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                });

                Assert.Equal("ILOSC > 1", Wspolne.Sql("SELECT WARUNEK FROM ANAL_WIDOK_ANALITYCZNY WHERE ID_UZYTK_ANALIZA = @p0", id));
                // Each row reads name:access:summary; only ILOSC lost access, and its Sum summary
                // was kept.
                Assert.Equal("ARTYKUL:1:None,ILOSC:0:Sum", Tekst("SELECT NAZWA_KOLUMNY, DOSTEP, TYP_PODSUMOWANIA FROM ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO WHERE ID_WIDOKU = @p0 ORDER BY ID", id));
                Assert.Equal("ILOSC > 1", Wspolne.Wykonaj(() => Analizy(lista).Single(a => a.ID_UZYTK_ANALIZY == id).Warunek));
            }, true);
        }

        [Fact]
        public void Usun_PoPotwierdzeniuUsuwaAnalizeZJejDefinicjaZBazyIZListy()
        {
            int id = NowaAnaliza("Do usunięcia");
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analiza sprzedaży", id);
                Func<string> pytanie = Wspolne.ZamknijOkno("Czy chcesz usunąć analizę?", DialogResult.Yes);
                // Delete is sent directly; the confirmation is answered Yes by the handler
                // prepared just above.
                Wspolne.Wykonaj(() => Klawisz(okno, Keys.Delete));
                Assert.NotNull(pytanie());

                // Tekst returns "" when no rows match, so both the analysis and its level rows are
                // gone.
                Assert.Equal("", Tekst("SELECT NAZWA FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.Equal("", Tekst("SELECT ID_DEF_POZIOM FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.DoesNotContain(Wspolne.Wykonaj(() => Analizy(lista)), a => a.ID_UZYTK_ANALIZY == id);
            });
        }

        [Fact]
        public void PustaGrupa_PoprawPowielIUsunNicNieRobia()
        {
            WOknie((okno, lista) =>
            {
                // This group is expected to hold no analyses, so edit and copy have no row to act
                // on.
                Wybierz(lista, "Analiza zleceń serwisowych");
                Wspolne.Wykonaj(() => Przycisk(okno, "barButtonPopraw"));
                Wspolne.Wykonaj(() => Przycisk(okno, "barButtonPowiel"));
                Func<string> pytanie = Wspolne.ZamknijOkno("Czy chcesz usunąć analizę?", DialogResult.Yes);
                Wspolne.Wykonaj(() => Przycisk(okno, "barButtonUsun"));
                Assert.NotNull(pytanie());
                // None of the three buttons left a modal dialog open.
                Assert.Empty(Wspolne.Wykonaj(() => Application.OpenForms.OfType<XtraForm>().Where(f => f.Modal).ToArray()));
            });
        }

        [Fact]
        public void Powiel_TworzyKopieZDefinicjaIOtwieraJaDoPoprawy()
        {
            int id = NowaAnaliza("Wzór");
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analiza sprzedaży", id);
                WTle(okno, () => Przycisk(okno, "barButtonPowiel"));
                string kopia = Wspolne.Wykonaj(() =>
                {
                    AnalizaForm f = Czekaj<AnalizaForm>();
                    // Adds measure 2 to the copy only, so the original must keep measure 1 alone.
                    Przenies(Wspolne.Pole<AnalizaDefinicjaControl>(f, "definicja"), "treeWszystkieMiary", "Wartość netto", "b_nextMeas");
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                    return Wspolne.Pole<TextEdit>(f, "textNazwa").Text;
                });

                // The copy's name is the original name plus " - kopia", for example "Wzór 120 -
                // kopia" for id 120.
                Assert.Equal("Wzór " + id + " - kopia", kopia);
                int nowa = Convert.ToInt32(Wspolne.Sql("SELECT ID_UZYTK_ANALIZA FROM ANAL_UZYTK_ANALIZA WHERE NAZWA = @p0", kopia));
                Assert.Equal("4", Tekst("SELECT ID_DEF_POZIOM FROM ANAL_UZYTK_POZIOM WHERE ID_UZYTK_ANALIZA = @p0", nowa));
                Assert.Equal("1,2", Tekst("SELECT ID_DEF_MIARA FROM ANAL_UZYTK_MIARA_ANALIZY WHERE ID_UZYTK_ANALIZA = @p0 ORDER BY 1", nowa));
                Assert.Equal("1", Tekst("SELECT ID_DEF_MIARA FROM ANAL_UZYTK_MIARA_ANALIZY WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.Equal(nowa, Biezaca(lista));
            });
        }

        [Fact]
        public void Publikuj_WFirmieFakiraIWKontekscieMaga_ZapisujeRaportyProgramow()
        {
            int id = NowaAnaliza("Publikowana");
            // New firm ids are one above the current maximum; the first firm uses only FAKIR and
            // the second only MAG.
            int firma = Convert.ToInt32(Wspolne.Sql("SELECT ISNULL(MAX(ID_FIRMY), 0) + 1 FROM FIRMA"));
            Wspolne.Sql("INSERT INTO FIRMA (ID_FIRMY, NAZWA, MAG, FAKIR) VALUES (@p0, 'Księgowa', 0, 1), (@p1, 'Handlowa', 1, 0)", firma, firma + 1);
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analiza sprzedaży", id);
                WTle(okno, () => Przycisk(okno, "barButtonPublic"));
                int[] firmy = Wspolne.Wykonaj(() =>
                {
                    AZPublic f = Czekaj<AZPublic>();
                    // Selecting option 1 limits the firm list to firms of that program, so the
                    // FAKIR firm is listed and the MAG one is not.
                    Wspolne.Pole<RadioGroup>(f, "radioGroup").EditValue = (short)1;
                    ListBoxControl listaFirm = Wspolne.Pole<ListBoxControl>(f, "listFirm");
                    listaFirm.SelectedValue = firma;
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                    return ((System.Collections.ArrayList)listaFirm.DataSource).Cast<ListFirm>().Select(k => k.IdFirmy).ToArray();
                });
                Assert.Contains(firma, firmy);
                Assert.DoesNotContain(firma + 1, firmy);

                WTle(okno, () => Przycisk(okno, "barButtonPublic"));
                Wspolne.Wykonaj(() =>
                {
                    AZPublic f = Czekaj<AZPublic>();
                    Wspolne.Pole<LookUpEdit>(f, "lookUpKontekstWywolania").EditValue = "RM_ZEST_ZAM";
                    Wspolne.Pole<CheckEdit>(f, "checkFiltrPrg").Checked = true;
                    Wspolne.Pole<SimpleButton>(f, "bZapisz").PerformClick();
                });

                // With firma = 12 the expected rows are "1:12::0,3:0:RM_ZEST_ZAM:1": the firm
                // publication has no context and no filter, and the context publication has no
                // firm.
                Assert.Equal("1:" + firma + "::0,3:0:RM_ZEST_ZAM:1",
                             Tekst("SELECT PRGKOD, ID_FIRMY, KONTEKST, CZY_FILTR FROM BI_INTER_RAPORT WHERE ID_UZYTK_ANALIZA = @p0 ORDER BY PRGKOD", id));
            });
        }

        [Fact]
        public void Ulubione_DodanaJestWGrupieUlubionychAUsunietaZNiejZnika()
        {
            int id = NowaAnaliza("Ulubiona");
            WOknie((okno, lista) =>
            {
                Wybierz(lista, "Analiza sprzedaży", id);
                Wspolne.Wykonaj(() => Przycisk(okno, "barButtonDodajDoUlu"));
                Assert.Equal("1", Tekst("SELECT IdUzytkownika FROM bi_AnalizaUlubiona WHERE IdAnalizy = @p0", id));
                // Adding to favourites also marks the list row with UIdAnalizy 1 without
                // reloading.
                Assert.Equal(1, Wspolne.Wykonaj(() => Analizy(lista).Single(a => a.ID_UZYTK_ANALIZY == id).UIdAnalizy));

                // The Ulubione panel holds a link with the same caption; selecting it there must
                // still focus the same analysis.
                Wybierz(lista, "Analiza sprzedaży", id, "Ulubione");
                Assert.Equal(id, Biezaca(lista));
                // Every row shown in the favourites list carries the favourite marker.
                Assert.All(Wspolne.Wykonaj(() => Analizy(lista)), a => Assert.Equal(1, a.UIdAnalizy));
                Wspolne.Wykonaj(() => Przycisk(okno, "barButtonUsunZUlu"));
                Assert.Equal("", Tekst("SELECT IdUzytkownika FROM bi_AnalizaUlubiona WHERE IdAnalizy = @p0", id));

                Wybierz(lista, "Analiza sprzedaży", panel: "Ulubione");
                // Reselecting the favourites group rereads the list, which no longer contains the
                // removed analysis.
                Assert.DoesNotContain(Wspolne.Wykonaj(() => Analizy(lista)), a => a.ID_UZYTK_ANALIZY == id);
            });
        }

        [Theory]
        [InlineData("barButtonDodaj", "DODAJ", "Brak uprawnień na dodawanie analiz w wybranej grupie.")]
        [InlineData("barButtonPopraw", "EDYCJA", "Brak uprawnień na edycję analiz w wybranej grupie.")]
        [InlineData("barButtonUsun", "USUN", "Brak uprawnień na usuwanie analiz w wybranej grupie.")]
        public void BezUprawnienDoGrupy_OdmawiaZKomunikatemINicNieOtwiera(string przycisk, string prawo, string komunikat)
        {
            int id = NowaAnaliza("Chroniona", 0, 5);
            // The right's column name comes from the InlineData values and is put straight into
            // the SQL; the finally block sets it back to 1.
            Wspolne.Sql("UPDATE ANAL_UPRAWNIENIA_GRUPY SET " + prawo + " = 0 WHERE ID_UZYTKOWNIKA = 1 AND ID_DEF_GRUPA_ANALIZ = 5");
            try
            {
                WOknie((okno, lista) =>
                {
                    Wybierz(lista, "Analiza zamówień", id);
                    Func<string> odmowa = Wspolne.ZamknijOkno("Brak uprawnień");
                    Wspolne.Wykonaj(() => Przycisk(okno, przycisk));
                    Assert.Contains(komunikat, odmowa());
                    // The name written by NowaAnaliza is unchanged, so the refusal did nothing to
                    // the analysis.
                    Assert.Equal("Chroniona " + id, Tekst("SELECT NAZWA FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
                    Assert.Empty(Wspolne.Wykonaj(() => Application.OpenForms.OfType<XtraForm>().Where(f => f.Modal).ToArray()));
                });
            }
            finally
            {
                Wspolne.Sql("UPDATE ANAL_UPRAWNIENIA_GRUPY SET " + prawo + " = 1 WHERE ID_UZYTKOWNIKA = 1 AND ID_DEF_GRUPA_ANALIZ = 5");
            }
        }

        // Analiza użytkownika 1 w grupie (domyślnie sprzedaży) z poziomem Towar i miarą Ilość.
        static int NowaAnaliza(string nazwa, int kodPredef = 0, int grupa = 1)
        {
            // Logs in before any SQL so the seeded rows belong to the session of user 1.
            Wspolne.Zaloguj();
            // The new id is one above the current maximum, for example 121 when the highest is
            // 120.
            int id = Convert.ToInt32(Wspolne.Sql("SELECT MAX(ID_UZYTK_ANALIZA) + 1 FROM ANAL_UZYTK_ANALIZA"));
            // kodPredef fills both CZY_PREDEF and KodPredef, and CZY_WIDOK is 1 only for group 13;
            // the name and description end with the id, as the later checks expect.
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, OPIS, ID_UZYTKOWNIKA, CZY_PREDEF, KodPredef, CZY_WIDOK, " +
                        "DATA_GENERACJI, PLIK_ANALIZY) VALUES (@p0, @p1, @p2, @p3, 1, @p4, @p4, @p5, 0, '')", id, grupa, nazwa + " " + id, "Opis " + id, kodPredef, grupa == 13 ? 1 : 0);
            Wspolne.Sql("INSERT INTO ANAL_UPRAWNIENIA_ANALIZA VALUES (@p0, @p1, 1)", grupa, id);
            // Dimension 3 "Towar" with level 4 and measure 1 "Ilość" are the values the tests
            // later compare against ("4" and "1").
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_WYMIAR SELECT MAX(ID_UZYTK_WYMIAR) + 1, @p0, 3, 'Towar' FROM ANAL_UZYTK_WYMIAR", id);
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_POZIOM SELECT MAX(ID_UZYTK_POZIOM) + 1, @p0, 3, 4, 'Towar' FROM ANAL_UZYTK_POZIOM", id);
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_MIARA_ANALIZY SELECT MAX(ID_UZYTK_MIARA) + 1, @p0, 1, 'Ilość', 0 FROM ANAL_UZYTK_MIARA_ANALIZY", id);
            return id;
        }

        // Okno główne na czas testu; z widokami pod wariantem licencji, który je obejmuje (potem przywracanym).
        static void WOknie(Action<MainForm, MainControl> test, bool widoki = false)
        {
            Wspolne.Zaloguj();
            // Remembers the license variant so the finally block can restore it whether or not the
            // view variant was set.
            WaproAdmin.LicenseVariant wariant = Data.WaproAdmin.Licencja.Variant;
            MainForm okno = Wspolne.Wykonaj(() =>
            {
                if (widoki)
                    Data.WaproAdmin.Licencja.Variant = WaproAdmin.LicenseVariant.IncludeWeb;
                MainForm f = new MainForm();
                f.Show();
                Wspolne.Przetworz();
                return f;
            });
            try
            {
                // The list control is looked up on the UI thread; Single fails if the window holds
                // no MainControl or more than one.
                test(okno, Wspolne.Wykonaj(() => okno.MdiChildren.SelectMany(c => c.Controls.OfType<MainControl>()).Single()));
            }
            finally
            {
                // Disposing the window and restoring the variant happen together on the UI thread,
                // even when the test throws.
                Wspolne.Wykonaj(() => { okno.Dispose(); Data.WaproAdmin.Licencja.Variant = wariant; });
            }
        }

        // Klika grupę analiz w panelu grup; gdy podano analizę, ustawia na niej wiersz listy.
        static void Wybierz(MainControl lista, string grupa, int idAnalizy = 0, string panel = null)
        {
            Wspolne.Wykonaj(() =>
            {
                NavBarControl grupy = Wspolne.Pole<NavBarControl>(lista, "navBarControl");
                // Without a panel, the first link with that caption across all groups is taken, so
                // a caption that also appears under Ulubione resolves to the earlier group.
                NavBarItemLink link = grupy.Groups.Cast<NavBarGroup>().Where(g => panel == null || g.Caption == panel)
                                           .SelectMany(g => g.ItemLinks.Cast<NavBarItemLink>()).First(k => k.Caption == grupa);
                // Activates the link's panel before clicking, so the list shows that group.
                grupy.ActiveGroup = link.Group;
                link.PerformClick();
                GridView widok = Wspolne.Pole<GridView>(lista, "gridView");
                if (idAnalizy != 0)
                    widok.FocusedRowHandle = widok.GetRowHandle(Analizy(lista).FindIndex(a => a.ID_UZYTK_ANALIZY == idAnalizy));
            });
        }

        static List<BI_UZYTK_ANALIZA> Analizy(MainControl lista)
        {
            // Copies the grid's bound list into a List so callers can use FindIndex and query it
            // apart from the grid.
            return ((SortableBindingList<BI_UZYTK_ANALIZA>)Wspolne.Pole<GridControl>(lista, "gridControl").DataSource).ToList();
        }

        static int Biezaca(MainControl lista)
        {
            // Reads the focused row on the UI thread and returns its analysis id.
            return Wspolne.Wykonaj(() => ((BI_UZYTK_ANALIZA)Wspolne.Pole<GridView>(lista, "gridView").GetFocusedRow()).ID_UZYTK_ANALIZY);
        }

        // Przycisk wstążki okna głównego, który MainForm.MainLoad podpina pod MainControl.
        static void Przycisk(MainForm okno, string nazwa)
        {
            Wspolne.Pole<BarButtonItem>(okno, nazwa).PerformClick();
        }

        // Klawisz w oknie głównym (KeyPreview): Insert, F2 i Delete na stronie wstążki z listą analiz.
        static void Klawisz(MainForm okno, Keys klawisz)
        {
            // Calls the protected OnKeyDown through reflection, so the form's key handling runs as
            // if the key had been pressed.
            typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(okno, new object[] { new KeyEventArgs(klawisz) });
        }

        // Akcja otwierająca okno modalne idzie w tle; okno obsługuje potem test.
        static void WTle(MainForm okno, Action akcja)
        {
            // BeginInvoke only queues the action, so this Wykonaj returns before a modal dialog
            // started by the action can block it.
            Wspolne.Wykonaj(() => okno.BeginInvoke((MethodInvoker)(() => akcja())));
        }

        // Na wątku okien: czeka na otwarte okno danego typu.
        static T Czekaj<T>() where T : Form
        {
            // Up to 300 rounds of 20 ms, about six seconds plus message-processing time, before
            // giving up.
            for (int i = 0; i < 300; i++)
            {
                // Only visible forms count, so a dialog that has been created but not yet shown is
                // skipped.
                T okno = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (okno != null)
                    return okno;
                // Lets the action queued by WTle run and the dialog appear while this loop waits
                // on the same thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // The exception message is the awaited form type's name.
            throw new TimeoutException(typeof(T).Name);
        }

        // Zaznacza w drzewie węzeł o danym napisie i przenosi go strzałką; kliknięcie myszą, bo strzałki
        // nie biorą fokusu (AllowFocus = false), więc PerformClick ich nie klika.
        static void Przenies(AnalizaDefinicjaControl d, string drzewo, string napis, string strzalka)
        {
            TreeList t = Wspolne.Pole<TreeList>(d, drzewo);
            // Only top-level nodes are searched; a node matches when its data record's Tag
            // property, turned into a string, equals the given text.
            t.FocusedNode = t.Nodes.Cast<TreeListNode>().First(n => Convert.ToString(t.GetDataRecordByNode(n).GetType().GetProperty("Tag").GetValue(t.GetDataRecordByNode(n))) == napis);
            // Focuses the tree's inner TreeView so the arrow acts on this tree's focused node.
            t.Controls.OfType<TreeView>().Single().Focus();
            // Calls the protected OnClick directly, since PerformClick would not click these
            // arrows.
            typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Wspolne.Pole<SimpleButton>(d, strzalka), new object[] { EventArgs.Empty });
        }

        // Komórka siatki kolumn widoku analitycznego w wierszu danej kolumny widoku.
        static DataGridViewCell Komorka(AZWidokForm f, string kolumnaWidoku, string pole)
        {
            // The column grid is a DataGridView hosted inside the gridKolumny control.
            DataGridView siatka = Wspolne.Pole<GridControl>(f, "gridKolumny").Controls.OfType<DataGridView>().Single();
            int kolumna = siatka.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == pole).Index;
            int nazwa = siatka.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "NazwaPola").Index;
            // Picks the row whose NazwaPola equals the view column name; Single throws if there is
            // no such row or more than one.
            return siatka.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[nazwa].Value, kolumnaWidoku)).Cells[kolumna];
        }

        // Wiersze wyniku: kolumny rozdzielone ':', wiersze ','.
        static string Tekst(string sql, params object[] wartosci)
        {
            List<string> wiersze = new List<string>();
            // Opens its own connection from Wspolne.Polaczenie and binds parameters as @p0, @p1
            // and so on, in the same way the tests call Wspolne.Sql.
            using (SqlConnection c = new SqlConnection(Wspolne.Polaczenie()))
            using (SqlCommand k = new SqlCommand(sql, c))
            {
                for (int i = 0; i < wartosci.Length; i++)
                    k.Parameters.AddWithValue("@p" + i, wartosci[i]);
                c.Open();
                using (SqlDataReader r = k.ExecuteReader())
                    while (r.Read())
                        wiersze.Add(string.Join(":", Enumerable.Range(0, r.FieldCount).Select(i => Convert.ToString(r[i]))));
            }
            // No rows give "", which the tests use to assert that a row is absent.
            return string.Join(",", wiersze);
        }
    }
}
