/*
 * Drives the main window end to end through its launch command, one xUnit fact per kind of
 * analysis: a sales cube built by the GenCube child process and shown in a pivot, a view in a
 * pivot, a view in a grid with a footer sum, a warehouse balance, a rejected date range, a failing
 * GenCube run and an expired published analysis. Each fact logs in, seeds rows with ids from the
 * 30000-69999 band, opens MainForm, selects the analysis and runs it. It then waits for the tab
 * named after the analysis and checks the controls and the database. UI work goes through
 * Wspolne.Wykonaj while waiting and process polling stay on the test thread, so modal windows can
 * be answered. Each fact disposes the window in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraNavBar;
using DevExpress.XtraPivotGrid;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using PELSANIA.RALSAVEL.ANALIZY.Control.CustomAnalysis;
using PELSANIA.RALSAVEL.ANALIZY.Control.FiltrControl;
using PELSANIA.RALSAVEL.RD.Base;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    /// <summary>
    /// Uruchamianie analiz z okna głównego ("Uruchom" listy analiz): filtr, kostka przez GenCube,
    /// widok, siatka, saldo magazynu i analiza opublikowana.
    /// </summary>
    public class UruchamianieTests
    {
        /// <summary>
        /// The filter writes company, warehouse and date choices into ANAL_ZAZNACZONE for the Admin
        /// session. GenCube then writes the .cub file, and the pivot must show only the chosen
        /// company's 2024 sales.
        /// </summary>
        [Fact]
        public void Uruchom_AnalizaKostki_FiltrZapisujeWyborIGenCubeBudujeKostkePokazanaWPivot()
        {
            Wspolne.Zaloguj();
            // A second company is needed to show that the filter leaves out rows of companies that
            // were not ticked; the warehouse belongs to the first one.
            int firma = NowaFirma(), inna = NowaFirma(), magazyn = NowyMagazyn(firma);
            string towar = "Młotek " + firma;
            // Of the four sales only the two 2024 rows of the chosen company should survive,
            // giving 3 + 4 = 7 for the hammer item; the 2023 row falls outside the date range and
            // the last row belongs to the other company.
            Sprzedaz(new DateTime(2024, 5, 6), firma, magazyn, towar, 3m);
            Sprzedaz(new DateTime(2024, 9, 8), firma, magazyn, towar, 4m);
            Sprzedaz(new DateTime(2023, 1, 2), firma, magazyn, "Stary " + firma, 2m);
            Sprzedaz(new DateTime(2024, 5, 6), inna, 0, "Obcy " + firma, 5m);
            // The returned name is both the tab caption waited for below and the base name of the
            // cube file.
            int id = DodajAnalize(1, 0, 0, out string nazwa);
            TowarIIlosc(id);

            MainForm okno = Otworz(out MainControl lista);
            try
            {
                Uruchom(lista, "Analiza sprzedaży", id);
                // The launch is queued on the UI thread, so the filter form is polled for; Single
                // fails unless the form holds exactly one OlapSprzedaz.
                OlapSprzedaz filtr = Czekaj(() => Application.OpenForms.OfType<FiltrForm>().FirstOrDefault()).Controls.OfType<OlapSprzedaz>().Single();
                // Wiersze poleceń GenCube, które widzi każdy proces, zbierane w tle, aż otworzy się zakładka analizy.
                List<string> polecenia = new List<string>();
                // Plain flag read by the polling thread; setting it after the tab appears ends the
                // loop, and Join then lets the list be read without a race.
                bool otwarta = false;
                Thread podglad = new Thread(() =>
                {
                    // pgrep -a -P lists children of this test process whose full command line
                    // matches GenCube.exe, with their arguments; every non-empty answer is kept,
                    // polled each 50 ms.
                    for (string p; !otwarta; Thread.Sleep(50))
                        if ((p = Wspolne.Polecenie("pgrep", "-a -P " + Process.GetCurrentProcess().Id + " -f GenCube.exe").Trim()).Length > 0)
                            polecenia.Add(p);
                }) { IsBackground = true };
                podglad.Start();
                Wspolne.Wykonaj(() =>
                {
                    Wspolne.Pole<RadioGroup>(filtr, "radioGroupFirmaMag").EditValue = (short)1;
                    DataTable firmy = Wspolne.Pole<DataTable>(filtr, "Firma");
                    // The company row is found by ID_FIRMY in the private Firma table, and its
                    // position is used both as the focused row and as the row index in the inner
                    // DataGridView.
                    int wiersz = firmy.Rows.IndexOf(firmy.Select("ID_FIRMY = " + firma)[0]);
                    Wspolne.Pole<GridView>(filtr, "gridViewFirma").FocusedRowHandle = wiersz;
                    DataGridView siatkaFirm = Wspolne.Pole<GridControl>(filtr, "gridFirma").Controls.OfType<DataGridView>().Single();
                    // DOSTEP is found by its data property name, so the column order of the inner
                    // grid does not matter.
                    siatkaFirm[siatkaFirm.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "DOSTEP").Index, wiersz].Value = true;
                    Wspolne.Pole<RadioGroup>(filtr, "radioGroupData").EditValue = (short)1;
                    // The range 2024-01-01 to 2024-12-31 drops the 2023 sale.
                    UstawZakres(Wspolne.Pole<ZakresCzasu>(filtr, "zakresCzasu1"), new DateTime(2024, 1, 1), new DateTime(2024, 12, 31));
                    Wspolne.Pole<SimpleButton>(filtr, "bZapisz").PerformClick();
                });

                // If the tab never appears, Czekaj returns null and reading TabControl throws,
                // failing the fact.
                AnalizaPivotControl pivot = (AnalizaPivotControl)Zakladka(okno, nazwa).TabControl;
                otwarta = true;
                podglad.Join();
                // At least one GenCube command line must have been seen, and none may contain the
                // text "haslo".
                Assert.NotEmpty(polecenia);
                Assert.DoesNotContain(polecenia, p => p.Contains("haslo"));
                // Expects one UZYCIE 1 row with the company id and one UZYCIE 3 row with the
                // warehouse id for the session; the next assertion expects exactly one UZYCIE 2
                // row.
                Assert.Equal(2, Liczba("SELECT COUNT(*) FROM ANAL_ZAZNACZONE WHERE ID_SESJI = @p0 AND ((UZYCIE = 1 AND ID = @p1) OR (UZYCIE = 3 AND ID = @p2))", Admin, firma, magazyn));
                Assert.Equal(1, Liczba("SELECT COUNT(*) FROM ANAL_ZAZNACZONE WHERE ID_SESJI = @p0 AND UZYCIE = 2", Admin));
                // The expected path is the program folder, a backslash, the analysis name and
                // ".cub"; PLIK_ANALIZY was left empty by DodajAnalize, so the launch must have
                // written it.
                string cub = Singleton<ApplicationParameters>.Instance.PlikuProgramu + "\\" + nazwa + ".cub";
                Assert.Equal(cub, Wspolne.Sql("SELECT PLIK_ANALIZY FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
                Assert.True(File.Exists(cub));
                Assert.Equal(new[] { "Towar", "Ilość" }, Pola(pivot).Select(f => f.Caption));
                // Exactly one row: the hammer item with 3 + 4 = 7.
                Assert.Equal(new[] { new object[] { towar, 7m } }, Wiersze(pivot));
                Assert.Equal(1, Liczba("SELECT CZY_WYGENEROWANO FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
            }
            finally
            {
                Zamknij(okno);
                // Runs even when an assertion failed; File.Delete does not throw when the file is
                // absent.
                File.Delete(Singleton<ApplicationParameters>.Instance.PlikuProgramu + "\\" + nazwa + ".cub");
            }
        }

        /// <summary>
        /// No filter form is handled here; the pivot is read straight after the launch and its
        /// fields must carry the folders Wymiar, Daty and Miary.
        /// </summary>
        [Fact]
        public void Uruchom_AnalizaWidoku_PivotPokazujeWierszeIPolaWidoku()
        {
            Wspolne.Zaloguj();
            int firma = NowaFirma();
            Sprzedaz(new DateTime(2024, 2, 3), firma, 0, "Wkręt " + firma, 7m);
            Sprzedaz(new DateTime(2024, 2, 4), firma, 0, "Gwóźdź " + firma, 4m);
            int id = DodajAnalize(10, 1, 0, out string nazwa);
            // The condition limits the view to the two rows seeded for this company; type 1 is
            // passed here, type 2 in the grid fact.
            DodajWidok(id, 1, "ID_FIRMY = " + firma);

            MainForm okno = Otworz(out MainControl lista);
            try
            {
                Uruchom(lista, "Analiza RALSAVEL Aukcje", id);

                AnalizaPivotControl pivot = (AnalizaPivotControl)Zakladka(okno, nazwa).TabControl;
                PivotGridField[] pola = Pola(pivot);
                Assert.Equal("Wymiar", pola.Single(f => f.FieldName == "ARTYKUL").DisplayFolder);
                Assert.Equal("Daty", pola.Single(f => f.FieldName == "DATA").DisplayFolder);
                Assert.Equal("Miary", pola.Single(f => f.FieldName == "ILOSC").DisplayFolder);
                // The column index comes from the field order, so the row check works wherever
                // ARTYKUL lands; the rows must come in insertion order, Wkręt then Gwóźdź.
                int artykul = Array.FindIndex(pola, f => f.FieldName == "ARTYKUL");
                Assert.Equal(new[] { "Wkręt " + firma, "Gwóźdź " + firma }, Wiersze(pivot).Select(w => w[artykul]));
            }
            finally
            {
                Zamknij(okno);
            }
        }

        [Fact]
        public void Uruchom_AnalizaSiatki_PokazujeWierszeWidokuZPodsumowaniem()
        {
            Wspolne.Zaloguj();
            int firma = NowaFirma();
            Sprzedaz(new DateTime(2024, 3, 1), firma, 0, "Śruba " + firma, 2m);
            Sprzedaz(new DateTime(2024, 3, 2), firma, 0, "Nakrętka " + firma, 5m);
            int id = DodajAnalize(10, 1, 0, out string nazwa);
            // One NoweId call gives kolumna, and the insert also takes kolumna + 1 and kolumna +
            // 2, so all three ids must be free in the band. ARTYKUL gets KLUCZ 1 and no summary;
            // ILOSC and RABAT get KLUCZ 0 and summary "Sum".
            int widok = DodajWidok(id, 2, "ID_FIRMY = " + firma), kolumna = NoweId("ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO", "ID");
            // Kolumna RABAT, której widok już nie ma, zostaje pominięta.
            Wspolne.Sql("INSERT INTO ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO (ID, ID_WIDOKU, NAZWA_KOLUMNY, DOSTEP, KLUCZ, TYP_PODSUMOWANIA) VALUES (@p0, @p1, @p2, @p6, @p6, NULL), (@p3, @p1, @p4, @p6, @p7, @p5), (@p8, @p1, @p9, @p6, @p7, @p5)",
                        kolumna, widok, "ARTYKUL", kolumna + 1, "ILOSC", "Sum", 1, 0, kolumna + 2, "RABAT");

            MainForm okno = Otworz(out MainControl lista);
            try
            {
                Uruchom(lista, "Analiza RALSAVEL Aukcje", id);

                AnalizaGridControl siatka = (AnalizaGridControl)Zakladka(okno, nazwa).TabControl;
                Wspolne.Wykonaj(() =>
                {
                    GridView widokSiatki = Wspolne.Pole<GridView>(siatka, "gridView");
                    // The grid rows must follow insertion order.
                    Assert.Equal(new[] { "Śruba " + firma, "Nakrętka " + firma }, Enumerable.Range(0, widokSiatki.RowCount).Select(i => widokSiatki.GetRowCellValue(i, "ARTYKUL")));
                    // 2 + 5 = 7; the expected footer is built from 7.0000m with the current
                    // culture, for example "Suma = 7.0000", so the decimal separator matches
                    // whatever the control prints.
                    Assert.Equal(string.Format("Suma = {0}", 7.0000m), Wspolne.Pole<Label>(Wspolne.Pole<GridControl>(siatka, "gridControl"), "footer").Text);
                });
            }
            finally
            {
                Zamknij(okno);
            }
        }

        [Fact]
        public void Uruchom_SaldoMagazynu_PokazujeLataHistoriiISaldoWybranegoMagazynu()
        {
            Wspolne.Zaloguj();
            int firma = NowaFirma(), magazyn = NowyMagazyn(firma);
            // Two movements in 2022: +10 units worth 100 on 10 January and -4 worth -40 on 5
            // March.
            foreach (object[] ruch in new[] { new object[] { new DateTime(2022, 1, 10), 10m, 100m }, new object[] { new DateTime(2022, 3, 5), -4m, -40m } })
            {
                // HISTORIA_MAGAZYNU.DATA holds whole days counted from 28 December 1800, so the
                // TimeSpan is truncated to an int.
                int clarion = (int)((DateTime)ruch[0] - new DateTime(1800, 12, 28)).TotalDays;
                Wspolne.Sql("INSERT INTO HISTORIA_MAGAZYNU (ID_MAGAZYNU, ID_ARTYKULU, DATA, ILOSC, WARTOSC) VALUES (@p0, @p1, @p2, @p3, @p4)", magazyn, 1, clarion, ruch[1], ruch[2]);
                // A time row is added only when its date is missing, so rows left by earlier runs
                // are kept; both dates get YEAR 1 January 2022.
                Wspolne.Sql("IF NOT EXISTS (SELECT 1 FROM ANAL_WYMIAR_CZASU WHERE PK_Date = @p0) INSERT INTO ANAL_WYMIAR_CZASU (PK_Date, PK_ClarionDate, YEAR) VALUES (@p0, @p1, @p2)",
                            ruch[0], clarion, new DateTime(2022, 1, 1));
            }
            int id = DodajAnalize(2, 1, 10009, out string nazwa);

            MainForm okno = Otworz(out MainControl lista);
            try
            {
                // The handler for the window titled Filtr is set up before the launch because the
                // window opens during it; a non-null result is checked afterwards.
                Func<string> filtr = Wspolne.ZamknijOkno("Filtr", DialogResult.OK);
                Uruchom(lista, "Analiza obrotów magazynowych", id);
                Assert.NotNull(filtr());

                SaldoMagazynu saldo = (SaldoMagazynu)Zakladka(okno, nazwa).TabControl;
                Wspolne.Wykonaj(() =>
                {
                    LookUpEdit rok = Wspolne.Pole<LookUpEdit>(saldo, "lookUpEditRok");
                    Assert.Contains(2022, ((DataTable)rok.Properties.DataSource).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ROK"])));
                    SearchLookUpEdit firmy = Wspolne.Pole<SearchLookUpEdit>(saldo, "searchLookUpEditFirma");
                    // The edit value is the FIRMA object from the XPO collection, not its id.
                    firmy.EditValue = Wspolne.Pole<DevExpress.Xpo.XPCollection>(saldo, "xpCollectionFirma").Cast<PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.FIRMA>().Single(f => f.ID_FIRMY == firma);
                    rok.EditValue = 2022;
                    Wspolne.Pole<SimpleButton>(saldo, "simpleButtonAktualizuj").PerformClick();
                    GridView widok = Wspolne.Pole<GridView>(saldo, "gridView");
                    // Twelve rows are expected for the year. The first three SALDO values 100, 100
                    // and 60 match +100 in January, nothing in February and 100 - 40 in March, and
                    // the third row's ROZCHOD is 40.
                    Assert.Equal(12, widok.RowCount);
                    Assert.Equal(new[] { 100m, 100m, 60m }, Enumerable.Range(0, 3).Select(i => Convert.ToDecimal(widok.GetRowCellValue(i, "SALDO"))));
                    Assert.Equal(40m, Convert.ToDecimal(widok.GetRowCellValue(2, "ROZCHOD")));
                });
            }
            finally
            {
                Zamknij(okno);
            }
        }

        [Fact]
        public void Uruchom_FiltrZDataOdPoDacieDo_OdmawiaKomunikatemKontrolki()
        {
            Wspolne.Zaloguj();
            int id = DodajAnalize(12, 0, 0, out string nazwa);
            // A selection row with ID 5 is seeded so that a cancelled filter can be shown to leave
            // it in place.
            Wspolne.Sql("INSERT INTO ANAL_ZAZNACZONE (ID_SESJI, UZYCIE, ID) VALUES (@p0, 1, 5)", Admin);

            MainForm okno = Otworz(out MainControl lista);
            try
            {
                Uruchom(lista, "Analiza ofert", id);
                FiltrForm okienko = Czekaj(() => Application.OpenForms.OfType<FiltrForm>().FirstOrDefault());
                Wspolne.Wykonaj(() =>
                {
                    OlapOferty filtr = okienko.Controls.OfType<OlapOferty>().Single();
                    ZakresCzasu zakres = Wspolne.Pole<ZakresCzasu>(filtr, "zakresCzasu");
                    // Choosing range option 21 must set dateDO to 31 December of the current year;
                    // UstawZakres then switches to option 1 and writes reversed dates.
                    Wspolne.Pole<LookUpEdit>(zakres, "lookUpZakres").EditValue = 21;
                    Assert.Equal(new DateTime(DateTime.Now.Year, 12, 31), Wspolne.Pole<DateEdit>(zakres, "dateDO").EditValue);
                    UstawZakres(zakres, new DateTime(2024, 6, 2), new DateTime(2024, 6, 1));
                    // Set up before the click because the message box is modal and would block the
                    // UI call.
                    Func<string> komunikat = Wspolne.ZamknijOkno("Data od nie może być większa od daty do");
                    Wspolne.Pole<SimpleButton>(filtr, "simpleButtonZapisz").PerformClick();
                    Assert.NotNull(komunikat());
                    // The form must stay open after the rejected save.
                    Assert.True(okienko.Visible);
                    Wspolne.Pole<SimpleButton>(filtr, "simpleButtonAnuluj").PerformClick();
                });
                Wspolne.Wykonaj(() => Wspolne.Przetworz());

                // After cancelling, no tab for the analysis may open and the seeded row must still
                // be there.
                Assert.Null(Wspolne.Wykonaj(() => okno.MdiChildren.FirstOrDefault(f => f.Text == nazwa)));
                Assert.Equal(1, Liczba("SELECT COUNT(*) FROM ANAL_ZAZNACZONE WHERE ID_SESJI = @p0 AND ID = 5", Admin));
            }
            finally
            {
                Zamknij(okno);
            }
        }

        [Fact]
        public void Uruchom_GenCubeZawodzi_ZadnaZakladkaSieNieOtwiera()
        {
            Wspolne.Zaloguj();
            // Unlike the sales fact, no levels or measures are added; this fact expects GenCube to
            // fail and log exactly one ANAL_ERROR_GEN_CUBE row for the user and analysis.
            int id = DodajAnalize(10, 0, 0, out string nazwa);

            MainForm okno = Otworz(out MainControl lista);
            try
            {
                Uruchom(lista, "Analiza RALSAVEL Aukcje", id);
                // Returns only after no GenCube child is left, so the checks that follow see its
                // final writes.
                OdpowiadajGenCube();

                Assert.Null(Wspolne.Wykonaj(() => okno.MdiChildren.FirstOrDefault(f => f.Text == nazwa)));
                Assert.Equal(1, Liczba("SELECT COUNT(*) FROM ANAL_ERROR_GEN_CUBE WHERE ID_UZYTKOWNIKA = @p0 AND ID_UZYTK_ANALIZA = @p1", Admin, id));
                // ISNULL makes a flag that was never set count as 0.
                Assert.Equal(0, Liczba("SELECT ISNULL(CZY_WYGENEROWANO, 0) FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
            }
            finally
            {
                Zamknij(okno);
            }
        }

        [Fact]
        public void OpublikowanaAnaliza_PoTerminieWaznosci_OdswiezaKostkeIOtwieraJa()
        {
            Wspolne.Zaloguj();
            int firma = NowaFirma();
            Sprzedaz(new DateTime(2024, 7, 1), firma, 0, "Kielnia " + firma, 6m);
            int id = DodajAnalize(1, 0, 0, out string nazwa);
            TowarIIlosc(id);
            // Today as a day count from 28 December 1800; DATA_GENERACJI is set 30 days earlier,
            // while the setting below is changed to 7.
            int dzis = (int)(DateTime.Today - new DateTime(1800, 12, 28)).TotalDays;
            string cub = Path.Combine(Path.GetTempPath(), nazwa + ".cub");
            Wspolne.Sql("UPDATE ANAL_UZYTK_ANALIZA SET CZY_WYGENEROWANO = 1, DATA_GENERACJI = @p0, PLIK_ANALIZY = @p1 WHERE ID_UZYTK_ANALIZA = @p2", dzis - 30, cub, id);
            // The file holds only text, so the pivot later showing the seeded Kielnia row shows
            // the cube was built again.
            File.WriteAllText(cub, "stara kostka");
            int raport = NoweId("BI_INTER_RAPORT", "ID_RAPORTU");
            // The report row ties the analysis to the server product code; the application
            // parameters are pointed at this report before the window opens.
            Wspolne.Sql("INSERT INTO BI_INTER_RAPORT (ID_RAPORTU, ID_UZYTK_ANALIZA, PRGKOD) VALUES (@p0, @p1, @p2)", raport, id, (int)WAPRO.ProductCodeId.BI_UZYTK_ANALIZA_SERVER);
            Wspolne.Sql("DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @p0", Admin);
            // The setting with ID_KONF 1 is saved here, set to 7, and restored in finally.
            object waznosc = Wspolne.Sql("SELECT WARTOSC FROM ANAL_INI_KONFIGURACJA WHERE ID_KONF = @p0", 1);
            Wspolne.Sql("UPDATE ANAL_INI_KONFIGURACJA SET WARTOSC = @p0 WHERE ID_KONF = @p1", "7", 1);
            ApplicationParameters parametry = Singleton<ApplicationParameters>.Instance;
            WAPRO.ProductCodeId produkt = parametry.ProductCodeId;
            MainForm okno = null;
            try
            {
                parametry.ProductCodeId = WAPRO.ProductCodeId.BI_UZYTK_ANALIZA_SERVER;
                parametry.IdRaportu = raport;
                Func<string> pytanie = Wspolne.ZamknijOkno("Upłynął termin ważności analizy", DialogResult.Yes);
                // The handle is created first so BeginInvoke can queue Show; Wykonaj then returns
                // at once and the test thread is free to answer the expiry question and GenCube's
                // windows.
                Wspolne.Wykonaj(() => { okno = new MainForm(); okno.Handle.ToString(); okno.BeginInvoke((MethodInvoker)okno.Show); });
                OdpowiadajGenCube();

                AnalizaPivotControl pivot = (AnalizaPivotControl)Zakladka(okno, nazwa).TabControl;
                Assert.NotNull(pytanie());
                Assert.Contains(new object[] { "Kielnia " + firma, 6m }, Wiersze(pivot));
                // After the refresh the generation day must be today's day count.
                Assert.Equal(dzis, Liczba("SELECT DATA_GENERACJI FROM ANAL_UZYTK_ANALIZA WHERE ID_UZYTK_ANALIZA = @p0", id));
            }
            finally
            {
                Wspolne.Sql("UPDATE ANAL_INI_KONFIGURACJA SET WARTOSC = @p0 WHERE ID_KONF = @p1", waznosc, 1);
                parametry.ProductCodeId = produkt;
                // okno stays null if MainForm was never created.
                if (okno != null)
                    Zamknij(okno);
                File.Delete(cub);
            }
        }

        // ------------------------------------------------------------------------------------------

        const int Admin = 1;

        // Nowy identyfikator z przedziału tych testów (30000-69999), następny po największym w nim.
        static int NoweId(string tabela, string kolumna)
        {
            // With no id yet in the band ISNULL yields 30000 and the result is 30001; with 30005
            // the largest, it is 30006. Ids outside the band are ignored.
            return Liczba("SELECT ISNULL(MAX(" + kolumna + "), @p0) + 1 FROM " + tabela + " WHERE " + kolumna + " BETWEEN @p0 AND @p1", 30000, 69999);
        }

        static int Liczba(string sql, params object[] wartosci)
        {
            // Convert.ToInt32 turns a null object into 0, while DBNull throws
            // InvalidCastException.
            return Convert.ToInt32(Wspolne.Sql(sql, wartosci));
        }

        static int NowaFirma()
        {
            int firma = NoweId("FIRMA", "ID_FIRMY");
            // NAZWA and NAZWA_PELNA both get "Firma " plus the id; MAG is 1.
            Wspolne.Sql("INSERT INTO FIRMA (ID_FIRMY, NAZWA, NAZWA_PELNA, MAG) VALUES (@p0, @p1, @p1, @p2)", firma, "Firma " + firma, 1);
            return firma;
        }

        static int NowyMagazyn(int firma)
        {
            int magazyn = NoweId("MAGAZYN", "ID_MAGAZYNU");
            Wspolne.Sql("INSERT INTO MAGAZYN (ID_MAGAZYNU, ID_FIRMY, NAZWA) VALUES (@p0, @p1, @p2)", magazyn, firma, "Magazyn " + magazyn);
            return magazyn;
        }

        static void Sprzedaz(DateTime data, int firma, int magazyn, string artykul, decimal ilosc)
        {
            // Callers pass magazyn 0 when the sale has no seeded warehouse.
            Wspolne.Sql("INSERT INTO ANAL_FAKT_SPRZEDAZ (DATA, ID_FIRMY, ID_MAGAZYNU, ARTYKUL, ILOSC) VALUES (@p0, @p1, @p2, @p3, @p4)", data, firma, magazyn, artykul, ilosc);
        }

        // Analiza użytkownika 1 w grupie, bez ścieżki pliku kostki (program nadaje ją przy uruchomieniu).
        static int DodajAnalize(int grupa, int czyWidok, int kodPredef, out string nazwa)
        {
            int id = NoweId("ANAL_UZYTK_ANALIZA", "ID_UZYTK_ANALIZA");
            nazwa = "Analiza " + id;
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, ID_UZYTKOWNIKA, KodPredef, CZY_WIDOK) " +
                        "VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", id, grupa, nazwa, Admin, kodPredef, czyWidok);
            // No column list is given, so the values follow the table's column order: group,
            // analysis, user.
            Wspolne.Sql("INSERT INTO ANAL_UPRAWNIENIA_ANALIZA VALUES (@p0, @p1, @p2)", grupa, id, Admin);
            return id;
        }

        // Wymiar Towar (poziom ARTYKUL) i miara Ilość analizy sprzedaży.
        static void TowarIIlosc(int idAnalizy)
        {
            // The dimension, level and measure values 3, 4 and 1 are fixed; only the row ids are
            // new.
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_POZIOM (ID_UZYTK_POZIOM, ID_UZYTK_ANALIZA, ID_DEF_WYMIAR, ID_DEF_POZIOM) VALUES (@p0, @p1, @p2, @p3)",
                        NoweId("ANAL_UZYTK_POZIOM", "ID_UZYTK_POZIOM"), idAnalizy, 3, 4);
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_MIARA_ANALIZY (ID_UZYTK_MIARA, ID_UZYTK_ANALIZA, ID_DEF_MIARA, MIARA_KPI) VALUES (@p0, @p1, @p2, @p3)",
                        NoweId("ANAL_UZYTK_MIARA_ANALIZY", "ID_UZYTK_MIARA"), idAnalizy, 1, 0);
        }

        // Widok analizy: tabela faktów sprzedaży zawężona warunkiem.
        static int DodajWidok(int idAnalizy, int typGrupy, string warunek)
        {
            int widok = NoweId("ANAL_WIDOK_ANALITYCZNY", "ID_WIDOKU");
            // NAZWA_WIDOKU names the sales fact table, which the condition then narrows.
            Wspolne.Sql("INSERT INTO ANAL_WIDOK_ANALITYCZNY (ID_WIDOKU, ID_UZYTK_ANALIZA, NAZWA_WIDOKU, WARUNEK, TYP_GRUPY) VALUES (@p0, @p1, @p2, @p3, @p4)",
                        widok, idAnalizy, "ANAL_FAKT_SPRZEDAZ", warunek, typGrupy);
            return widok;
        }

        // Okna komunikatów GenCube (jego własny proces, potomek tego) zamyka klawiszem Enter, aż GenCube się skończy.
        static void OdpowiadajGenCube()
        {
            Wspolne.Xdotool("mousemove 0 0");
            string argumenty = "-P " + Process.GetCurrentProcess().Id + " -f GenCube.exe";
            // Waits up to 50 × 200 ms = 10 s for GenCube to start; if it never starts, the next
            // loop ends at once.
            for (int i = 0; i < 50 && Wspolne.Polecenie("pgrep", argumenty).Length == 0; i++)
                Thread.Sleep(200);
            // While pgrep still finds a match, Enter goes to the first pid of its
            // newline-separated output every 300 ms; the loop ends only when no match is left.
            for (string pid; (pid = Wspolne.Polecenie("pgrep", argumenty).Trim()).Length > 0; Thread.Sleep(300))
                Wspolne.OdpowiedzEnter(int.Parse(pid.Split('\n')[0]));
        }


        static MainForm Otworz(out MainControl lista)
        {
            MainControl l = null;
            MainForm okno = Wspolne.Wykonaj(() =>
            {
                MainForm f = new MainForm();
                f.Show();
                Wspolne.Przetworz();
                // Show and message processing run in the same UI call, so the MDI child with the
                // analysis list exists before it is searched; Single needs exactly one
                // MainControl.
                l = f.MdiChildren.SelectMany(c => c.Controls.Cast<System.Windows.Forms.Control>()).OfType<MainControl>().Single();
                return f;
            });
            // Out parameters cannot be assigned inside a lambda, hence the local l.
            lista = l;
            return okno;
        }

        // Wybiera grupę i analizę na liście okna głównego i woła "Uruchom" (w tle: okna modalne obsługuje test).
        static void Uruchom(MainControl lista, string grupa, int idAnalizy)
        {
            Wspolne.Wykonaj(() =>
            {
                NavBarControl grupy = Wspolne.Pole<NavBarControl>(lista, "navBarControl");
                // Takes the first link across all groups whose caption equals the group name and
                // activates its group before clicking.
                NavBarItemLink link = grupy.Groups.Cast<NavBarGroup>().SelectMany(g => g.ItemLinks.Cast<NavBarItemLink>()).First(k => k.Caption == grupa);
                grupy.ActiveGroup = link.Group;
                link.PerformClick();
                GridView widok = Wspolne.Pole<GridView>(lista, "gridView");
                SortableBindingList<BI_UZYTK_ANALIZA> analizy = (SortableBindingList<BI_UZYTK_ANALIZA>)Wspolne.Pole<GridControl>(lista, "gridControl").DataSource;
                // GetRowHandle maps the index in the bound list to a row handle, so the right
                // analysis is focused even when the view is sorted.
                widok.FocusedRowHandle = widok.GetRowHandle(analizy.IndexOf(analizy.Single(a => a.ID_UZYTK_ANALIZY == idAnalizy)));
                // The run handler is queued, not called, so Wykonaj returns before any modal
                // filter or message box opens.
                lista.BeginInvoke((MethodInvoker)(() => lista.bRun_ItemClick(null, null)));
            });
        }

        // Czeka (na wątku testu, żeby okna modalne mogły się zamknąć) na wynik sprawdzany na wątku okien.
        static T Czekaj<T>(Func<T> co) where T : class
        {
            // Up to 300 tries 100 ms apart, about 30 s plus the time of each UI call, then null.
            for (int i = 0; i < 300; i++)
            {
                T wynik = Wspolne.Wykonaj(co);
                if (wynik != null)
                    return wynik;
                Thread.Sleep(100);
            }
            return null;
        }

        static void UstawZakres(ZakresCzasu zakres, DateTime od, DateTime @do)
        {
            // Option 1 is chosen first and the two dates are then written as given, with no order
            // check, which lets the validation fact set a start after the end.
            Wspolne.Pole<LookUpEdit>(zakres, "lookUpZakres").EditValue = 1;
            Wspolne.Pole<DateEdit>(zakres, "dateOD").EditValue = od;
            Wspolne.Pole<DateEdit>(zakres, "dateDO").EditValue = @do;
        }

        // Zakładka analizy o danej nazwie (czeka, aż się otworzy).
        static TabForm Zakladka(MainForm okno, string nazwa)
        {
            // First MDI child of type TabForm whose caption equals the analysis name.
            return Czekaj(() => okno.MdiChildren.OfType<TabForm>().FirstOrDefault(f => f.Text == nazwa));
        }

        static PivotGridField[] Pola(AnalizaPivotControl pivot)
        {
            return Wspolne.Wykonaj(() => Wspolne.Pole<PivotGridControl>(pivot, "pivotGridControl").Fields.Cast<PivotGridField>().ToArray());
        }

        static object[][] Wiersze(AnalizaPivotControl pivot)
        {
            // Rows come from the DataView bound to the pivot's inner DataGridView field "grid", as
            // ItemArray values in view order.
            return Wspolne.Wykonaj(() => ((DataView)Wspolne.Pole<DataGridView>(Wspolne.Pole<PivotGridControl>(pivot, "pivotGridControl"), "grid").DataSource).Cast<DataRowView>().Select(r => r.Row.ItemArray).ToArray());
        }

        static void Zamknij(MainForm okno)
        {
            // Disposing on the UI thread closes the main window and its MDI children.
            Wspolne.Wykonaj(() => okno.Dispose());
        }
    }
}
