/*
 * Wait window fed by a worker thread that sets the message and the close flag without touching any
 * control. A WinForms timer on the window's own thread copies the message into the label and
 * closes the window once the flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.ANALIZY.GenCube
{
    /// <summary>
    /// Okno oczekiwania. Wątek roboczy ustawia komunikat i ShouldCloseNow, a zegar okna
    /// przenosi je na wątek okna.
    /// </summary>
    public class WaitDialog : Form
    {
        private Label lblKomunikat;
        private Timer timer;
        /// <summary>
        /// Both fields are volatile because the worker writes them while the timer tick reads them
        /// on the UI thread.
        /// </summary>
        private volatile string komunikat = "";
        private volatile bool zamknij = false;

        public WaitDialog()
        {
            this.lblKomunikat = new Label();
            this.timer = new Timer();
            this.SuspendLayout();
            this.lblKomunikat.Dock = DockStyle.Fill;
            this.lblKomunikat.TextAlign = ContentAlignment.MiddleCenter;
            // A new message or a close request shows up within about 100 ms.
            this.timer.Interval = 100;
            this.timer.Tick += new EventHandler(this.timer_Tick);
            this.ClientSize = new Size(320, 80);
            this.Controls.Add(this.lblKomunikat);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // The window has no close box, so ShouldCloseNow is the only way it closes.
            this.ControlBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "RALSAVEL Analizy";
            this.TopMost = true;
            this.ResumeLayout(false);
            // A WinForms timer raises Tick only through the message loop, so ticks begin once the
            // window is shown.
            this.timer.Start();
        }

        public string SetMsgLabel
        {
            set { komunikat = value; }
        }

        public bool ShouldCloseNow
        {
            get { return zamknij; }
            set { zamknij = value; }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            lblKomunikat.Text = komunikat;
            if (zamknij)
            {
                // The timer is stopped first so that no later tick runs against the closing form.
                timer.Stop();
                Close();
            }
        }
    }
}
