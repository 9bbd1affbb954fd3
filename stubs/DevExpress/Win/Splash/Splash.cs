// Stand-in for DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm (SplashScreenManager, SplashScreen, WaitForm): splash and wait forms shown without a second thread
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : XtraForm
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }
    }

    public class SplashScreenManager
    {
        static Form active;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored here and in ShowForm, so forms appear and close at
        /// once, unlike DevExpress, which fades them when these are true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            ParentForm = parentForm; SplashFormType = splashFormType;
        }

        public Form ParentForm { get; private set; }
        public Type SplashFormType { get; private set; }

        public static void ShowForm(Type type, bool useFadeIn, bool useFadeOut)
        {
            CloseForm();
            Form f = (Form)Activator.CreateInstance(type);
            f.ShowInTaskbar = false;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.TopMost = true;
            active = f;
            f.Show();
            f.Refresh();
        }

        public static void CloseForm()
        {
            Form f = active;
            active = null;
            if (f != null && !f.IsDisposed) { f.Close(); f.Dispose(); }
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class WaitForm : DevExpress.XtraSplashScreen.SplashScreen
    {
        readonly Label caption = new Label(), description = new Label();

        public WaitForm()
        {
            Size = new Size(246, 73);
            caption.Dock = DockStyle.Top; caption.Font = new Font(Font, FontStyle.Bold);
            description.Dock = DockStyle.Top;
            Controls.Add(description);
            Controls.Add(caption);
        }

        public void SetCaption(string caption) { this.caption.Text = caption; }
        public void SetDescription(string description) { this.description.Text = description; }
    }
}
