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
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    public class SplashScreenManager : IDisposable
    {
        static Form active;

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            ParentForm = parentForm; SplashFormType = splashFormType; UseFadeIn = useFadeIn; UseFadeOut = useFadeOut;
        }

        public Form ParentForm { get; private set; }
        public Type SplashFormType { get; set; }
        public bool UseFadeIn { get; set; }
        public bool UseFadeOut { get; set; }

        public static bool IsSplashFormVisible { get { return active != null && !active.IsDisposed && active.Visible; } }

        public static void ShowForm(Type type, bool useFadeIn, bool useFadeOut) { ShowForm(null, type, useFadeIn, useFadeOut); }

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut)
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

        public static void CloseForm() { CloseForm(false); }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            Form f = active;
            active = null;
            if (f == null) { if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash form is not shown"); return; }
            if (!f.IsDisposed) { f.Close(); f.Dispose(); }
        }

        public void ShowWaitForm() { ShowForm(ParentForm, SplashFormType ?? typeof(DevExpress.XtraWaitForm.WaitForm), UseFadeIn, UseFadeOut); }
        public void CloseWaitForm() { CloseForm(); }
        public void SetWaitFormCaption(string caption) { DevExpress.XtraWaitForm.WaitForm w = active as DevExpress.XtraWaitForm.WaitForm; if (w != null) w.SetCaption(caption); }
        public void SetWaitFormDescription(string description) { DevExpress.XtraWaitForm.WaitForm w = active as DevExpress.XtraWaitForm.WaitForm; if (w != null) w.SetDescription(description); }
        public void Dispose() { }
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
            caption.Dock = DockStyle.Top; caption.Font = new Font(Font, FontStyle.Bold); caption.Text = "Proszę czekać";
            description.Dock = DockStyle.Top; description.Text = "Ładowanie ...";
            Controls.Add(description);
            Controls.Add(caption);
        }

        public virtual void SetCaption(string caption) { this.caption.Text = caption; this.caption.Refresh(); }
        public virtual void SetDescription(string description) { this.description.Text = description; this.description.Refresh(); }
    }

    public class ProgressPanel : Panel
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public bool AnimationToCenter { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceCaption { get; } = new DevExpress.Utils.AppearanceObject();
        public DevExpress.Utils.AppearanceObject AppearanceDescription { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
