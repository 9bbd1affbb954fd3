using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using ApplicationLaunching = PELSANIA.RALSAVEL.ANALIZY.Common.ApplicationLaunching;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Wybór użytkowników mających dostęp do analizy, dla których zapisać bieżący układ analizy.
    /// </summary>
    public class AZSaveUserConf : XtraForm
    {
        private int idAnalizy;
        private BindingList<ListUserDostep> userDostep = new BindingList<ListUserDostep>();
        private LabelControl labelZapisane;
        private GridControl gridControl;
        private GridView gridView;
        private PanelControl panelPrzyciski;
        private SimpleButton bZapisz;
        private SimpleButton bAnuluj;

        /// <summary>
        /// labelZapisane exists only after InitializeComponent, so the label text is set last.
        /// </summary>
        public AZSaveUserConf(int _idAnalizy)
        {
            idAnalizy = _idAnalizy;
            InitializeComponent();
            WczytajUzytkownikow();
            string zapisane = funkcje.SprawdzCzySaZapisaneKonfiguracjeAnalizy(idAnalizy);
            labelZapisane.Text = string.IsNullOrEmpty(zapisane)
                ? "Żaden użytkownik nie ma zapisanego układu tej analizy."
                : "Zapisany układ analizy mają: " + zapisane;
        }

        /// <summary>
        /// Wybrani użytkownicy (Dostep = true) otrzymają układ analizy.
        /// </summary>
        public IList<ListUserDostep> RetUserDostep
        {
            // The whole list is returned, unticked users included, so the caller has to filter on
            // Dostep.
            get { return userDostep; }
        }

        /// <summary>
        /// Only users with a row in ANAL_UPRAWNIENIA_ANALIZA for this analysis are listed, ordered
        /// by IDENTYFIKATOR. Rows go into the list already bound to the grid, so they appear as
        /// they are added.
        /// </summary>
        private void WczytajUzytkownikow()
        {
            using (SqlConnection conn = new SqlConnection(ApplicationLaunching.Data.MainDB.ConnectionString))
            {
                SqlCommand cmd = new SqlCommand(@"select ID_UZYTKOWNIKA, IDENTYFIKATOR from BI_UZYTKOWNIK
                                                  where ID_UZYTKOWNIKA in (select ID_UZYTKOWNIKA from ANAL_UPRAWNIENIA_ANALIZA where ID_UZYTK_ANALIZA = @IdAnalizy)
                                                  order by IDENTYFIKATOR", conn);
                cmd.Parameters.Add("IdAnalizy", System.Data.SqlDbType.Int).Value = idAnalizy;
                conn.Open();
                using (SqlDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                        userDostep.Add(new ListUserDostep { IdUzytkownika = Convert.ToInt32(rdr[0]), Identyfikator = rdr[1].ToString() });
                }
            }
        }

        /// <summary>
        /// The dialog closes with OK only when at least one user is ticked. Otherwise it shows a
        /// message and stays open.
        /// </summary>
        private void bZapisz_Click(object sender, EventArgs e)
        {
            // PostEditor commits a tick still held in the cell editor. Without it, the box clicked
            // last may not be in userDostep yet, so the check below would not see it.
            gridView.PostEditor();
            foreach (ListUserDostep lud in userDostep)
            {
                if (lud.Dostep)
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }
            MSG.Informacja("Proszę wybrać przynajmniej jednego użytkownika.");
        }

        private void InitializeComponent()
        {
            this.labelZapisane = new DevExpress.XtraEditors.LabelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelPrzyciski = new DevExpress.XtraEditors.PanelControl();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.bAnuluj = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // labelZapisane
            // 
            this.labelZapisane.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelZapisane.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelZapisane.Height = 40;
            this.labelZapisane.Name = "labelZapisane";
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.userDostep;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            new GridColumn { FieldName = "Dostep", Caption = "Zapisz", Name = "colDostep", Visible = true, VisibleIndex = 0 },
            new GridColumn { FieldName = "Identyfikator", Caption = "Użytkownik", Name = "colIdentyfikator", Visible = true, VisibleIndex = 1 }});
            this.gridView.Columns["Identyfikator"].OptionsColumn.AllowEdit = false;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // panelPrzyciski
            // 
            this.panelPrzyciski.Controls.Add(this.bZapisz);
            this.panelPrzyciski.Controls.Add(this.bAnuluj);
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Height = 40;
            this.bZapisz.Dock = System.Windows.Forms.DockStyle.Right;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Width = 110;
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Dock = System.Windows.Forms.DockStyle.Right;
            this.bAnuluj.Text = "Anuluj";
            this.bAnuluj.Width = 110;
            // 
            // AZSaveUserConf
            // 
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(420, 420);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.labelZapisane);
            this.Controls.Add(this.panelPrzyciski);
            this.Icon = Properties.Resources.Al;
            this.MinimizeBox = false;
            this.Name = "AZSaveUserConf";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Zapisz układ analizy dla użytkowników";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
