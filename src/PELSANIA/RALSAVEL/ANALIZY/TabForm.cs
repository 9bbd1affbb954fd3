using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELSANIA.RALSAVEL.Interfaces;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Okno potomne MDI (zakładka okna głównego) z jedną kontrolką: listą analiz albo podglądem
    /// analizy. Rodzaj zakładki to rodzaj tej kontrolki.
    /// </summary>
    public class TabForm : XtraForm
    {
        public System.Windows.Forms.Control TabControl { get; private set; }

        public IFormType TabFormType
        {
            get { return TabControl as IFormType; }
        }

        public TabForm(System.Windows.Forms.Control control) : this(control, "Analizy")
        {
        }

        public TabForm(System.Windows.Forms.Control control, string caption)
        {
            TabControl = control;
            SuspendLayout();
            Text = caption;
            KeyPreview = true;
            ShowInTaskbar = false;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            ResumeLayout(false);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Kontrolka może obsłużyć klawisz przed oknem.
            ICanHandleOnKeyDown handler = TabControl as ICanHandleOnKeyDown;
            if (handler != null && handler.HandleOnKeyDown(e))
            {
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }
    }
}
