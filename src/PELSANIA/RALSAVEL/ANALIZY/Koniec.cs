/*
 * Asks whether to quit: Tak and Enter return DialogResult.OK, and Nie and Esc return Cancel, for
 * the caller to test.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Potwierdzenie zakończenia pracy z programem: OK kończy, Cancel wraca do programu.
    /// </summary>
    public class Koniec : XtraForm
    {
        private LabelControl labelPytanie;
        private SimpleButton bTak;
        private SimpleButton bNie;

        public Koniec()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelPytanie = new DevExpress.XtraEditors.LabelControl();
            this.bTak = new DevExpress.XtraEditors.SimpleButton();
            this.bNie = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelPytanie
            // 
            this.labelPytanie.Location = new System.Drawing.Point(20, 20);
            this.labelPytanie.Name = "labelPytanie";
            this.labelPytanie.Text = "Czy chcesz zakończyć pracę z programem?";
            // 
            // bTak
            // 
            this.bTak.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bTak.Location = new System.Drawing.Point(60, 60);
            this.bTak.Name = "bTak";
            this.bTak.Size = new System.Drawing.Size(100, 28);
            this.bTak.Text = "Tak";
            // 
            // bNie
            // 
            this.bNie.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bNie.Location = new System.Drawing.Point(180, 60);
            this.bNie.Name = "bNie";
            this.bNie.Size = new System.Drawing.Size(100, 28);
            this.bNie.Text = "Nie";
            // 
            // Koniec
            // 
            this.AcceptButton = this.bTak;
            this.CancelButton = this.bNie;
            this.ClientSize = new System.Drawing.Size(340, 105);
            this.Controls.Add(this.labelPytanie);
            this.Controls.Add(this.bTak);
            this.Controls.Add(this.bNie);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = Properties.Resources.Al;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Koniec";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RALSAVEL Analizy: Koniec pracy";
            this.ResumeLayout(false);
        }
    }
}
