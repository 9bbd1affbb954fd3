// Stand-in for DevExpress XtraBars Docking (DockManager, DockPanel, ControlContainer): panels docked in their form, tabbed containers, layout saved to and restored from XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace DevExpress.XtraBars.Docking
{
    public enum DockingStyle { Float, Top, Bottom, Left, Right, Fill }

    public class PopupMenuShowingEventArgs : CancelEventArgs
    {
        public PopupMenuShowingEventArgs(DockPanel panel) { Panel = panel; }
        public DockPanel Panel { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    /// <summary>
    /// Both options are only stored: stub panels have no close button and do not float on a caption
    /// double-click. DevExpress panels show a close button and float on a double-click by default.
    /// </summary>
    public class DockingOptions
    {
        public bool FloatOnDblClick { get; set; } = true;
        public bool ShowCloseButton { get; set; } = true;
    }

    public class DockPanelOptions
    {
        public bool ShowAutoHideButton { get; set; } = true;
    }

    public class DockPanelImageOptions
    {
        public Image Image { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class DockPanelCollection : List<DockPanel>
    {
        private readonly DockManager manager;
        internal DockPanelCollection(DockManager manager) { this.manager = manager; }

        public new void AddRange(IEnumerable<DockPanel> panels)
        {
            foreach (DockPanel p in panels) Add(p);
        }

        public new void Add(DockPanel panel)
        {
            base.Add(panel);
            panel.Manager = manager;
            manager.Attach(panel);
        }
    }

    public class DockManager : Component, ISupportInitialize
    {
        private ContainerControl form;

        public DockManager() { RootPanels = new DockPanelCollection(this); }
        public DockManager(IContainer container) : this() { container?.Add(this); }

        public BarAndDockingController Controller { get; set; }
        public DockingOptions DockingOptions { get; } = new DockingOptions();
        public object Images { get; set; }
        public DockPanelCollection RootPanels { get; }
        public List<string> TopZIndexControls { get; } = new List<string>();

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public ContainerControl Form
        {
            get => form;
            set { form = value; foreach (DockPanel p in RootPanels) Attach(p); }
        }

        internal void Attach(DockPanel panel)
        {
            if (form != null && panel.Parent == null) form.Controls.Add(panel);
        }

        public void BeginInit() { }
        public void EndInit() { foreach (DockPanel p in RootPanels) Attach(p); }

        internal bool RaisePopupMenuShowing(DockPanel panel)
        {
            var e = new PopupMenuShowingEventArgs(panel);
            PopupMenuShowing?.Invoke(this, e);
            return !e.Cancel;
        }

        private IEnumerable<DockPanel> Panels
        {
            get { return RootPanels.SelectMany(p => new[] { p }.Concat(p.ChildPanels)); }
        }

        /// <summary>
        /// Writes only each panel's ID, dock, size and active child in the stub's own XML, and
        /// RestoreLayoutFromStream reads back only that. Floating positions and auto-hide state are
        /// not kept, unlike the full layout DevExpress saves.
        /// </summary>
        public void SaveLayoutToStream(Stream stream)
        {
            using (XmlWriter w = XmlWriter.Create(stream, new XmlWriterSettings { CloseOutput = false }))
            {
                w.WriteStartElement("DockLayout");
                foreach (DockPanel p in Panels)
                {
                    w.WriteStartElement("Panel");
                    w.WriteAttributeString("ID", p.ID.ToString());
                    w.WriteAttributeString("Dock", p.Dock.ToString());
                    w.WriteAttributeString("Width", p.Width.ToString());
                    w.WriteAttributeString("Height", p.Height.ToString());
                    if (p.ActiveChild != null) w.WriteAttributeString("Active", p.ActiveChild.ID.ToString());
                    w.WriteEndElement();
                }
                w.WriteEndElement();
            }
        }

        public void RestoreLayoutFromStream(Stream stream)
        {
            var doc = new XmlDocument();
            doc.Load(stream);
            var panels = Panels.ToList();
            foreach (XmlElement el in doc.GetElementsByTagName("Panel"))
            {
                DockPanel p = panels.FirstOrDefault(x => x.ID.ToString() == el.GetAttribute("ID"));
                if (p == null) continue;
                if (Enum.TryParse(el.GetAttribute("Dock"), out DockingStyle dock)) p.Dock = dock;
                if (int.TryParse(el.GetAttribute("Width"), out int w) && (dock == DockingStyle.Left || dock == DockingStyle.Right)) p.Width = w;
                if (int.TryParse(el.GetAttribute("Height"), out int h) && (dock == DockingStyle.Top || dock == DockingStyle.Bottom)) p.Height = h;
                DockPanel active = panels.FirstOrDefault(x => x.ID.ToString() == el.GetAttribute("Active"));
                if (active != null) p.ActiveChild = active;
            }
        }
    }

    public class ControlContainer : Panel
    {
        public ControlContainer() { base.Dock = DockStyle.Fill; }
    }

    public class DockPanel : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Height = 22, BackColor = SystemColors.ActiveCaption, ForeColor = SystemColors.ActiveCaptionText, TextAlign = ContentAlignment.MiddleLeft };
        private FlowLayoutPanel tabs;
        private DockingStyle dock = DockingStyle.Float;
        private DockPanel activeChild;
        private bool tabbed;

        public DockPanel()
        {
            Controls.Add(caption);
            caption.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) ShowMenu(e.Location); };
        }

        internal DockManager Manager { get; set; }
        public Guid ID { get; set; } = Guid.NewGuid();
        /// <summary>
        /// Stored only: the stub's caption is a text label and shows no image.
        /// </summary>
        public DockPanelImageOptions ImageOptions { get; } = new DockPanelImageOptions();
        public DockPanelOptions Options { get; } = new DockPanelOptions();
        public Size OriginalSize { get; set; }
        public bool FloatVertical { get; set; }

        public override string Text
        {
            get => base.Text;
            set { base.Text = value; caption.Text = value; (Parent as DockPanel)?.RefreshTabs(); }
        }

        public new DockingStyle Dock
        {
            get => dock;
            set
            {
                dock = value;
                // Float only drops WinForms docking, so the panel stays inside its form at its own
                // bounds. A DevExpress floating panel moves into its own floating window.
                base.Dock = value == DockingStyle.Float ? DockStyle.None : (DockStyle)Enum.Parse(typeof(DockStyle), value.ToString());
                if (value == DockingStyle.Fill) BringToFront();
            }
        }

        private readonly List<DockPanel> childPanels = new List<DockPanel>();
        internal IEnumerable<DockPanel> ChildPanels => childPanels;

        public bool Tabbed
        {
            get => tabbed;
            set { tabbed = value; RefreshTabs(); }
        }

        public DockPanel ActiveChild
        {
            get => activeChild;
            set { activeChild = value; RefreshTabs(); }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control == caption || e.Control == tabs) return;
            caption.SendToBack();
            if (tabs != null) tabs.SendToBack();
            if (e.Control is DockPanel p) { childPanels.Add(p); RefreshTabs(); }
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            base.OnControlRemoved(e);
            if (e.Control is DockPanel p) { childPanels.Remove(p); RefreshTabs(); }
        }

        private void RefreshTabs()
        {
            var children = ChildPanels.ToList();
            if (!tabbed || children.Count == 0) return;
            if (tabs == null)
            {
                tabs = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 28, WrapContents = false };
                Controls.Add(tabs);
            }
            if (activeChild == null || !children.Contains(activeChild)) activeChild = children[0];
            caption.Text = activeChild.Text;
            tabs.Controls.Clear();
            foreach (DockPanel child in children)
            {
                DockPanel c = child;
                var b = new Button { Text = c.Text, AutoSize = true, FlatStyle = c == activeChild ? FlatStyle.Standard : FlatStyle.Flat };
                b.Click += (s, e) => ActiveChild = c;
                tabs.Controls.Add(b);
                c.caption.Visible = false;
                c.Visible = c == activeChild;
            }
            tabs.SendToBack();
            caption.SendToBack();
        }

        private DockManager FindManager()
        {
            for (Control c = this; c != null; c = c.Parent)
                if (c is DockPanel p && p.Manager != null) return p.Manager;
            return null;
        }

        /// <summary>
        /// The stub's caption menu only re-docks the panel to a side or to fill. DevExpress panels
        /// can also be docked by dragging them, which the stub does not support.
        /// </summary>
        private void ShowMenu(Point at)
        {
            DockManager m = FindManager();
            if (m != null && !m.RaisePopupMenuShowing(this)) return;
            var menu = new ContextMenuStrip();
            foreach (DockingStyle s in new[] { DockingStyle.Left, DockingStyle.Right, DockingStyle.Top, DockingStyle.Bottom, DockingStyle.Fill })
            {
                DockingStyle style = s;
                menu.Items.Add(style.ToString(), null, (o, e) => Dock = style);
            }
            menu.Show(caption, at);
        }
    }
}
