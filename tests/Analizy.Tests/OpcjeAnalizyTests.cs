/*
 * Drives the options of an open analysis from the main window's ribbon and checks their effect on
 * the pivot grid, the chart, the database and exported files. Every test goes through ZAnaliza,
 * which inserts a view analysis with two sales rows of its own and opens it in a tab on the UI
 * thread. It hands the test the window, the analysis control and the id, and disposes the form
 * afterwards. Ribbon items and dialog controls are reached by field name through Pole. Dialogs are
 * answered by handlers set up through Wspolne before the click that opens them, and calling the
 * returned function after the click gives a result the test asserts on.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraCharts;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Enumerators;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    /// <summary>
    /// Opcje otwartej analizy na wstążce okna głównego: układy, ustawienia tabeli i wykresu, pole
    /// kalkulowane, formatowanie warunkowe, KPI, eksport i wydruk. Każdy test działa na wątku okien.
    /// </summary>
    public class OpcjeAnalizyTests
    {
        [Fact]
        public void ZapiszKonfiguracje_OdczytKonfiguracjiPrzywracaZapisanyUklad() => ZAnaliza((okno, analiza, id) =>
        {
            PivotGridControl pivot = analiza.PivotGridControl;
            Umiesc(pivot, "ARTYKUL", PivotArea.RowArea);
            Umiesc(pivot, "WARTOSC_NETTO", PivotArea.DataArea);
            Pole<BarEditItem>(okno, "TxtChartTitle").EditValue = "Sprzedaż " + id;
            // SaveConf stores the layout and the TxtChartTitle text; the lines after it change the
            // row field, the data field and the title, so LoadConf has all three to restore.
            Kliknij(okno, "SaveConf");

            pivot.Fields["ARTYKUL"].Area = PivotArea.ColumnArea;
            pivot.Fields["WARTOSC_NETTO"].Visible = false;
            Pole<BarEditItem>(okno, "TxtChartTitle").EditValue = "inny";
            Kliknij(okno, "LoadConf");

            Assert.Equal(new[] { "ARTYKUL" }, pivot.GetFieldsByArea(PivotArea.RowArea).Select(f => f.FieldName));
            Assert.Equal(new[] { "WARTOSC_NETTO" }, pivot.GetFieldsByArea(PivotArea.DataArea).Select(f => f.FieldName));
            Assert.Equal("Sprzedaż " + id, analiza.ChartControl.Titles[0].Text);
            // The saved configuration is kept as text under user 1 and this analysis, and it must
            // name the row field.
            Assert.Contains("ARTYKUL", (string)Wspolne.Sql("SELECT KONFIGURACJA FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTKOWNIKA = 1 AND ID_UZYTK_ANALIZA = @p0", id));
        });

        [Fact]
        public void ZapiszKonfiguracje_BezPolWTabeli_KomunikatIBrakZapisu() => ZAnaliza((okno, analiza, id) =>
        {
            // Set up before the click because the message appears during it; a non-null result
            // from komunikat() shows that it did.
            var komunikat = Wspolne.ZamknijOkno("Należy wybrać co najmniej jedno pole.");
            Kliknij(okno, "SaveConf");
            Assert.NotNull(komunikat());
            // With no fields in the table nothing is written, so this analysis still has zero
            // configuration rows.
            Assert.Equal(0, Convert.ToInt32(Wspolne.Sql("SELECT COUNT(*) FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTK_ANALIZA = @p0", id)));
        });

        [Fact]
        public void ZapiszKonfiguracjeDlaUzytkownikow_ZapisujeUkladWybranemuUzytkownikowi() => ZAnaliza((okno, analiza, id) =>
        {
            // The offset keeps the extra user's id clear of analysis ids, which ZAnaliza draws
            // from roughly 70000 to 100000.
            int uzytkownik = id + 500000;
            Wspolne.Sql("INSERT INTO BI_UZYTKOWNIK (ID_UZYTKOWNIKA, IDENTYFIKATOR, CZY_AKTYWNY) VALUES (@p0, @p1, 'T')", uzytkownik, "KASIA" + id);
            // Gives the new user a permission row for this analysis under the same group 13 that
            // ZAnaliza's own permission row uses.
            Wspolne.Sql("INSERT INTO ANAL_UPRAWNIENIA_ANALIZA VALUES (13, @p0, @p1)", id, uzytkownik);
            var wybor = Wspolne.WOknie("Zapisz układ analizy dla użytkowników", f =>
            {
                // The dialog's gridControl holds exactly one DataGridView, whose rows are bound to
                // ListUserDostep items; the row is matched by user id.
                DataGridView siatka = Pole<GridControl>(f, "gridControl").Controls.OfType<DataGridView>().Single();
                int wiersz = siatka.Rows.Cast<DataGridViewRow>().Single(r => ((ListUserDostep)r.DataBoundItem).IdUzytkownika == uzytkownik).Index;
                // Ticks column 0 of that user's row before saving.
                siatka[0, wiersz].Value = true;
                Pole<SimpleButton>(f, "bZapisz").PerformClick();
            });
            Umiesc(analiza.PivotGridControl, "KONTRAHENT", PivotArea.RowArea);
            Kliknij(okno, "SaveConfAllUser");
            wybor();
            // The layout goes only to the chosen user; user 1, who clicked, gets no row.
            Assert.Contains("KONTRAHENT", (string)Wspolne.Sql("SELECT KONFIGURACJA FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTKOWNIKA = @p0 AND ID_UZYTK_ANALIZA = @p1", uzytkownik, id));
            Assert.Equal(0, Convert.ToInt32(Wspolne.Sql("SELECT COUNT(*) FROM ANAL_KONFIGURACJA_ANALIZY WHERE ID_UZYTKOWNIKA = 1 AND ID_UZYTK_ANALIZA = @p0", id)));
        });

        [Fact]
        public void ZapiszKonfiguracjeOkien_OdczytPrzywracaUlozeniePaneli() => ZAnaliza((okno, analiza, id) =>
        {
            DockPanel wykres = Pole<DockPanel>(analiza, "dockPanelChart");
            wykres.Dock = DockingStyle.Right;
            Kliknij(okno, "zapiszKonfOkna");
            // The stored window layout is read as text here, and it must mention the Right docking
            // set above.
            string uklad = (string)Wspolne.Sql("SELECT KONFIGURACJA FROM ANAL_KONFIGURACJA_OKIEN WHERE ID_UZYTKOWNIKA = 1");
            wykres.Dock = DockingStyle.Top;
            Kliknij(okno, "odczytKonfOkna");
            // Układ okien jest jeden na użytkownika: usunięty, by inne testy otwierały analizy w domyślnym.
            Wspolne.Sql("DELETE FROM ANAL_KONFIGURACJA_OKIEN WHERE ID_UZYTKOWNIKA = 1");
            // The asserts come after the delete, so a failing one cannot leave the layout behind
            // for other tests.
            Assert.Equal(DockingStyle.Right, wykres.Dock);
            Assert.Contains("Right", uklad);
        });

        [Fact]
        public void UstawDomyslne_PrzywracaUkladOkienUzytkownika0() => ZAnaliza((okno, analiza, id) =>
        {
            DockPanel wykres = Pole<DockPanel>(analiza, "dockPanelChart"), lista = Pole<DockPanel>(analiza, "dockPanelFieldList");
            wykres.Dock = DockingStyle.Top;
            lista.Dock = DockingStyle.Right;
            // ustawDomyslne puts back the layout stored for user 0, with the chart at the bottom
            // and the field list on the left, whatever was set just before.
            Kliknij(okno, "ustawDomyslne");
            Assert.Equal(DockingStyle.Bottom, wykres.Dock);
            Assert.Equal(DockingStyle.Left, lista.Dock);
        });

        [Fact]
        public void OpcjeTabeli_UstawioneNaWstazceTrzymaTabelaPrzestawna() => ZAnaliza((okno, analiza, id) =>
        {
            PivotGridControl pivot = analiza.PivotGridControl;
            PivotGridField towar = Umiesc(pivot, "ARTYKUL", PivotArea.RowArea);
            // Setting barEditItem4 to true drives two pivot options checked below: tree-style row
            // totals and control-level horizontal scrolling.
            Pole<BarEditItem>(okno, "barEditItem4").EditValue = true;
            // After one click each, the four chart totals read off and TopValueShowOthers reads
            // on.
            foreach (string pole in new[] { "ceShowRowGrandTotals", "ceShowColumnGrandTotals", "ceShowColumnTotals", "ceShowRowTotals", "ceTopValuesShowOthers" })
                Kliknij(okno, pole);
            // A value of 1 here shows up as TopValueCount 1 on ARTYKUL, the only row field.
            Pole<BarEditItem>(okno, "seTop").EditValue = 1m;
            // The delay editor works in seconds and the chart source in milliseconds, so 1.5
            // becomes 1500.
            Pole<BarEditItem>(okno, "seUpdateDelay").EditValue = 1.5m;

            Assert.Equal(PivotRowTotalsLocation.Tree, pivot.OptionsView.RowTotalsLocation);
            Assert.Equal(PivotGridScrolling.Control, pivot.OptionsBehavior.HorizontalScrolling);
            PivotGridOptionsChartDataSource wykres = pivot.OptionsChartDataSource;
            Assert.False(wykres.ProvideRowGrandTotals || wykres.ProvideColumnGrandTotals || wykres.ProvideColumnTotals || wykres.ProvideRowTotals);
            Assert.Equal(1, towar.TopValueCount);
            Assert.True(towar.TopValueShowOthers);
            // The Top spin's maximum of 2 equals the number of distinct ARTYKUL values that
            // ZAnaliza inserted.
            Assert.Equal(2m, Pole<RepositoryItemSpinEdit>(okno, "repositoryItemSpinEdit1").MaxValue);
            Assert.Equal(1500, wykres.UpdateDelay);
            // Wartość poniżej minimum edytora wraca do minimum.
            Pole<BarEditItem>(okno, "seUpdateDelay").EditValue = -1m;
            // -1 is clamped to 0 in the editor, and the clamped value reaches UpdateDelay as 0 ms.
            Assert.Equal(0m, Pole<BarEditItem>(okno, "seUpdateDelay").EditValue);
            Assert.Equal(0, wykres.UpdateDelay);
        });

        [Fact]
        public void OpcjeWykresu_UstawioneNaWstazceTrzymaWykres() => ZAnaliza((okno, analiza, id) =>
        {
            Pole<BarEditItem>(okno, "TxtChartTitle").EditValue = "Sprzedaż towarów";
            // One click on checkShowPointLabels turns the point labels off.
            Kliknij(okno, "checkShowPointLabels");
            // The Wartość view type sets the label pattern to {V:N2}, the point value with two
            // decimals.
            Pole<BarEditItem>(okno, "comboPointViewType").EditValue = "Wartość";
            // Each of these clicks leaves its option false: data by rows rather than by columns,
            // and all points rather than only the selection.
            Kliknij(okno, "ceChartDataVertical");
            Kliknij(okno, "ceSelectionOnly");

            ChartControl wykres = analiza.ChartControl;
            Assert.Equal(new[] { "Sprzedaż towarów" }, wykres.Titles.Cast<ChartTitle>().Select(t => t.Text));
            Assert.Equal(DefaultBoolean.False, wykres.SeriesTemplate.LabelsVisibility);
            Assert.Equal("{V:N2}", wykres.SeriesTemplate.Label.TextPattern);
            Assert.False(analiza.PivotGridControl.OptionsChartDataSource.ProvideDataByColumns);
            Assert.False(analiza.PivotGridControl.OptionsChartDataSource.SelectionOnly);
        });

        [Fact]
        public void ZmianaZakladki_WstazkaPokazujeOpcjeAnalizy() => ZAnaliza((okno, analiza, id) =>
        {
            PivotGridControl pivot = analiza.PivotGridControl;
            // The options are set on the controls directly rather than through the ribbon, so only
            // the tab switch can carry them into the ribbon items.
            pivot.OptionsView.RowTotalsLocation = PivotRowTotalsLocation.Tree;
            pivot.OptionsChartDataSource.ProvideRowTotals = false;
            pivot.OptionsChartDataSource.UpdateDelay = 2500;
            analiza.ChartControl.Titles.Clear();
            analiza.ChartControl.Titles.Add(new ChartTitle { Text = "Wykres " + id });
            analiza.ChartControl.SeriesTemplate.LabelsVisibility = DefaultBoolean.False;
            // Switching to the list tab and back makes the ribbon fill again from this analysis.
            TabForm[] zakladki = okno.MdiChildren.OfType<TabForm>().ToArray();
            zakladki.First(z => z.TabControl is MainControl).Activate();
            Wspolne.Przetworz();
            zakladki.First(z => z.TabControl == analiza).Activate();
            Wspolne.Przetworz();

            Assert.Equal(true, Pole<BarEditItem>(okno, "barEditItem4").EditValue);
            Assert.False(Pole<BarCheckItem>(okno, "ceShowRowTotals").Checked);
            // 2500 ms shows as 2.5 in the seconds editor, the reverse of the 1.5 to 1500 case.
            Assert.Equal(2.5m, Pole<BarEditItem>(okno, "seUpdateDelay").EditValue);
            Assert.Equal("Wykres " + id, Pole<BarEditItem>(okno, "TxtChartTitle").EditValue);
            Assert.False(Pole<BarCheckItem>(okno, "checkShowPointLabels").Checked);
        });

        [Fact]
        public void TypWykresu_KreatorZmieniaWykresNaTrojwymiarowy() => ZAnaliza((okno, analiza, id) =>
        {
            var kreator = Wspolne.WOknie("Kreator wykresu", f =>
            {
                // Index 1 of the wizard's only combo box picks the type asserted below as
                // XYDiagram3D.
                f.Controls.OfType<ComboBox>().Single().SelectedIndex = 1;
                f.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
            });
            Kliknij(okno, "barButtonTypWykresu");
            kreator();
            XYDiagram3D diagram = Assert.IsType<XYDiagram3D>(analiza.ChartControl.Diagram);
            Assert.True(diagram.RuntimeRotation && diagram.RuntimeZooming && diagram.RuntimeScrolling);
            Assert.Equal(-30, diagram.AxisX.Label.Angle);
        });

        [Fact]
        public void PoleKalkulowane_DodajeDoObszaruDanychPoleLiczoneWyrazeniem() => ZAnaliza((okno, analiza, id) =>
        {
            var pole = Wspolne.WOknie("Pole kalkulowane", f =>
            {
                Pole<TextEdit>(f, "textNazwa").Text = "Podatek";
                // Fields are named in brackets; for Towar A the expression gives 184.81 - 150.25 =
                // 34.56 and for Towar B 49.82 - 40.5 = 9.32, the values asserted below.
                Pole<MemoEdit>(f, "memoWyrazenie").Text = "[WARTOSC_BRUTTO] - [WARTOSC_NETTO]";
                Pole<SimpleButton>(f, "bOK").PerformClick();
            });
            // The unbound-field button must be visible for this view before it is clicked.
            Assert.Equal(BarItemVisibility.Always, Pole<BarItem>(okno, "barButtonItemUnboundField").Visibility);
            PivotGridControl pivot = analiza.PivotGridControl;
            Umiesc(pivot, "ARTYKUL", PivotArea.RowArea);
            Kliknij(okno, "barButtonItemUnboundField");
            pole();
            // The new field must be the only one in the data area, since the only field placed by
            // hand went to the row area.
            PivotGridField podatek = pivot.GetFieldsByArea(PivotArea.DataArea).Single();
            Assert.Equal("Podatek", podatek.Caption);
            Assert.True(podatek.IsUnbound());
            // GetCellValue takes the column and then the row, so these are the two article rows of
            // the single data column.
            Assert.Equal(new[] { 34.56m, 9.32m }, new[] { pivot.GetCellValue(0, 0), pivot.GetCellValue(0, 1) }.Select(Convert.ToDecimal));
        });

        [Fact]
        public void FormatowanieWarunkowe_DodajeWarunekPolaObszaruDanych() => ZAnaliza((okno, analiza, id) =>
        {
            string lista = null;
            var formatowanie = Wspolne.WOknie("Formatowanie warunkowe", f =>
            {
                // Index 5 of the condition list is the one asserted as FormatConditionEnum.Greater
                // and listed as Większy.
                Pole<ComboBoxEdit>(f, "comboWarunek").SelectedIndex = 5;
                Pole<TextEdit>(f, "textWartosc1").Text = "100";
                Pole<SimpleButton>(f, "bDodaj").PerformClick();
                // The list text is captured before bZamknij closes the dialog; items are joined
                // with | and the first must read Większy 100.
                lista = string.Join("|", Pole<ListBoxControl>(f, "listWarunki").Items.Cast<object>());
                Pole<SimpleButton>(f, "bZamknij").PerformClick();
            });
            Umiesc(analiza.PivotGridControl, "WARTOSC_NETTO", PivotArea.DataArea);
            Kliknij(okno, "barButtonFormatWarunk");
            formatowanie();
            PivotGridStyleFormatCondition warunek = analiza.PivotGridControl.FormatConditions[0];
            Assert.Equal(FormatConditionEnum.Greater, warunek.Condition);
            // The typed text 100 ends up stored as a decimal.
            Assert.Equal(100m, warunek.Value1);
            Assert.Equal("WARTOSC_NETTO", warunek.Field.FieldName);
            Assert.StartsWith("Większy 100", lista);
        });

        [Fact]
        public void FormatowanieWarunkowe_BezPolaDanych_Komunikat() => ZAnaliza((okno, analiza, id) =>
        {
            // Without a data field the click shows only this message, whose text must ask for at
            // least one field.
            var komunikat = Wspolne.ZamknijOkno("W obszarze danych nie umieszczono żadnego pola");
            Kliknij(okno, "barButtonFormatWarunk");
            Assert.Contains("Proszę wybrać przynajmniej jedno pole.", komunikat());
        });

        [Fact]
        public void KPI_DodajeWskaznikAnalizyOlap() => ZAnaliza((okno, analiza, id) =>
        {
            // The offset keeps this analysis id clear of ZAnaliza's ids, in the same way as the
            // user id offset above.
            int olap = id + 400000;
            // A second, non-view analysis (CZY_WIDOK 0) in group 1 is the one the KPI is attached
            // to.
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, ID_UZYTKOWNIKA, CZY_WIDOK) VALUES (@p0, 1, @p1, 1, 0)", olap, "Kostka " + id);
            var kpi = Wspolne.WOknie("KPI analiz", f =>
            {
                Pole<LookUpEdit>(f, "lookUpAnaliza").EditValue = olap;
                Pole<TextEdit>(f, "textNazwa").Text = "Marża " + id;
                Pole<TextEdit>(f, "textWartosc").Text = "[Measures].[Wartość netto]";
                Pole<TextEdit>(f, "textCel").Text = "1000";
                Pole<SimpleButton>(f, "bDodaj").PerformClick();
                Pole<SimpleButton>(f, "bZamknij").PerformClick();
            });
            Kliknij(okno, "barButtonKPI");
            kpi();
            // The target is stored as text, so it is compared with the string 1000.
            Assert.Equal("1000", Wspolne.Sql("SELECT CEL FROM ANAL_UZYTK_KPI WHERE ID_UZYTK_ANALIZA = @p0 AND NAZWA = @p1", olap, "Marża " + id));
        });

        /// <summary>
        /// Przyciski eksportu; MHT nie ma przycisku na wstążce (jego handler obsługuje JPG), więc idzie
        /// przez ExportTo analizy tak jak przyciski.
        /// </summary>
        [Fact]
        public void Eksport_ZapisujeWybranyPlikZDanymiAnalizy() => ZAnaliza((okno, analiza, id) =>
        {
            // One temp directory per analysis id holds every exported file and is removed at the
            // end.
            string katalog = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "eksport" + id)).FullName;
            Umiesc(analiza.PivotGridControl, "ARTYKUL", PivotArea.RowArea);
            Umiesc(analiza.PivotGridControl, "WARTOSC_NETTO", PivotArea.DataArea);
            // Each tuple is the ribbon button, the expected save-dialog title and the file
            // extension; a null button means the MHT case, which calls ExportTo directly.
            foreach (var (przycisk, tytul, rozszerzenie) in new[] { ("EksportPDF", "Dokument PDF", "pdf"), ("EksportXLS", "Dokument Microsoft Excel", "xls"),
                ("EksportXLSX", "Dokument Microsoft Excel 2007", "xlsx"), ("EksportHTML", "Dokument HTML", "html"), ("EksportRTF", "Dokument RTF", "rtf"),
                ("EksportTXT", "Dokument txt", "txt"), ("EksportJPG", "Dokument jpg", "jpg"), (null, "Dokument MHT", "mht") })
            {
                string plik = Path.Combine(katalog, "analiza." + rozszerzenie);
                // Both handlers are set up before the export starts: one fills in the save dialog
                // and the other answers No to the question about opening the file.
                var zapis = Wspolne.WOknie(tytul, f => Zapisz(f, plik));
                var pytanie = Wspolne.ZamknijOkno("Czy chcesz otworzyć plik", DialogResult.No);
                if (przycisk != null)
                    Kliknij(okno, przycisk);
                else
                    analiza.ExportTo(tytul, "Plik MHT|*.mht", "MHT", new PrintConfiguration(true, true, true, true, false, false, false, true, ""));
                // zapis() must report the title of the dialog it filled, so each button has to
                // open the dialog for its own format.
                Assert.Equal(tytul, zapis());
                Assert.NotNull(pytanie());
                // The JPG check samples every fourth pixel across and down, with index i mapping
                // to x = i % (W/4) * 4 and y = i / (W/4) * 4. A 400 by 300 image gives 100 × 75 =
                // 7500 samples, with i = 101 at (4, 4), and at least one sample must be SteelBlue.
                if (rozszerzenie == "jpg")
                {
                    // Sam wykres: słupki wartości analizy.
                    using (Bitmap obraz = new Bitmap(plik))
                        Assert.Contains(Color.SteelBlue.ToArgb(), Enumerable.Range(0, obraz.Width / 4 * (obraz.Height / 4)).Select(i => obraz.GetPixel(i % (obraz.Width / 4) * 4, i / (obraz.Width / 4) * 4).ToArgb()));
                    // The image holds no text, so the text checks below are skipped for it.
                    continue;
                }
                string tresc = Tresc(plik);
                Assert.Contains("Towar A", tresc);
                // The pattern accepts either a dot or a comma as the decimal separator.
                Assert.Matches("150[.,]25", tresc);
                Assert.Matches("40[.,]5", tresc);
            }
            Directory.Delete(katalog, true);
        });

        [Fact]
        public void Drukuj_OtwieraOknoDrukowania() => ZAnaliza((okno, analiza, id) =>
        {
            var drukuj = Wspolne.ZamknijOkno("Print range", DialogResult.Cancel);
            // The print dialog is found by its Print range text and cancelled, so nothing is
            // printed.
            Kliknij(okno, "Drukuj");
            Assert.NotNull(drukuj());
        });

        [Fact]
        public void PodgladWydruku_OtwieraPodgladZOpcjamiWydrukuZWstazki() => ZAnaliza((okno, analiza, id) =>
        {
            Image strona = null;
            var podglad = Wspolne.WOknie("Podgląd wydruku", f =>
            {
                // The page image is cloned so the test keeps its own copy after the window is
                // closed.
                strona = (Image)f.Controls.OfType<PictureBox>().Single().Image.Clone();
                f.Close();
            });
            // Turning column headers on before the preview lets the asserts check that the ribbon
            // option reached OptionsPrint.
            Kliknij(okno, "barCheckItemPokazNaglowkiKolumn");
            Kliknij(okno, "PodgladDrukuj");
            podglad();
            // A width greater than the height means the preview page is landscape.
            Assert.True(strona.Width > strona.Height);
            Assert.Equal(DefaultBoolean.True, analiza.PivotGridControl.OptionsPrint.PrintColumnHeaders);
            Assert.Equal(DefaultBoolean.False, analiza.PivotGridControl.OptionsPrint.PrintRowHeaders);
        });

        [Fact]
        public void KreatorRaportu_OtwieraProjektantRaportuZTabelaPrzestawna() => ZAnaliza((okno, analiza, id) =>
        {
            string[] pasma = null;
            var kreator = Wspolne.WOknie("Kreator wydruku", f =>
            {
                // Each top-level node becomes its band name, a colon and its child nodes joined by
                // commas, so an empty band reads PageHeaderBand:.
                pasma = f.Controls.OfType<TreeView>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text + ":" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(c => c.Text))).ToArray();
                f.Close();
            });
            Kliknij(okno, "RaportWizard");
            kreator();
            // Only the detail band holds a control, the report's pivot grid.
            Assert.Equal(new[] { "PageHeaderBand:", "DetailBand:XRPivotGrid xrPivotGrid1", "PageFooterBand:" }, pasma);
        });

        // ------------------------------------------------------------------------------------------

        static int licznik = 70000 + Environment.TickCount % 10000 * 3;

        /// <summary>
        /// Analiza widoku (CZY_WIDOK = 1) nad ANAL_FAKT_SPRZEDAZ, zawężona warunkiem do dwóch własnych wierszy,
        /// otwarta w zakładce okna głównego tak jak robi to MainForm.UruchomAnalize; test działa na niej na wątku okien.
        /// </summary>
        static void ZAnaliza(Action<MainForm, AnalizaPivotControl, int> test)
        {
            Wspolne.Zaloguj();
            // licznik starts at 70000 + (TickCount % 10000) * 3; for example, TickCount 1234567
            // gives 83701, so the first test id is 83702. Interlocked.Increment gives each call
            // its own id even when tests run at the same time.
            int id = Interlocked.Increment(ref licznik);
            string kontrahent = "Kontrahent " + id;
            // Group 13 with CZY_WIDOK 1 and owner 1 matches both the permission row and the
            // BI_UZYTK_ANALIZA built below.
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, OPIS, ID_UZYTKOWNIKA, CZY_PREDEF, KodPredef, CZY_WIDOK) " +
                        "VALUES (@p0, 13, @p1, '', 1, 0, 0, 1)", id, "Widok sprzedaży " + id);
            Wspolne.Sql("INSERT INTO ANAL_UPRAWNIENIA_ANALIZA VALUES (13, @p0, 1)", id);
            // The view reads ANAL_FAKT_SPRZEDAZ under a condition on this test's own contractor,
            // so its data is just the two rows inserted next.
            Wspolne.Sql("INSERT INTO ANAL_WIDOK_ANALITYCZNY VALUES (@p0, @p0, 'ANAL_FAKT_SPRZEDAZ', @p1, 1, 0, NULL)", id, "KONTRAHENT = '" + kontrahent + "'");
            // Towar A has quantity 2, net 150.25 and gross 184.81; Towar B has quantity 5, net
            // 40.5 and gross 49.82. The calculated-field and export tests assert these figures.
            Wspolne.Sql("INSERT INTO ANAL_FAKT_SPRZEDAZ (ROK, KONTRAHENT, ARTYKUL, ILOSC, WARTOSC_NETTO, WARTOSC_BRUTTO) VALUES " +
                        "('2024', @p0, 'Towar A', 2, 150.25, 184.81), ('2024', @p0, 'Towar B', 5, 40.5, 49.82)", kontrahent);
            Wspolne.Wykonaj(() =>
            {
                MainForm okno = new MainForm();
                // try/finally disposes the window even when the test throws, so a failed test
                // leaves no form open.
                try
                {
                    okno.Show();
                    Wspolne.Przetworz();
                    BI_UZYTK_ANALIZA analiza = new BI_UZYTK_ANALIZA { ID_UZYTK_ANALIZY = id, NazwaAnalizy = "Widok sprzedaży " + id, CzyWidok = 1, TypGrupy = AnalizaTypGrupy.Pivot };
                    // UruchomAnalize is private, so it is called through reflection with the
                    // analysis descriptor, which opens the analysis in a new tab of the window.
                    typeof(MainForm).GetMethod("UruchomAnalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(okno, new object[] { analiza });
                    Wspolne.Przetworz();
                    // Single fails the test if the tab with the analysis control did not open, or
                    // opened twice.
                    test(okno, okno.MdiChildren.OfType<TabForm>().Select(f => f.TabControl).OfType<AnalizaPivotControl>().Single(), id);
                }
                finally { okno.Dispose(); }
            });
        }

        static T Pole<T>(object obiekt, string nazwa) => Wspolne.Pole<T>(obiekt, nazwa);

        /// <summary>
        /// Ribbon items are private fields of MainForm found by name, and PerformClick runs the
        /// item's handler as a click would.
        /// </summary>
        static void Kliknij(MainForm okno, string przycisk) => Pole<BarItem>(okno, przycisk).PerformClick();

        static PivotGridField Umiesc(PivotGridControl pivot, string pole, PivotArea obszar)
        {
            PivotGridField f = pivot.Fields[pole];
            f.Area = obszar;
            // AreaIndex is set to the count GetFieldsByArea returns for that area at this point,
            // which places the field after the ones already there.
            f.AreaIndex = pivot.GetFieldsByArea(obszar).Count;
            f.Visible = true;
            return f;
        }

        /// <summary>
        /// Okno zapisu pliku (SaveFileDialog Mono): wpisuje nazwę pliku w jego polu i naciska Zapisz.
        /// </summary>
        static void Zapisz(Form okno, string plik)
        {
            // The form passed in keeps its dialog object in a field named owner, and that object's
            // fileNameComboBox and openSaveButton are the file name box and the Save button.
            object dialog = Pole<object>(okno, "owner");
            Pole<ComboBox>(dialog, "fileNameComboBox").Text = plik;
            Pole<Button>(dialog, "openSaveButton").PerformClick();
        }

        /// <summary>
        /// Tekst pliku eksportu: arkusz z paczki XLSX, HTML z MHT, komórki BIFF z XLS, bajty pozostałych.
        /// </summary>
        static string Tresc(string plik)
        {
            // The whole file is read first; the XLS and default branches parse these bytes, while
            // the XLSX branch opens the file again as a zip.
            byte[] b = File.ReadAllBytes(plik);
            switch (Path.GetExtension(plik))
            {
                case ".xlsx":
                    // Only the first worksheet's XML is returned, and texts and numbers are
                    // searched for in it as written there.
                    using (ZipArchive zip = ZipFile.OpenRead(plik))
                    using (StreamReader r = new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()))
                        return r.ReadToEnd();
                case ".mht":
                    string mht = Encoding.ASCII.GetString(b);
                    // The body starts after the blank line that ends the headers following the
                    // first Content-Transfer-Encoding; the + 4 skips the CRLF CRLF, and the base64
                    // text runs up to the --part-- boundary.
                    int poczatek = mht.IndexOf("\r\n\r\n", mht.IndexOf("Content-Transfer-Encoding")) + 4;
                    return Encoding.UTF8.GetString(Convert.FromBase64String(mht.Substring(poczatek, mht.IndexOf("--part--") - poczatek)));
                case ".xls":
                    // Rekordy BIFF: LABEL (0x0004) z tekstem, NUMBER (0x0003) z liczbą.
                    StringBuilder komorki = new StringBuilder();
                    // Each record is a 2-byte type and a 2-byte length followed by that many
                    // bytes, so the next record starts 4 + length further on; the loop stops when
                    // fewer than 4 bytes remain for a header.
                    for (int i = 0; i + 4 <= b.Length; i += 4 + BitConverter.ToUInt16(b, i + 2))
                    {
                        if (BitConverter.ToUInt16(b, i) == 4)
                            komorki.Append(Encoding.GetEncoding(1250).GetString(b, i + 12, b[i + 11])).Append('\t');
                        if (BitConverter.ToUInt16(b, i) == 3)
                            komorki.Append(BitConverter.ToDouble(b, i + 11).ToString(System.Globalization.CultureInfo.InvariantCulture)).Append('\t');
                    }
                    return komorki.ToString();
                default:
                    // Other formats are searched as raw bytes read with code page 1252.
                    return Encoding.GetEncoding(1252).GetString(b);
            }
        }
    }
}
