/*
 * Opens the main window as the ADMIN user and checks the navigation groups and the grid of
 * analyses. The test inserts one analysis with a time-based id and its permission row. It then
 * builds MainForm on the UI thread through Wspolne.Wykonaj and reads private fields of the single
 * list control among its MDI children.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;
using Xunit;

namespace PELSANIA.RALSAVEL.ANALIZY.Tests
{
    public class OknoGlowneTests
    {
        [Fact]
        public void OknoGlowne_PokazujeGrupyIAnalizyZalogowanegoUzytkownika()
        {
            Wspolne.Zaloguj();
            // TickCount % 1000 gives 0 to 999 while TickCount is positive, so ids run from 900 to
            // 1899; for example, 123456 ms gives 1356.
            int id = 900 + System.Environment.TickCount % 1000;
            Wspolne.Sql("INSERT INTO ANAL_UZYTK_ANALIZA (ID_UZYTK_ANALIZA, ID_DEF_GRUPA_ANALIZ, NAZWA, OPIS, ID_UZYTKOWNIKA, CZY_PREDEF, KodPredef, CZY_WIDOK) " +
                        "VALUES (@p0, 1, @p1, 'opis', 1, 0, 0, 0)", id, "Sprzedaż testowa " + id);
            Wspolne.Sql("INSERT INTO ANAL_UPRAWNIENIA_ANALIZA VALUES (1, @p0, 1)", id);

            Wspolne.Wykonaj(() =>
            {
                MainForm okno = new MainForm();
                okno.Show();
                Wspolne.Przetworz();
                // Single throws if no MDI child, or more than one, holds a MainControl.
                MainControl lista = okno.MdiChildren.SelectMany(f => f.Controls.Cast<System.Windows.Forms.Control>()).OfType<MainControl>().Single();
                NavBarControl grupy = Wspolne.Pole<NavBarControl>(lista, "navBarControl");
                GridControl siatka = Wspolne.Pole<GridControl>(lista, "gridControl");

                Assert.Equal("ADMIN", Data.User.IDENTYFIKATOR);
                Assert.Equal(new[] { "Analizy OLAP", "Widoki analityczne", "Ulubione" }, grupy.Groups.Cast<NavBarGroup>().Select(g => g.Caption));
                Assert.Contains("Analiza sprzedaży", grupy.Groups[0].ItemLinks.Cast<NavBarItemLink>().Select(l => l.Caption));
                Assert.Contains("Sprzedaż testowa " + id, ((SortableBindingList<BI_UZYTK_ANALIZA>)siatka.DataSource).Select(a => a.NazwaAnalizy));
                okno.Dispose();
            });
        }
    }
}
