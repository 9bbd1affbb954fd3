/*
 * DevExpress splash screen showing the product name, the running assembly's version and a fixed
 * status text.
 */
using System.Reflection;
using DevExpress.XtraEditors;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Ekran startowy pokazywany podczas budowania listy analiz.
    /// </summary>
    public class SplashScreen : DevExpress.XtraSplashScreen.SplashScreen
    {
        private LabelControl labelProdukt;
        private LabelControl labelWersja;
        private LabelControl labelStatus;

        public SplashScreen()
        {
            InitializeComponent();
            labelWersja.Text = "Wersja " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void InitializeComponent()
        {
            this.labelProdukt = new DevExpress.XtraEditors.LabelControl();
            this.labelWersja = new DevExpress.XtraEditors.LabelControl();
            this.labelStatus = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            // 
            // labelProdukt
            // 
            this.labelProdukt.Appearance.Font = new System.Drawing.Font("Tahoma", 16F, System.Drawing.FontStyle.Bold);
            this.labelProdukt.Location = new System.Drawing.Point(20, 30);
            this.labelProdukt.Name = "labelProdukt";
            this.labelProdukt.Text = "RALSAVEL Analizy";
            // 
            // labelWersja
            // 
            this.labelWersja.Location = new System.Drawing.Point(20, 70);
            this.labelWersja.Name = "labelWersja";
            // 
            // labelStatus
            // 
            this.labelStatus.Location = new System.Drawing.Point(20, 120);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Text = "Uruchamianie...";
            // 
            // SplashScreen
            // 
            this.ClientSize = new System.Drawing.Size(400, 160);
            this.Controls.Add(this.labelProdukt);
            this.Controls.Add(this.labelWersja);
            this.Controls.Add(this.labelStatus);
            this.Name = "SplashScreen";
            this.ResumeLayout(false);
        }
    }
}
