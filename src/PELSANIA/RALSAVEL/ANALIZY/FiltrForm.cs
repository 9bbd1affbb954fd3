/*
 * Shows the filter that is set before an OLAP analysis runs. The group picks one filter control,
 * whose own save and cancel buttons close the form. Every group without a dedicated control gets a
 * built panel instead: company/warehouse plus a date range, saved by bZapisz_Click. The chosen
 * control's key handler is attached to the form's KeyDown, and KeyPreview lets the form receive
 * the keys first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.ANALIZY.Control.FiltrControl;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Okno filtra przed uruchomieniem analizy OLAP. Pokazuje kontrolkę filtra grupy analiz; jej
    /// przyciski Zapisz/Anuluj zapisują wybór w ANAL_ZAZNACZONE i ustawiają DialogResult okna.
    /// </summary>
    public class FiltrForm : XtraForm
    {
        private GrupaAnaliz grupa;
        private UserControl filtr;
        private FirmaMagazyn firmaMagazyn;
        private ZakresCzasu zakresCzasu;

        /// <summary>
        /// grupa must be assigned before InitializeComponent, because UtworzFiltr and Tytul both
        /// switch on it.
        /// </summary>
        public FiltrForm(GrupaAnaliz _grupa)
        {
            grupa = _grupa;
            InitializeComponent();
        }

        /// <summary>
        /// Each listed group gets its dedicated control, with its handler attached to the form's
        /// KeyDown. The handler names are used as they stand, even where one is named after another
        /// class. Any other value falls to the built panel.
        /// </summary>
        private UserControl UtworzFiltr()
        {
            switch (grupa)
            {
                case GrupaAnaliz.Sprzedazy:
                    OlapSprzedaz sprzedaz = new OlapSprzedaz();
                    KeyDown += sprzedaz.OlapSprzedaz_KeyDown;
                    return sprzedaz;
                case GrupaAnaliz.Zakupu:
                    OlapZakup zakup = new OlapZakup();
                    KeyDown += zakup.OlapSprzedaz_KeyDown;
                    return zakup;
                case GrupaAnaliz.ObrotowMag:
                    OlapObrotyMag obroty = new OlapObrotyMag();
                    KeyDown += obroty.OlapObrotyMag_KeyDown;
                    return obroty;
                case GrupaAnaliz.Zamowien:
                    OlapZam zam = new OlapZam();
                    KeyDown += zam.OlapZam_KeyDown;
                    return zam;
                case GrupaAnaliz.Rozrachunkow:
                    OlapRozrach rozrach = new OlapRozrach();
                    KeyDown += rozrach.OlapRozrach_KeyDown;
                    return rozrach;
                case GrupaAnaliz.RozrachunkowFakir:
                    OlapRozrachFakir rozrachFakir = new OlapRozrachFakir();
                    KeyDown += rozrachFakir.OlapRozrach_KeyDown;
                    return rozrachFakir;
                case GrupaAnaliz.ZapisowNaKontach:
                    OlapZapisKont zapisKont = new OlapZapisKont();
                    KeyDown += zapisKont.OlapZapisKont_KeyDown;
                    return zapisKont;
                case GrupaAnaliz.MPK:
                    OlapMPK mpk = new OlapMPK();
                    KeyDown += mpk.OlapMPK_KeyDown;
                    return mpk;
                case GrupaAnaliz.Ofert:
                    OlapOferty oferty = new OlapOferty();
                    KeyDown += oferty.OlapOferty_KeyDown;
                    return oferty;
                default:
                    return UtworzFiltrZlecen();
            }
        }

        /// <summary>
        /// Zlecenia serwisowe nie mają własnej kontrolki: firma/magazyn i zakres daty zlecenia.
        /// </summary>
        private UserControl UtworzFiltrZlecen()
        {
            // firmaMagazyn and zakresCzasu are assigned only here. bZapisz_Click is wired only
            // here too, so both fields are set whenever it runs. panelPrzyciski is added last and
            // docks at the bottom first, zakresCzasu sits above it and firmaMagazyn fills the
            // rest. The 640×560 panel size becomes the form's client size.
            UserControl panel = new UserControl();
            firmaMagazyn = new FirmaMagazyn();
            zakresCzasu = new ZakresCzasu();
            SimpleButton bZapisz = new SimpleButton();
            SimpleButton bAnuluj = new SimpleButton();
            PanelControl panelPrzyciski = new PanelControl();

            firmaMagazyn.Dock = DockStyle.Fill;
            zakresCzasu.Dock = DockStyle.Bottom;
            bZapisz.Text = "Zapisz (F10)";
            bZapisz.Dock = DockStyle.Right;
            bZapisz.Width = 120;
            bZapisz.Click += bZapisz_Click;
            bAnuluj.Text = "Anuluj (Esc)";
            bAnuluj.Dock = DockStyle.Right;
            bAnuluj.Width = 120;
            // Cancel sets the result and closes without writing anything.
            bAnuluj.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
            panelPrzyciski.Dock = DockStyle.Bottom;
            panelPrzyciski.Height = 36;
            panelPrzyciski.Controls.Add(bZapisz);
            panelPrzyciski.Controls.Add(bAnuluj);
            panel.Size = new System.Drawing.Size(640, 560);
            panel.Controls.Add(firmaMagazyn);
            panel.Controls.Add(zakresCzasu);
            panel.Controls.Add(panelPrzyciski);
            // Gives the built panel the same F10 and Escape keys the dedicated controls handle.
            KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.F10)
                    bZapisz.PerformClick();
                if (e.KeyCode == Keys.Escape)
                    bAnuluj.PerformClick();
            };
            return panel;
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            // A start date later than the end date is refused, and nothing is written.
            if (Convert.ToDateTime(zakresCzasu.RetDataOD) > Convert.ToDateTime(zakresCzasu.RetDataDO))
            {
                MSG.Informacja("Data od nie może być większa od daty do.\nProszę poprawić wybrany zakres czasu.");
                return;
            }
            // One connection serves both statements. Earlier selections are cleared by ID_SESJI,
            // which is filled with the user's id, before anything new is stored.
            using (SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
            {
                conn.Open();
                SqlCommand delete = new SqlCommand("DELETE ANAL_ZAZNACZONE WHERE ID_SESJI = @id", conn);
                delete.Parameters.Add("id", SqlDbType.Int).Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                delete.ExecuteNonQuery();
                // Runs after the delete, so the clear always comes before the company/warehouse
                // step.
                firmaMagazyn.Zapisz();
                // When RetRodzajZakresu is 0, no date-range row is written.
                if (zakresCzasu.RetRodzajZakresu != 0)
                {
                    SqlCommand insert = new SqlCommand(@"insert into ANAL_ZAZNACZONE(ID_SESJI,UZYCIE,ID,DATA_DO,DATA_OD)
                              values (@id_sesji, @uzycie, @id, @data_do, @data_od)", conn);
                    insert.Parameters.Add("id_sesji", SqlDbType.Int).Value = ApplicationLaunching.Data.User.ID_UZYTKOWNIKA;
                    insert.Parameters.Add("uzycie", SqlDbType.Int).Value = (int)Uzycie.DataZlecenia;
                    insert.Parameters.Add("id", SqlDbType.Int).Value = 0;
                    insert.Parameters.Add("data_do", SqlDbType.DateTime).Value = zakresCzasu.RetDataDO;
                    insert.Parameters.Add("data_od", SqlDbType.DateTime).Value = zakresCzasu.RetDataOD;
                    insert.ExecuteNonQuery();
                }
            }
            // Set only when every step above completed without throwing.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The default case matches UtworzFiltr's default, so the built service-order panel and its
        /// title always go together.
        /// </summary>
        private static string Tytul(GrupaAnaliz grupa)
        {
            switch (grupa)
            {
                case GrupaAnaliz.Sprzedazy: return "Analiza sprzedaży";
                case GrupaAnaliz.Zakupu: return "Analiza zakupu";
                case GrupaAnaliz.ObrotowMag: return "Analiza obrotów magazynowych";
                case GrupaAnaliz.Zamowien: return "Analiza zamówień";
                case GrupaAnaliz.Rozrachunkow: return "Analiza rozrachunków";
                case GrupaAnaliz.RozrachunkowFakir: return "Analiza rozrachunków (Fakir)";
                case GrupaAnaliz.ZapisowNaKontach: return "Analiza zapisów na kontach";
                case GrupaAnaliz.MPK: return "Analiza MPK";
                case GrupaAnaliz.Ofert: return "Analiza ofert";
                default: return "Analiza zleceń serwisowych";
            }
        }

        /// <summary>
        /// The filter control is created first so that its size can set ClientSize. FixedDialog
        /// with no maximize box keeps the form at that size.
        /// </summary>
        private void InitializeComponent()
        {
            this.filtr = UtworzFiltr();
            this.SuspendLayout();
            // 
            // filtr
            // 
            this.filtr.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // FiltrForm
            // 
            this.ClientSize = this.filtr.Size;
            this.Controls.Add(this.filtr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Properties.Resources.Al;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FiltrForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Filtr: " + Tytul(grupa);
            this.ResumeLayout(false);
        }
    }
}
