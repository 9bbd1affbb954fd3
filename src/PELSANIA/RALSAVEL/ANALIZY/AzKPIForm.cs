/*
 * Manages the KPI rows stored for one analysis. Picking an analysis in the lookup reloads the
 * read-only grid. Dodaj inserts a row built from the six text boxes, and Usun deletes the focused
 * row together with any measure selections that point at it. Each change is followed by a fresh
 * query rather than an edit of the grid's data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Wskaźniki KPI analiz OLAP (ANAL_UZYTK_KPI): nazwa, opis i wyrażenia wartości, celu, statusu
    /// i trendu. KPI analizy są wybierane jak miary (MiaraKPI); usunięty KPI znika też z wyboru miar.
    /// </summary>
    public class AzKPIForm : XtraForm
    {
        private GridControl gridKPI;
        private GridView gridViewKPI;
        private PanelControl panelEdycja;
        private LookUpEdit lookUpAnaliza;
        private TextEdit textNazwa;
        private TextEdit textOpis;
        private TextEdit textWartosc;
        private TextEdit textCel;
        private TextEdit textStatus;
        private TextEdit textTrend;
        private SimpleButton bDodaj;
        private SimpleButton bUsun;
        private SimpleButton bZamknij;

        /// <summary>
        /// The lookup lists only analyses with CZY_WIDOK = 0, shows NAZWA and returns
        /// ID_UZYTK_ANALIZA as its value.
        /// </summary>
        public AzKPIForm()
        {
            InitializeComponent();
            lookUpAnaliza.Properties.DataSource = Zapytania.Pobierz("select ID_UZYTK_ANALIZA, NAZWA from ANAL_UZYTK_ANALIZA where CZY_WIDOK = 0 order by NAZWA");
            lookUpAnaliza.Properties.DisplayMember = "NAZWA";
            lookUpAnaliza.Properties.ValueMember = "ID_UZYTK_ANALIZA";
        }

        /// <summary>
        /// Called on every change of the selected analysis and after every insert or delete. A null
        /// selection converts to 0 through Convert.ToInt32.
        /// </summary>
        private void WczytajKPI()
        {
            gridKPI.DataSource = Zapytania.Pobierz(@"select ID_UZYTK_KPI, NAZWA, OPIS, WARTOSC, CEL, STATUS, TREND from ANAL_UZYTK_KPI
                                           where ID_UZYTK_ANALIZA = @IdAnalizy order by NAZWA",
                                         "IdAnalizy", Convert.ToInt32(lookUpAnaliza.EditValue));
        }

        private void lookUpAnaliza_EditValueChanged(object sender, EventArgs e)
        {
            WczytajKPI();
        }

        private void bDodaj_Click(object sender, EventArgs e)
        {
            // Only the analysis, the name and the value expression are required. Empty
            // description, target, status and trend boxes are stored as empty strings.
            if (lookUpAnaliza.EditValue == null || string.IsNullOrWhiteSpace(textNazwa.Text) || string.IsNullOrWhiteSpace(textWartosc.Text))
            {
                MSG.Informacja("Proszę wybrać analizę oraz podać nazwę i wyrażenie wartości KPI.");
                return;
            }
            // A negative id stops the insert without a message here.
            int id = funkcje.GetIdUzytkKPI();
            if (id < 0)
                return;
            Zapytania.Wykonaj(@"insert into ANAL_UZYTK_KPI(ID_UZYTK_KPI,ID_UZYTK_ANALIZA,NAZWA,OPIS,WARTOSC,CEL,STATUS,TREND)
                      values (@Id,@IdAnalizy,@Nazwa,@Opis,@Wartosc,@Cel,@Status,@Trend)",
                    "Id", id, "IdAnalizy", Convert.ToInt32(lookUpAnaliza.EditValue), "Nazwa", textNazwa.Text.Trim(),
                    "Opis", textOpis.Text, "Wartosc", textWartosc.Text, "Cel", textCel.Text, "Status", textStatus.Text, "Trend", textTrend.Text);
            // Chained assignment clears all six boxes, ready for the next KPI.
            textNazwa.Text = textOpis.Text = textWartosc.Text = textCel.Text = textStatus.Text = textTrend.Text = "";
            WczytajKPI();
        }

        private void bUsun_Click(object sender, EventArgs e)
        {
            // Nothing happens when no grid row has focus.
            DataRowView wiersz = gridViewKPI.GetFocusedRow() as DataRowView;
            if (wiersz == null)
                return;
            if (MSG.Pytanie("Czy chcesz usunąć KPI " + wiersz["NAZWA"] + "?") == DialogResult.Yes)
            {
                int id = Convert.ToInt32(wiersz["ID_UZYTK_KPI"]);
                // KPIs are chosen as measures, with MIARA_KPI = 1 and the KPI id in ID_DEF_MIARA.
                // Those selections are deleted before the KPI row itself, so no saved analysis
                // keeps pointing at a removed KPI.
                Zapytania.Wykonaj("delete from ANAL_UZYTK_MIARA_ANALIZY where ID_DEF_MIARA = @Id and MIARA_KPI = 1", "Id", id);
                Zapytania.Wykonaj("delete from ANAL_UZYTK_KPI where ID_UZYTK_KPI = @Id", "Id", id);
                WczytajKPI();
            }
        }


        /// <summary>
        /// Adds a label and a 180-wide editor to the panel and returns the editor. For example,
        /// Pole(panel, "Wartość:", 10, 40) puts the label at (10, 43), which lowers it 3 px to line
        /// up with the text, and the editor at (90, 40).
        /// </summary>
        private static TextEdit Pole(PanelControl panel, string opis, int x, int y)
        {
            panel.Controls.Add(new LabelControl { Text = opis, Location = new System.Drawing.Point(x, y + 3) });
            TextEdit pole = new TextEdit { Location = new System.Drawing.Point(x + 80, y), Size = new System.Drawing.Size(180, 22) };
            panel.Controls.Add(pole);
            return pole;
        }

        /// <summary>
        /// The six editors are made by Pole inside panelEdycja rather than declared here. bZamknij
        /// is the CancelButton and returns OK, so Escape also closes with OK. panelEdycja, added
        /// last, docks at the bottom first, the lookup takes the top and the grid fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            this.gridKPI = new DevExpress.XtraGrid.GridControl();
            this.gridViewKPI = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelEdycja = new DevExpress.XtraEditors.PanelControl();
            this.lookUpAnaliza = new DevExpress.XtraEditors.LookUpEdit();
            this.bDodaj = new DevExpress.XtraEditors.SimpleButton();
            this.bUsun = new DevExpress.XtraEditors.SimpleButton();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridKPI)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKPI)).BeginInit();
            this.SuspendLayout();
            this.lookUpAnaliza.Dock = System.Windows.Forms.DockStyle.Top;
            this.lookUpAnaliza.EditValueChanged += new System.EventHandler(this.lookUpAnaliza_EditValueChanged);
            this.gridKPI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKPI.MainView = this.gridViewKPI;
            this.gridViewKPI.GridControl = this.gridKPI;
            this.gridViewKPI.OptionsBehavior.Editable = false;
            this.gridViewKPI.OptionsView.ShowGroupPanel = false;
            this.panelEdycja.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEdycja.Height = 140;
            this.textNazwa = Pole(this.panelEdycja, "Nazwa:", 10, 10);
            this.textOpis = Pole(this.panelEdycja, "Opis:", 290, 10);
            this.textWartosc = Pole(this.panelEdycja, "Wartość:", 10, 40);
            this.textCel = Pole(this.panelEdycja, "Cel:", 290, 40);
            this.textStatus = Pole(this.panelEdycja, "Status:", 10, 70);
            this.textTrend = Pole(this.panelEdycja, "Trend:", 290, 70);
            this.bDodaj.Location = new System.Drawing.Point(10, 102);
            this.bDodaj.Size = new System.Drawing.Size(100, 28);
            this.bDodaj.Text = "Dodaj";
            this.bDodaj.Click += new System.EventHandler(this.bDodaj_Click);
            this.bUsun.Location = new System.Drawing.Point(120, 102);
            this.bUsun.Size = new System.Drawing.Size(100, 28);
            this.bUsun.Text = "Usuń";
            this.bUsun.Click += new System.EventHandler(this.bUsun_Click);
            this.bZamknij.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bZamknij.Location = new System.Drawing.Point(450, 102);
            this.bZamknij.Size = new System.Drawing.Size(100, 28);
            this.bZamknij.Text = "Zamknij";
            this.panelEdycja.Controls.Add(this.bDodaj);
            this.panelEdycja.Controls.Add(this.bUsun);
            this.panelEdycja.Controls.Add(this.bZamknij);
            this.CancelButton = this.bZamknij;
            this.ClientSize = new System.Drawing.Size(570, 440);
            this.Controls.Add(this.gridKPI);
            this.Controls.Add(this.lookUpAnaliza);
            this.Controls.Add(this.panelEdycja);
            this.Icon = Properties.Resources.Al;
            this.MinimizeBox = false;
            this.Name = "AzKPIForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KPI analiz";
            ((System.ComponentModel.ISupportInitialize)(this.gridKPI)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewKPI)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
