/*
 * Edits the users held by RepositoryUser in a grid bound to a BindingList of BI_UZYTKOWNIK, so
 * cell edits change those objects directly. Dodaj appends a row with id 0 that exists only in the
 * list. Zapisz checks every row, then inserts id-0 rows and updates the rest. Usuń deletes the
 * focused user, and both actions reload the list from the repository. Uprawnienia opens the
 * permission dialog only for users that are already stored.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using PELSANIA.RALSAVEL.ANALIZY.Common.DbHelpers.Repository;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Użytkownicy programu (dla administratora): lista BI_UZYTKOWNIK do edycji w siatce, dodanie,
    /// zapis, usunięcie oraz uprawnienia wybranego użytkownika (AZUserUpraw).
    /// </summary>
    public class UsersForm : XtraForm
    {
        private RepositoryUser repositoryUser = new RepositoryUser();
        /// <summary>
        /// The list is replaced on every reload, so the grid's data source is reassigned at the
        /// same time.
        /// </summary>
        private BindingList<BI_UZYTKOWNIK> uzytkownicy;
        private GridControl gridControl;
        private GridView gridView;
        private PanelControl panelPrzyciski;
        private SimpleButton bDodaj;
        private SimpleButton bZapisz;
        private SimpleButton bUsun;
        private SimpleButton bUprawnienia;
        private SimpleButton bZamknij;

        public UsersForm()
        {
            InitializeComponent();
            WczytajUzytkownikow();
        }

        private void WczytajUzytkownikow()
        {
            // Reloading drops rows that were added but not saved, along with any unsaved edits.
            uzytkownicy = repositoryUser.GetUsers();
            gridControl.DataSource = uzytkownicy;
        }

        private BI_UZYTKOWNIK Wybrany
        {
            // Null when the grid has no focused user row.
            get { return gridView.GetFocusedRow() as BI_UZYTKOWNIK; }
        }

        private void bDodaj_Click(object sender, EventArgs e)
        {
            // The new row stays local until Zapisz inserts it, because its id is 0.
            uzytkownicy.Add(new BI_UZYTKOWNIK { CZY_AKTYWNY = "T" });
            // Focus moves to the appended last row so the user can type into it at once.
            gridView.FocusedRowHandle = gridView.GetRowHandle(uzytkownicy.Count - 1);
        }

        /// <summary>
        /// Nowe wiersze (id 0) są dodawane, pozostałe zapisywane; identyfikator jest wymagany i
        /// jednoznaczny.
        /// </summary>
        private void bZapisz_Click(object sender, EventArgs e)
        {
            // Commits the value of a cell that is still being edited; without this, the last typed
            // value would miss the checks and the save.
            gridView.PostEditor();
            foreach (BI_UZYTKOWNIK user in uzytkownicy)
            {
                // All checks run before any write, so a single blank or duplicate identifier stops
                // the save with nothing written.
                if (string.IsNullOrWhiteSpace(user.IDENTYFIKATOR))
                {
                    MSG.Informacja("Proszę podać identyfikator użytkownika.");
                    return;
                }
                foreach (BI_UZYTKOWNIK inny in uzytkownicy)
                {
                    // Identifiers are compared trimmed and ignoring case, so "jan " and "JAN"
                    // count as the same; the row itself is excluded by reference.
                    if (inny != user && string.Equals((inny.IDENTYFIKATOR ?? "").Trim(), user.IDENTYFIKATOR.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        MSG.Informacja($"Identyfikator {user.IDENTYFIKATOR} jest już używany.");
                        return;
                    }
                }
            }
            // Rows are written one by one, so an SqlException stops the loop with the earlier rows
            // already written.
            try
            {
                foreach (BI_UZYTKOWNIK user in uzytkownicy)
                {
                    if (user.ID_UZYTKOWNIKA == 0)
                        repositoryUser.Insert(user);
                    else
                        repositoryUser.Update(user);
                }
            }
            catch (SqlException ex)
            {
                MSG.Blad(ex.Message);
            }
            // The list is reloaded whether or not the writes succeeded.
            WczytajUzytkownikow();
        }

        private void bUsun_Click(object sender, EventArgs e)
        {
            BI_UZYTKOWNIK user = Wybrany;
            if (user == null)
                return;
            if (user.IsAdmin)
            {
                MSG.Informacja("Nie można usunąć administratora programu.");
                return;
            }
            if (MSG.Pytanie($"Czy chcesz usunąć użytkownika {user.IDENTYFIKATOR}?") != DialogResult.Yes)
                return;
            try
            {
                // A row with id 0 was never stored, so only the reload removes it.
                if (user.ID_UZYTKOWNIKA != 0)
                    repositoryUser.Delete(user);
            }
            catch (SqlException ex)
            {
                MSG.Blad(ex.Message);
            }
            WczytajUzytkownikow();
        }

        private void bUprawnienia_Click(object sender, EventArgs e)
        {
            BI_UZYTKOWNIK user = Wybrany;
            if (user == null)
                return;
            if (user.ID_UZYTKOWNIKA == 0)
            {
                MSG.Informacja("Proszę najpierw zapisać użytkownika.");
                return;
            }
            // Runs modally over this window, and the dialog is disposed afterwards.
            using (AZUserUpraw upraw = new AZUserUpraw(user) { ShowInTaskbar = false })
                upraw.ShowDialog(this);
        }

        private static GridColumn Kolumna(string pole, string opis, int indeks)
        {
            // Builds a visible column bound to the given field, named "col" plus the field name,
            // at the given position.
            return new GridColumn { FieldName = pole, Caption = opis, Name = "col" + pole, Visible = true, VisibleIndex = indeks };
        }

        private void InitializeComponent()
        {
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panelPrzyciski = new DevExpress.XtraEditors.PanelControl();
            this.bDodaj = new DevExpress.XtraEditors.SimpleButton();
            this.bZapisz = new DevExpress.XtraEditors.SimpleButton();
            this.bUsun = new DevExpress.XtraEditors.SimpleButton();
            this.bUprawnienia = new DevExpress.XtraEditors.SimpleButton();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            Kolumna("IDENTYFIKATOR", "Identyfikator", 0),
            Kolumna("IMIE", "Imię", 1),
            Kolumna("NAZWISKO", "Nazwisko", 2),
            Kolumna("STANOWISKO", "Stanowisko", 3),
            Kolumna("CZY_AKTYWNY", "Aktywny", 4)});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // panelPrzyciski
            // 
            this.panelPrzyciski.Controls.Add(this.bZamknij);
            this.panelPrzyciski.Controls.Add(this.bUprawnienia);
            this.panelPrzyciski.Controls.Add(this.bUsun);
            this.panelPrzyciski.Controls.Add(this.bZapisz);
            this.panelPrzyciski.Controls.Add(this.bDodaj);
            this.panelPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelPrzyciski.Height = 40;
            this.panelPrzyciski.Name = "panelPrzyciski";
            this.bDodaj.Dock = System.Windows.Forms.DockStyle.Left;
            this.bDodaj.Text = "Dodaj";
            this.bDodaj.Width = 110;
            this.bDodaj.Click += new System.EventHandler(this.bDodaj_Click);
            this.bZapisz.Dock = System.Windows.Forms.DockStyle.Left;
            this.bZapisz.Text = "Zapisz";
            this.bZapisz.Width = 110;
            this.bZapisz.Click += new System.EventHandler(this.bZapisz_Click);
            this.bUsun.Dock = System.Windows.Forms.DockStyle.Left;
            this.bUsun.Text = "Usuń";
            this.bUsun.Width = 110;
            this.bUsun.Click += new System.EventHandler(this.bUsun_Click);
            this.bUprawnienia.Dock = System.Windows.Forms.DockStyle.Left;
            this.bUprawnienia.Text = "Uprawnienia";
            this.bUprawnienia.Width = 110;
            this.bUprawnienia.Click += new System.EventHandler(this.bUprawnienia_Click);
            this.bZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bZamknij.Dock = System.Windows.Forms.DockStyle.Right;
            this.bZamknij.Text = "Zamknij";
            this.bZamknij.Width = 110;
            // 
            // UsersForm
            // 
            this.CancelButton = this.bZamknij;
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.panelPrzyciski);
            this.Icon = Properties.Resources.Al;
            this.MinimizeBox = false;
            this.Name = "UsersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Użytkownicy";
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
