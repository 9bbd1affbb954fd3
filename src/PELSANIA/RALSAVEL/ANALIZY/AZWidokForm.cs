using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers.Repository;
using PELSANIA.RALSAVEL.ANALIZY.DBModel.DbModel.Enumerators;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Widok analityczny: analiza (CZY_WIDOK = 1) nad widokiem bazy danych. Zapisuje analizę,
    /// jej widok (ANAL_WIDOK_ANALITYCZNY) i kolumny z dostępem i podsumowaniem
    /// (ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO).
    /// </summary>
    public class AZWidokForm : XtraForm
    {
        private OperationType rodzaj;
        private BI_UZYTK_ANALIZA analiza;
        private BindingList<AnalKolumnaWidokuAnalitycznego> kolumny = new BindingList<AnalKolumnaWidokuAnalitycznego>();
        private PanelControl panelNaglowek;
        private PanelControl panelPrzyciski;
        private LookUpEdit lookUpGrupa;
        private TextEdit textNazwa;
        private MemoEdit memoOpis;
        private ComboBoxEdit comboWidok;
        private RadioGroup radioTypGrupy;
        private CheckEdit checkFiltr;
        private TextEdit textWarunek;
        private GridControl gridKolumny;
        private GridView gridViewKolumny;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryTypPodsumowania;
        private SimpleButton bZapisz;
        private SimpleButton bAnuluj;

        public AZWidokForm()
        {
            InitializeComponent();
            rodzaj = OperationType.Insert;
            Text = "Nowy widok analityczny";
            InitGrupy(null);
            InitWidoki();
        }

        public AZWidokForm(OperationType _rodzaj, BI_UZYTK_ANALIZA _analiza, string nazwaGrupy)
        {
            InitializeComponent();
            rodzaj = _rodzaj;
            analiza = _analiza;
            Text = rodzaj == OperationType.Duplicate ? "Powielony widok analityczny" : "Popraw widok analityczny";
            InitGrupy(nazwaGrupy);
            InitWidoki();
            textNazwa.Text = analiza.NazwaAnalizy;
            memoOpis.Text = analiza.OpisAnalizy;
            radioTypGrupy.EditValue = (int)(analiza.TypGrupy == AnalizaTypGrupy.Grid ? AnalizaTypGrupy.Grid : AnalizaTypGrupy.Pivot);
            checkFiltr.Checked = analiza.CzyFiltr == 1;
            textWarunek.Text = analiza.Warunek;
            comboWidok.EditValue = analiza.NazwaWidoku;
            WczytajKolumnyAnalizy();
        }

        private void InitGrupy(string nazwaGrupy)
        {
            DataTable grupy = Zapytania.Pobierz("select ID_DEF_GRUPA_ANALIZ, NAZWA from ANAL_DEF_GRUPA_ANALIZ where CZY_WIDOK = 1 and ID_DEF_GRUPA_ANALIZ <> 0 order by NAZWA");
            lookUpGrupa.Properties.DataSource = grupy;
            lookUpGrupa.Properties.DisplayMember = "NAZWA";
            lookUpGrupa.Properties.ValueMember = "ID_DEF_GRUPA_ANALIZ";
            foreach (DataRow row in grupy.Rows)
            {
                if (nazwaGrupy == null || row["NAZWA"].ToString() == nazwaGrupy)
                {
                    lookUpGrupa.EditValue = Convert.ToInt32(row["ID_DEF_GRUPA_ANALIZ"]);
                    break;
                }
            }
            if (analiza != null)
                lookUpGrupa.EditValue = analiza.ID_DEF_GRUPA_ANALIZ;
        }

        private void InitWidoki()
        {
            foreach (DataRow row in Zapytania.Pobierz("select name from sysobjects where xtype = 'V' order by name").Rows)
                comboWidok.Properties.Items.Add(row[0].ToString());
        }

        private void WczytajKolumnyAnalizy()
        {
            kolumny.Clear();
            DataTable dt = Zapytania.Pobierz(@"select NAZWA_KOLUMNY, DOSTEP, KLUCZ, ISNULL(TYP_PODSUMOWANIA,'None') as TYP_PODSUMOWANIA
                                     from ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO where ID_WIDOKU = @IdWidoku order by ID", "IdWidoku", analiza.IdWidoku);
            foreach (DataRow row in dt.Rows)
            {
                kolumny.Add(new AnalKolumnaWidokuAnalitycznego
                {
                    NazwaPola = row["NAZWA_KOLUMNY"].ToString(),
                    Dostep = Convert.ToBoolean(row["DOSTEP"]),
                    Klucz = Convert.ToBoolean(row["KLUCZ"]),
                    TypPodsumowania = row["TYP_PODSUMOWANIA"].ToString()
                });
            }
        }

        /// <summary>
        /// Po zmianie widoku lista kolumn jest budowana od nowa z kolumn widoku; każda kolumna jest
        /// dostępna, bez podsumowania.
        /// </summary>
        private void comboWidok_EditValueChanged(object sender, EventArgs e)
        {
            if (analiza != null && Convert.ToString(comboWidok.EditValue) == analiza.NazwaWidoku && kolumny.Count > 0)
                return;
            kolumny.Clear();
            DataTable dt = Zapytania.Pobierz("select COLUMN_NAME from INFORMATION_SCHEMA.COLUMNS where TABLE_NAME = @Widok order by ORDINAL_POSITION",
                                   "Widok", Convert.ToString(comboWidok.EditValue));
            foreach (DataRow row in dt.Rows)
                kolumny.Add(new AnalKolumnaWidokuAnalitycznego { NazwaPola = row[0].ToString(), Dostep = true, TypPodsumowania = "None" });
        }

        private void bZapisz_Click(object sender, EventArgs e)
        {
            if (lookUpGrupa.EditValue == null)
            {
                MSG.Informacja("Proszę wybrać grupę analiz.");
                return;
            }
            if (string.IsNullOrWhiteSpace(textNazwa.Text))
            {
                MSG.Informacja("Proszę podać nazwę analizy.");
                return;
            }
            if (string.IsNullOrEmpty(Convert.ToString(comboWidok.EditValue)))
            {
                MSG.Informacja("Proszę wybrać widok.");
                return;
            }
            try
            {
                RepositoryAnalysis repositoryAnalysis = new RepositoryAnalysis();
                bool nowa = rodzaj == OperationType.Insert;
                if (nowa)
                    analiza = new BI_UZYTK_ANALIZA { CzyWidok = 1, CubSciezka = "" };
                analiza.ID_DEF_GRUPA_ANALIZ = Convert.ToInt32(lookUpGrupa.EditValue);
                analiza.NazwaAnalizy = textNazwa.Text.Trim();
                analiza.OpisAnalizy = memoOpis.Text;
                if (nowa)
                {
                    repositoryAnalysis.Insert(analiza);
                    Zapytania.Wykonaj(@"insert into ANAL_UPRAWNIENIA_ANALIZA(ID_DEF_GRUPA_ANALIZ,ID_UZYTK_ANALIZA,ID_UZYTKOWNIKA)
                              values (@IdDefGrupy,@IdUzytkAnaliza,@IdUzytkownika)",
                            "IdDefGrupy", analiza.ID_DEF_GRUPA_ANALIZ, "IdUzytkAnaliza", analiza.ID_UZYTK_ANALIZY,
                            "IdUzytkownika", ApplicationLaunching.Data.User.ID_UZYTKOWNIKA);
                    analiza.IdWidoku = Convert.ToInt32(Zapytania.Pobierz("select ISNULL(MAX(ID_WIDOKU),0) + 1 from ANAL_WIDOK_ANALITYCZNY").Rows[0][0]);
                    Zapytania.Wykonaj(@"insert into ANAL_WIDOK_ANALITYCZNY(ID_WIDOKU,ID_UZYTK_ANALIZA,NAZWA_WIDOKU,WARUNEK,TYP_GRUPY,CZY_FILTR,KOLUMNA_KLUCZ)
                              values (@IdWidoku,@IdUzytkAnaliza,@NazwaWidoku,@Warunek,@TypGrupy,@CzyFiltr,@KolumnaKlucz)", ParametryWidoku());
                }
                else
                {
                    repositoryAnalysis.Update(analiza);
                    Zapytania.Wykonaj(@"update ANAL_WIDOK_ANALITYCZNY set NAZWA_WIDOKU = @NazwaWidoku, WARUNEK = @Warunek, TYP_GRUPY = @TypGrupy,
                              CZY_FILTR = @CzyFiltr, KOLUMNA_KLUCZ = @KolumnaKlucz where ID_WIDOKU = @IdWidoku and ID_UZYTK_ANALIZA = @IdUzytkAnaliza", ParametryWidoku());
                }
                Zapytania.Wykonaj("delete from ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO where ID_WIDOKU = @IdWidoku", "IdWidoku", analiza.IdWidoku);
                foreach (AnalKolumnaWidokuAnalitycznego kolumna in kolumny)
                {
                    int id = Convert.ToInt32(Zapytania.Pobierz("select ISNULL(MAX(ID),0) + 1 from ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO").Rows[0][0]);
                    Zapytania.Wykonaj(@"insert into ANAL_KOLUMNY_WIDOKU_ANALITYCZNEGO(ID,ID_WIDOKU,NAZWA_KOLUMNY,DOSTEP,KLUCZ,TYP_PODSUMOWANIA)
                              values (@Id,@IdWidoku,@NazwaKolumny,@Dostep,@Klucz,@TypPodsumowania)",
                            "Id", id, "IdWidoku", analiza.IdWidoku, "NazwaKolumny", kolumna.NazwaPola, "Dostep", kolumna.Dostep,
                            "Klucz", kolumna.Klucz, "TypPodsumowania", kolumna.TypPodsumowania ?? "None");
                }
                Glo.IdNowejAnalizy = analiza.ID_UZYTK_ANALIZY;
                DialogResult = DialogResult.OK;
            }
            catch (SqlException ex)
            {
                MSG.Blad(ex.Message);
            }
        }

        private object[] ParametryWidoku()
        {
            analiza.NazwaWidoku = Convert.ToString(comboWidok.EditValue);
            analiza.Warunek = textWarunek.Text;
            analiza.TypGrupy = (AnalizaTypGrupy)Convert.ToInt32(radioTypGrupy.EditValue);
            analiza.CzyFiltr = checkFiltr.Checked ? 1 : 0;
            string kolumnaKlucz = "";
            foreach (AnalKolumnaWidokuAnalitycznego kolumna in kolumny)
            {
                if (kolumna.Klucz)
                {
                    kolumnaKlucz = kolumna.NazwaPola;
                    break;
                }
            }
            return new object[] { "IdWidoku", analiza.IdWidoku, "IdUzytkAnaliza", analiza.ID_UZYTK_ANALIZY,
                                  "NazwaWidoku", analiza.NazwaWidoku, "Warunek", analiza.Warunek ?? "",
                                  "TypGrupy", (int)analiza.TypGrupy, "CzyFiltr", analiza.CzyFiltr, "KolumnaKlucz", kolumnaKlucz };
        }


        private void AZWidokForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F10)
                bZapisz.PerformClick();
            if (e.KeyCode == Keys.Escape)
                bAnuluj.PerformClick();
        }

        private static LabelControl Etykieta(string tekst, int y)
        {
            return new LabelControl { Text = tekst, Location = new System.Drawing.Point(10, y + 3) };
        }

        private void InitializeComponent()
        {
            this.panelNaglowek = new DevExpress.XtraEditors.PanelControl();
            this.panelPrzyciski = new DevExpress.XtraEditors.PanelControl();
            this.lookUpGrupa = new DevExpress.XtraEditors.LookUpEdit();
            this.textNazwa = new DevExpress.XtraEditors.TextEdit();
            this.memoOpis = new DevExpress.XtraEditors.MemoEdit();
            this.comboWidok = new DevExpress.XtraEditors.ComboBoxEdit();
            this.radioTypGrupy = new DevExpress.XtraEditors.RadioGroup();
            this.checkFiltr = new DevExpress.XtraEditors.CheckEdit();
            this.textWarunek = new DevExpress.XtraEditors.TextEdit();
            this.gridKolumny = new DevExpress.XtraGrid.GridControl();
            this.gridViewKolumny = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryTypPodsumowania = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.bAnuluj = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridKolumny)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKolumny)).BeginInit();
            this.SuspendLayout();
            // 
            // panelNaglowek
            // 
            this.panelNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelNaglowek.Height = 250;
            this.panelNaglowek.Controls.Add(Etykieta("Grupa analiz:", 10));
            this.panelNaglowek.Controls.Add(Etykieta("Nazwa analizy:", 40));
            this.panelNaglowek.Controls.Add(Etykieta("Opis:", 70));
            this.panelNaglowek.Controls.Add(Etykieta("Widok:", 130));
            this.panelNaglowek.Controls.Add(Etykieta("Rodzaj:", 160));
            this.panelNaglowek.Controls.Add(Etykieta("Warunek:", 220));
            this.lookUpGrupa.Location = new System.Drawing.Point(120, 10);
            this.lookUpGrupa.Size = new System.Drawing.Size(400, 22);
            this.textNazwa.Location = new System.Drawing.Point(120, 40);
            this.textNazwa.Size = new System.Drawing.Size(400, 22);
            this.memoOpis.Location = new System.Drawing.Point(120, 70);
            this.memoOpis.Size = new System.Drawing.Size(400, 52);
            this.comboWidok.Location = new System.Drawing.Point(120, 130);
            this.comboWidok.Size = new System.Drawing.Size(400, 22);
            this.comboWidok.EditValueChanged += new System.EventHandler(this.comboWidok_EditValueChanged);
            this.radioTypGrupy.Location = new System.Drawing.Point(120, 160);
            this.radioTypGrupy.Size = new System.Drawing.Size(400, 26);
            this.radioTypGrupy.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem((int)AnalizaTypGrupy.Pivot, "Tabela przestawna"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem((int)AnalizaTypGrupy.Grid, "Tabela")});
            this.radioTypGrupy.EditValue = (int)AnalizaTypGrupy.Pivot;
            this.checkFiltr.Location = new System.Drawing.Point(120, 190);
            this.checkFiltr.Properties.Caption = "Filtr programu przy publikacji";
            this.checkFiltr.Size = new System.Drawing.Size(400, 22);
            this.textWarunek.Location = new System.Drawing.Point(120, 220);
            this.textWarunek.Size = new System.Drawing.Size(400, 22);
            this.panelNaglowek.Controls.Add(this.lookUpGrupa);
            this.panelNaglowek.Controls.Add(this.textNazwa);
            this.panelNaglowek.Controls.Add(this.memoOpis);
            this.panelNaglowek.Controls.Add(this.comboWidok);
            this.panelNaglowek.Controls.Add(this.radioTypGrupy);
            this.panelNaglowek.Controls.Add(this.checkFiltr);
            this.panelNaglowek.Controls.Add(this.textWarunek);
            // 
            // repositoryTypPodsumowania
            // 
            BindingList<ListComboTypPodsumowania> typy = new BindingList<ListComboTypPodsumowania>();
            typy.Add(new ListComboTypPodsumowania("None", "Brak"));
            typy.Add(new ListComboTypPodsumowania("Sum", "Suma"));
            typy.Add(new ListComboTypPodsumowania("Min", "Minimum"));
            typy.Add(new ListComboTypPodsumowania("Max", "Maksimum"));
            typy.Add(new ListComboTypPodsumowania("Average", "Średnia"));
            typy.Add(new ListComboTypPodsumowania("Count", "Ilość"));
            this.repositoryTypPodsumowania.DataSource = typy;
            this.repositoryTypPodsumowania.DisplayMember = "NAZWA";
            this.repositoryTypPodsumowania.ValueMember = "KOD";
            // 
            // gridKolumny
            // 
            this.gridKolumny.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKolumny.MainView = this.gridViewKolumny;
            this.gridKolumny.RepositoryItems.Add(this.repositoryTypPodsumowania);
            this.gridKolumny.DataSource = this.kolumny;
            this.gridViewKolumny.GridControl = this.gridKolumny;
            this.gridViewKolumny.OptionsView.ShowGroupPanel = false;
            this.gridViewKolumny.PopulateColumns();
            this.gridViewKolumny.Columns["NazwaPola"].Caption = "Kolumna";
            this.gridViewKolumny.Columns["NazwaPola"].OptionsColumn.AllowEdit = false;
            this.gridViewKolumny.Columns["Dostep"].Caption = "Dostęp";
            this.gridViewKolumny.Columns["Klucz"].Caption = "Klucz";
            this.gridViewKolumny.Columns["TypPodsumowania"].Caption = "Podsumowanie";
            this.gridViewKolumny.Columns["TypPodsumowania"].ColumnEdit = this.repositoryTypPodsumowania;
            // 
            // panelPrzyciski
            // 
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Height = 40;
            this.bZapisz.Dock = System.Windows.Forms.DockStyle.Right;
            this.bZapisz.Text = "Zapisz (F10)";
            this.bZapisz.Width = 130;
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Dock = System.Windows.Forms.DockStyle.Right;
            this.bAnuluj.Text = "Anuluj (Esc)";
            this.bAnuluj.Width = 130;
            this.panelPrzyciski.Controls.Add(this.bZapisz);
            this.panelPrzyciski.Controls.Add(this.bAnuluj);
            // 
            // AZWidokForm
            // 
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(560, 600);
            this.Controls.Add(this.gridKolumny);
            this.Controls.Add(this.panelNaglowek);
            this.Controls.Add(this.panelPrzyciski);
            this.Icon = Properties.Resources.Al;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "AZWidokForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AZWidokForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridKolumny)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKolumny)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
