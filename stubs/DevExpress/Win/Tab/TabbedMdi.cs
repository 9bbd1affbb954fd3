// Stand-in for DevExpress.XtraTab and DevExpress.XtraTabbedMdi (XtraTabbedMdiManager): shows the MDI children of a form as tabs
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public enum ClosePageButtonShowMode { Default, InActiveTabPageHeader, InAllTabPageHeaders, InTabControlHeader, InActiveTabPageAndTabControlHeader }
}

namespace DevExpress.XtraTabbedMdi
{
    using DevExpress.XtraTab;

    public class XtraMdiTabPage
    {
        internal XtraMdiTabPage(Form child) { MdiChild = child; }
        public Form MdiChild { get; private set; }
        public string Text { get { return MdiChild.Text; } }
    }

    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        Form mdiParent;
        MdiClient client;
        readonly TabControl tabs = new TabControl();
        readonly Label closeButton = new Label();
        readonly Panel strip = new Panel();
        readonly List<XtraMdiTabPage> pages = new List<XtraMdiTabPage>();
        bool syncing;

        public XtraTabbedMdiManager()
        {
            strip.Dock = DockStyle.Top;
            strip.Height = 26;
            tabs.Dock = DockStyle.Fill;
            closeButton.Text = "X";
            closeButton.Width = 26;
            closeButton.Dock = DockStyle.Right;
            closeButton.TextAlign = ContentAlignment.MiddleCenter;
            closeButton.BorderStyle = BorderStyle.FixedSingle;
            closeButton.Click += delegate { Form f = SelectedPage == null ? null : SelectedPage.MdiChild; if (f != null) f.Close(); };
            strip.Controls.Add(tabs);
            strip.Controls.Add(closeButton);
            tabs.SelectedIndexChanged += delegate { if (!syncing && tabs.SelectedIndex >= 0 && tabs.SelectedIndex < pages.Count) pages[tabs.SelectedIndex].MdiChild.Activate(); };
        }
        public XtraTabbedMdiManager(IContainer container) : this() { if (container != null) container.Add(this); }

        /// <summary>
        /// Used only to hide or show the single X label at the right of the tab strip, while
        /// DevExpress draws close buttons in the tab headers as the mode names.
        /// </summary>
        public ClosePageButtonShowMode ClosePageButtonShowMode { get; set; }
        /// <summary>
        /// Always null, as no child floats in this stub, while DevExpress returns the active
        /// floating child form.
        /// </summary>
        public Form ActiveFloatForm { get { return null; } }
        public List<XtraMdiTabPage> Pages { get { return pages; } }
        public XtraMdiTabPage SelectedPage
        {
            get { Form a = mdiParent == null ? null : mdiParent.ActiveMdiChild; return pages.Find(p => p.MdiChild == a); }
            set { if (value != null) value.MdiChild.Activate(); }
        }

        /// <summary>
        /// Never raised in this stub, since no child can float.
        /// </summary>
        public event EventHandler FloatMDIChildActivated;
        public event EventHandler FloatMDIChildDeactivated;

        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value) return;
                if (mdiParent != null) { mdiParent.MdiChildActivate -= OnChildActivate; strip.Parent = null; }
                mdiParent = value;
                client = null;
                if (value == null) return;
                value.IsMdiContainer = true;
                foreach (Control c in value.Controls) if (c is MdiClient) client = (MdiClient)c;
                if (client != null) client.ControlAdded += (s, e) => AddChild(e.Control as Form);
                value.Controls.Add(strip);
                if (client != null) value.Controls.SetChildIndex(strip, value.Controls.GetChildIndex(client));
                value.MdiChildActivate += OnChildActivate;
                foreach (Form f in value.MdiChildren) AddChild(f);
            }
        }

        void AddChild(Form f)
        {
            if (f == null || pages.Exists(p => p.MdiChild == f)) return;
            XtraMdiTabPage page = new XtraMdiTabPage(f);
            pages.Add(page);
            f.FormBorderStyle = FormBorderStyle.None;
            f.WindowState = FormWindowState.Maximized;
            f.TextChanged += delegate { Sync(); };
            f.FormClosed += delegate { pages.Remove(page); Sync(); };
            Sync();
        }

        void OnChildActivate(object sender, EventArgs e)
        {
            Form a = mdiParent.ActiveMdiChild;
            if (a != null) { AddChild(a); if (a.WindowState != FormWindowState.Maximized) a.WindowState = FormWindowState.Maximized; }
            Sync();
        }

        void Sync()
        {
            syncing = true;
            try
            {
                while (tabs.TabPages.Count > pages.Count) tabs.TabPages.RemoveAt(tabs.TabPages.Count - 1);
                for (int i = 0; i < pages.Count; i++)
                {
                    if (i >= tabs.TabPages.Count) tabs.TabPages.Add(new TabPage());
                    tabs.TabPages[i].Text = pages[i].Text;
                }
                XtraMdiTabPage sel = SelectedPage;
                if (sel != null) tabs.SelectedIndex = pages.IndexOf(sel);
                closeButton.Visible = ClosePageButtonShowMode != ClosePageButtonShowMode.InActiveTabPageHeader || pages.Count > 0;
                strip.Visible = pages.Count > 0;
            }
            finally { syncing = false; }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { MdiParent = null; strip.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
