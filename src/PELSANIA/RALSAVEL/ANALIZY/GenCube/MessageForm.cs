/*
 * Shows a message window with a title line, a read-only scrollable box for longer details and an
 * OK button. The constructor sets both texts and the whole layout, and nothing else in the class
 * changes them afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.ANALIZY.GenCube
{
    /// <summary>
    /// Okno komunikatu z tytułem i szczegółami (np. błędami zwróconymi przy tworzeniu analizy).
    /// </summary>
    public class MessageForm : Form
    {
        private Label lblTytul;
        private TextBox txtSzczegoly;
        private Button btnOk;

        public MessageForm(string tytul, string szczegoly)
        {
            this.lblTytul = new Label();
            this.txtSzczegoly = new TextBox();
            this.btnOk = new Button();
            this.SuspendLayout();
            this.lblTytul.Dock = DockStyle.Top;
            this.lblTytul.Height = 30;
            this.lblTytul.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTytul.Text = tytul;
            this.txtSzczegoly.Dock = DockStyle.Fill;
            this.txtSzczegoly.Multiline = true;
            this.txtSzczegoly.ReadOnly = true;
            this.txtSzczegoly.ScrollBars = ScrollBars.Both;
            this.txtSzczegoly.Text = szczegoly;
            this.btnOk.Dock = DockStyle.Bottom;
            this.btnOk.Text = "OK";
            this.btnOk.DialogResult = DialogResult.OK;
            this.ClientSize = new Size(480, 240);
            // Docked controls are laid out from the last added to the first, so the bottom button
            // and the top label claim their space before the Fill text box takes what remains.
            this.Controls.Add(this.txtSzczegoly);
            this.Controls.Add(this.lblTytul);
            this.Controls.Add(this.btnOk);
            this.AcceptButton = this.btnOk;
            // Esc and Enter both click the OK button, so the dialog returns DialogResult.OK either
            // way.
            this.CancelButton = this.btnOk;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RALSAVEL Analizy: Komunikat";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
