/*
 * Builds a dialog with one label and one text box per caption, filled with the given start values.
 * Boxes from index pierwszeHaslo onward hide their text. OK and Anuluj close the dialog through
 * DialogResult, and Wartosci reads the texts back in caption order.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.Administrator
{
    /// <summary>
    /// Okno z polami tekstowymi (logowanie, zmiana hasła); pola od indeksu pierwszeHaslo ukrywają wpisany tekst.
    /// </summary>
    internal class DialogDanych : Form
    {
        private readonly TextBox[] pola;

        public DialogDanych(string tytul, string przycisk, string[] etykiety, string[] wartosci, int pierwszeHaslo)
        {
            Text = tytul;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            // The height grows by 30 px per field, so two fields give 2 * 30 + 55 = 115.
            ClientSize = new Size(360, etykiety.Length * 30 + 55);
            pola = new TextBox[etykiety.Length];
            for (int i = 0; i < etykiety.Length; i++)
            {
                Controls.Add(new Label { Text = etykiety[i], Location = new Point(12, 15 + i * 30), AutoSize = true });
                // wartosci needs at least as many entries as etykiety, and a null value shows as
                // empty. A pierwszeHaslo of 0 masks every box, and one equal to the count masks
                // none.
                pola[i] = new TextBox { Text = wartosci[i] ?? "", Location = new Point(130, 12 + i * 30), Width = 215, UseSystemPasswordChar = i >= pierwszeHaslo };
                Controls.Add(pola[i]);
            }
            // Buttons sit 38 px above the bottom edge, at y = 77 when the height is 115.
            Button ok = new Button { Text = przycisk, DialogResult = DialogResult.OK, Location = new Point(170, ClientSize.Height - 38) };
            Button anuluj = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Location = new Point(260, ClientSize.Height - 38) };
            Controls.Add(ok);
            Controls.Add(anuluj);
            AcceptButton = ok;
            CancelButton = anuluj;
        }

        public string[] Wartosci
        {
            get
            {
                // Builds a new array on each read from the current box texts; it is meant to be
                // read after ShowDialog returns OK.
                string[] wynik = new string[pola.Length];
                for (int i = 0; i < pola.Length; i++)
                    wynik[i] = pola[i].Text;
                return wynik;
            }
        }
    }
}
