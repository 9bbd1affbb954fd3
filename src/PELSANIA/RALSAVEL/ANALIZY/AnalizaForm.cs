/*
 * Edits one OLAP analysis: its name, description and the dimensions, levels and measures picked in
 * the embedded definition control. Each constructor hands the operation kind to that control, and
 * the second also hands it the existing record. Saving runs in a fixed order: check the input,
 * insert or update the record, grant the author access when the record is new, replace the stored
 * dimension, level and measure rows, and drop the saved layout when the control reports that a
 * predefined analysis was changed. The form then closes with OK.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers.Repository;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Definicja analizy OLAP: nazwa, opis oraz wybrane wymiary, poziomy i miary
    /// (AnalizaDefinicjaControl). Zapis dodaje lub poprawia ANAL_UZYTK_ANALIZA i zapisuje na nowo
    /// wybór wymiarów, poziomów i miar.
    /// </summary>
    public class AnalizaForm : XtraForm
    {
        private OperationType rodzaj;
        private BI_UZYTK_ANALIZA analiza;
        private int idGrupy;
        private PanelControl panelNaglowek;
        private PanelControl panelPrzyciski;
        private LabelControl labelNazwa;
        private LabelControl labelOpis;
        private TextEdit textNazwa;
        private MemoEdit memoOpis;
        private AnalizaDefinicjaControl definicja;
        private SimpleButton bZapisz;
        private SimpleButton bAnuluj;

        /// <summary>
        /// Used for a new analysis: there is no record yet, so only the group id is kept; the
        /// record is built when the user saves.
        /// </summary>
        public AnalizaForm(OperationType _rodzaj, int _idGrupy)
        {
            InitializeComponent();
            rodzaj = _rodzaj;
            idGrupy = _idGrupy;
            Text = "Nowa analiza";
            definicja.Init(rodzaj, idGrupy);
        }

        /// <summary>
        /// Used for an existing analysis: the group id is taken from the record, and the name and
        /// description boxes start with its values.
        /// </summary>
        public AnalizaForm(OperationType _rodzaj, BI_UZYTK_ANALIZA _analiza)
        {
            InitializeComponent();
            rodzaj = _rodzaj;
            analiza = _analiza;
            idGrupy = analiza.ID_DEF_GRUPA_ANALIZ;
            Text = rodzaj == OperationType.Duplicate ? "Powielona analiza" : "Popraw analizę";
            textNazwa.Text = analiza.NazwaAnalizy;
            memoOpis.Text = analiza.OpisAnalizy;
            definicja.Init(rodzaj, analiza);
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            // Only the name and the measure list are checked, so an analysis with no dimensions or
            // levels can still be saved.
            if (string.IsNullOrWhiteSpace(textNazwa.Text))
            {
                MSG.Informacja("Proszę podać nazwę analizy.");
                return;
            }
            if (definicja.RetListMeasWybrane.Count == 0)
            {
                MSG.Informacja("Proszę wybrać przynajmniej jedną miarę.");
                return;
            }
            try
            {
                RepositoryAnalysis repositoryAnalysis = new RepositoryAnalysis();
                if (rodzaj == OperationType.Insert)
                {
                    // Only the Insert kind builds a new record, placed in the group given to the
                    // constructor, with an empty CubSciezka. NadajUprawnienie and ZapiszDefinicje
                    // then read analiza.ID_UZYTK_ANALIZY, so they depend on the value analiza
                    // holds after Insert returns.
                    analiza = new BI_UZYTK_ANALIZA { ID_DEF_GRUPA_ANALIZ = idGrupy, CubSciezka = "" };
                    analiza.NazwaAnalizy = textNazwa.Text.Trim();
                    analiza.OpisAnalizy = memoOpis.Text;
                    repositoryAnalysis.Insert(analiza);
                    NadajUprawnienie();
                }
                else
                {
                    // Every other kind renames and updates the record held in analiza.
                    analiza.NazwaAnalizy = textNazwa.Text.Trim();
                    analiza.OpisAnalizy = memoOpis.Text;
                    repositoryAnalysis.Update(analiza);
                }
                // Runs for both branches, after the record has been written, so the definition
                // rows point at an id that already exists.
                ZapiszDefinicje();
                // Po zmianie wymiarów lub miar analizy predefiniowanej jej zapisany układ nie pasuje
                // już do pól, więc jest kasowany (o czym kontrolka uprzedziła pytaniem).
                if (definicja.RetCzyZmodyfikowanyPredef)
                    Zapytania.Wykonaj("delete from ANAL_KONFIGURACJA_ANALIZY where ID_UZYTK_ANALIZA = @Id", "Id", analiza.ID_UZYTK_ANALIZY);
                // Set after an edit as well as after an insert.
                Glo.IdNowejAnalizy = analiza.ID_UZYTK_ANALIZY;
                DialogResult = DialogResult.OK;
            }
            catch (SqlException ex)
            {
                // Only SQL errors are caught. The message is shown and the form stays open. Rows
                // written before the failing statement are not removed here.
                MSG.Blad(ex.Message);
            }
        }

        /// <summary>
        /// Nowa analiza jest widoczna na liście tylko z prawem dostępu, więc autor je dostaje.
        /// </summary>
        private void NadajUprawnienie()
        {
            Zapytania.Wykonaj(@"insert into ANAL_UPRAWNIENIA_ANALIZA(ID_DEF_GRUPA_ANALIZ,ID_UZYTK_ANALIZA,ID_UZYTKOWNIKA)
                      values (@IdDefGrupy,@IdUzytkAnaliza,@IdUzytkownika)",
                    "IdDefGrupy", idGrupy, "IdUzytkAnaliza", analiza.ID_UZYTK_ANALIZY,
                    "IdUzytkownika", ApplicationLaunching.Data.User.ID_UZYTKOWNIKA);
        }

        /// <summary>
        /// Usuwa poprzedni wybór wymiarów, poziomów i miar analizy i zapisuje bieżący.
        /// </summary>
        private void ZapiszDefinicje()
        {
            // Replaces the selection instead of comparing it: all three child tables are cleared
            // for this analysis, then one row is inserted for each selected item. Each inserted
            // row gets a fresh id from funkcje. A null custom name is stored as an empty string.
            int id = analiza.ID_UZYTK_ANALIZY;
            Zapytania.Wykonaj("delete from ANAL_UZYTK_WYMIAR where ID_UZYTK_ANALIZA = @Id", "Id", id);
            Zapytania.Wykonaj("delete from ANAL_UZYTK_POZIOM where ID_UZYTK_ANALIZA = @Id", "Id", id);
            Zapytania.Wykonaj("delete from ANAL_UZYTK_MIARA_ANALIZY where ID_UZYTK_ANALIZA = @Id", "Id", id);
            foreach (ListDimWybrane dim in definicja.RetListDimWybrane)
            {
                Zapytania.Wykonaj(@"insert into ANAL_UZYTK_WYMIAR(ID_UZYTK_WYMIAR,ID_UZYTK_ANALIZA,ID_DEF_WYMIAR,NAZWA_WLASNA)
                          values (@IdWymiar,@Id,@IdDefWymiar,@NazwaWlasna)",
                        "IdWymiar", funkcje.GetIdUzytkWymiar(), "Id", id, "IdDefWymiar", dim.IdDefWymiar,
                        "NazwaWlasna", dim.NazwaWlasna ?? "");
            }
            foreach (ListLevelWybrane level in definicja.RetListLevelWybrane)
            {
                Zapytania.Wykonaj(@"insert into ANAL_UZYTK_POZIOM(ID_UZYTK_POZIOM,ID_UZYTK_ANALIZA,ID_DEF_WYMIAR,ID_DEF_POZIOM,NAZWA_WLASNA)
                          values (@IdPoziom,@Id,@IdDefWymiar,@IdDefPoziom,@NazwaWlasna)",
                        "IdPoziom", funkcje.GetIdUzytkPoziom(), "Id", id, "IdDefWymiar", level.IdDefWymiar,
                        "IdDefPoziom", level.IdDefPoziom, "NazwaWlasna", level.NazwaWlasna ?? "");
            }
            foreach (ListWybraneMiary miara in definicja.RetListMeasWybrane)
            {
                Zapytania.Wykonaj(@"insert into ANAL_UZYTK_MIARA_ANALIZY(ID_UZYTK_MIARA,ID_UZYTK_ANALIZA,ID_DEF_MIARA,NAZWA_WLASNA,MIARA_KPI)
                          values (@IdMiara,@Id,@IdDefMiara,@NazwaWlasna,@MiaraKPI)",
                        "IdMiara", funkcje.GetIdUzytkMiara(), "Id", id, "IdDefMiara", miara.IdDefMiary,
                        "NazwaWlasna", miara.NazwaWlasna ?? "", "MiaraKPI", miara.MiaraKPI);
            }
        }

        /// <summary>
        /// KeyPreview is set, so the form sees these keys before the focused editor does. Escape
        /// goes through bAnuluj, whose DialogResult is Cancel.
        /// </summary>
        private void AnalizaForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
                bZapisz.PerformClick();
            if (e.KeyCode == Keys.Escape)
                bAnuluj.PerformClick();
        }

        /// <summary>
        /// Docked controls are laid out from the last added to the first. panelPrzyciski takes the
        /// bottom strip, panelNaglowek the top strip, and definicja, added first, fills what is
        /// left. In the same way bAnuluj ends up at the far right with bZapisz to its left.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelNaglowek = new DevExpress.XtraEditors.PanelControl();
            this.panelPrzyciski = new DevExpress.XtraEditors.PanelControl();
            this.labelNazwa = new DevExpress.XtraEditors.LabelControl();
            this.labelOpis = new DevExpress.XtraEditors.LabelControl();
            this.textNazwa = new DevExpress.XtraEditors.TextEdit();
            this.memoOpis = new DevExpress.XtraEditors.MemoEdit();
            this.definicja = new PELSANIA.RALSAVEL.ANALIZY.AnalizaDefinicjaControl();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.bAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.panelNaglowek.SuspendLayout();
            this.panelPrzyciski.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelNaglowek
            // 
            this.panelNaglowek.Controls.Add(this.labelNazwa);
            this.panelNaglowek.Controls.Add(this.textNazwa);
            this.panelNaglowek.Controls.Add(this.labelOpis);
            this.panelNaglowek.Controls.Add(this.memoOpis);
            this.panelNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNaglowek.Height = 110;
            this.panelNaglowek.Name = "panelNaglowek";
            // 
            // labelNazwa
            // 
            this.labelNazwa.Location = new System.Drawing.Point(10, 12);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Text = "Nazwa analizy:";
            // 
            // textNazwa
            // 
            this.textNazwa.Location = new System.Drawing.Point(120, 9);
            this.textNazwa.Name = "textNazwa";
            this.textNazwa.Properties.MaxLength = 100;
            this.textNazwa.Size = new System.Drawing.Size(600, 22);
            // 
            // labelOpis
            // 
            this.labelOpis.Location = new System.Drawing.Point(10, 42);
            this.labelOpis.Name = "labelOpis";
            this.labelOpis.Text = "Opis:";
            // 
            // memoOpis
            // 
            this.memoOpis.Location = new System.Drawing.Point(120, 39);
            this.memoOpis.Name = "memoOpis";
            this.memoOpis.Size = new System.Drawing.Size(600, 62);
            // 
            // definicja
            // 
            this.definicja.Dock = System.Windows.Forms.DockStyle.Fill;
            this.definicja.Name = "definicja";
            // 
            // panelPrzyciski
            // 
            this.panelPrzyciski.Controls.Add(this.bZapisz);
            this.panelPrzyciski.Controls.Add(this.bAnuluj);
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Height = 40;
            this.panelPrzyciski.Name = "panelPrzyciski";
            // 
            // bZapisz
            // 
            this.bZapisz.Dock = System.Windows.Forms.DockStyle.Right;
            this.bZapisz.Name = "bZapisz";
            this.bZapisz.Text = "Zapisz (F10)";
            this.bZapisz.Width = 130;
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            // 
            // bAnuluj
            // 
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Dock = System.Windows.Forms.DockStyle.Right;
            this.bAnuluj.Name = "bAnuluj";
            this.bAnuluj.Text = "Anuluj (Esc)";
            this.bAnuluj.Width = 130;
            // 
            // AnalizaForm
            // 
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.definicja);
            this.Controls.Add(this.panelNaglowek);
            this.Controls.Add(this.panelPrzyciski);
            this.Icon = Properties.Resources.Al;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "AnalizaForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AnalizaForm_KeyDown);
            this.panelNaglowek.ResumeLayout(false);
            this.panelPrzyciski.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
