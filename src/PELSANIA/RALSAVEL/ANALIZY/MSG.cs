/*
 * Shows modal message boxes under fixed captions. Errors get a warning box with OK, questions get
 * a yes/no box that returns the user's choice, and notices get an information box with OK.
 */
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    class MSG
    {
        public static void Blad(string tekst)
        {
            MessageBox.Show(tekst, "RALSAVEL Analizy: Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        public static System.Windows.Forms.DialogResult Pytanie(string pytanie)
        {
            return MessageBox.Show(pytanie, "RALSAVEL Analizy: Pytanie", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
        public static void Informacja(string tekst)
        {
            MessageBox.Show(tekst, "RALSAVEL Analizy: Informacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
