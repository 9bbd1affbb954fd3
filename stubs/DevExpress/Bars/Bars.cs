// Stand-in for DevExpress XtraBars (BarManager, bar items and links, PopupMenu): items keep their state, each link shows the item as a plain WinForms control or menu item and raises the item's events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText, LargeImagesTextDescription }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarAndDockingControllerBarProperties
    {
        public bool AllowLinkLighting { get; set; } = true;
    }

    public class BarAndDockingController : Component, ISupportInitialize
    {
        public BarAndDockingController() { }
        public BarAndDockingController(IContainer container) { container?.Add(this); }
        /// <summary>
        /// BeginInit and EndInit do nothing here, and PaintStyleName and PropertiesBar are only
        /// stored. DevExpress applies them to the look of the bars.
        /// </summary>
        public string PaintStyleName { get; set; }
        public BarAndDockingControllerBarProperties PropertiesBar { get; } = new BarAndDockingControllerBarProperties();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarItems : List<BarItem>
    {
        private readonly BarManager manager;
        internal BarItems(BarManager manager) { this.manager = manager; }
        public new void Add(BarItem item) { base.Add(item); item.Manager = manager; }
        public new void AddRange(IEnumerable<BarItem> items) { foreach (BarItem i in items) Add(i); }
    }

    /// <summary>
    /// No bars or docking are drawn here: the manager only keeps items and forwards their clicks.
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        public BarManager() { Items = new BarItems(this); }
        public BarManager(IContainer container) : this() { container?.Add(this); }

        public BarItems Items { get; }
        public BarEditItemLink ActiveEditItemLink { get; internal set; }
        public event ItemClickEventHandler ItemClick;

        internal void RaiseItemClick(ItemClickEventArgs e) { ItemClick?.Invoke(this, e); }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class BarItemImageOptions : ImageCollectionImageOptions
    {
        public Image LargeImage { get; set; }
        /// <summary>
        /// LargeImageIndex is stored but never read, so only LargeImage is shown. DevExpress also
        /// picks the large image by this index from an image collection.
        /// </summary>
        public int LargeImageIndex { get; set; } = -1;
    }

    public class BarItem : Component
    {
        private string caption = "";
        private bool enabled = true;
        private BarItemVisibility visibility;
        internal readonly List<BarItemLink> links = new List<BarItemLink>();

        public string Caption { get => caption; set { caption = value ?? ""; Update(); } }
        public bool Enabled { get => enabled; set { enabled = value; Update(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; Update(); } }
        public int Id { get; set; }
        public string Name { get; set; }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public SuperToolTip SuperTip { get; set; }
        /// <summary>
        /// RibbonStyle, PaintStyle and Alignment are only stored, and no link reads them. In
        /// DevExpress they set how a link is drawn.
        /// </summary>
        public RibbonItemStyles RibbonStyle { get; set; }
        public int SmallWithTextWidth { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        public BarManager Manager { get; set; }
        public event ItemClickEventHandler ItemClick;

        public void PerformClick() { OnClick(null); }

        internal virtual void OnClick(BarItemLink link)
        {
            if (!enabled) return;
            var e = new ItemClickEventArgs(this, link);
            ItemClick?.Invoke(this, e);
            Manager?.RaiseItemClick(e);
        }

        internal virtual BarItemLink CreateLink() { return new BarItemLink(this); }

        internal void Update() { foreach (BarItemLink l in links) l.Sync(); }

        internal virtual Control CreateControl(BarItemLink link, bool large)
        {
            var b = new BarButton { AutoSize = !large, Height = 24, FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageBeforeText };
            b.FlatAppearance.BorderSize = 0;
            if (large) { b.Size = new Size(76, RibbonGroupPanel.ItemsHeight); b.TextImageRelation = TextImageRelation.ImageAboveText; }
            b.Click += (s, e) => OnClick(link);
            return b;
        }

        internal virtual void Sync(BarItemLink link, Control c)
        {
            c.Text = caption;
            c.Enabled = enabled;
            if (c is Button) c.ForeColor = enabled ? SystemColors.ControlText : SystemColors.GrayText;
            if (c is ButtonBase b) b.Image = link.Large ? ImageOptions.LargeImage ?? ImageOptions.Image : link.UserGlyph ?? ImageOptions.Image;
            if (link.Large) c.Width = Math.Max(56, caption.Split(' ').Max(w => TextRenderer.MeasureText(w, c.Font).Width) + 16);
            if (SuperTip != null) RibbonGroupPanel.Tips.SetToolTip(c, SuperTip.ToolTipText);
        }

        internal virtual ToolStripItem CreateMenuItem(BarItemLink link)
        {
            var m = new ToolStripMenuItem(caption, link.UserGlyph ?? ImageOptions.Image ?? ImageOptions.LargeImage) { Enabled = enabled };
            m.Click += (s, e) => OnClick(link);
            return m;
        }
    }

    internal class BarButton : Button
    {
        // Like the ribbon's own buttons, a click leaves the focus where it was.
        public BarButton() { SetStyle(ControlStyles.Selectable, false); }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager?.Items.Add(this);
        }
    }

    public class BarStaticItem : BarItem
    {
        internal override Control CreateControl(BarItemLink link, bool large)
        {
            return new Label { AutoSize = true, Padding = new Padding(2, 4, 2, 2) };
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool isChecked;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                Update();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null));
            }
        }

        public bool BindableChecked { get => Checked; set => Checked = value; }
        public event ItemClickEventHandler CheckedChanged;

        internal override Control CreateControl(BarItemLink link, bool large)
        {
            var c = new CheckBox { AutoSize = true, MinimumSize = new Size(SmallWithTextWidth, 0) };
            c.CheckedChanged += (s, e) => Checked = c.Checked;
            c.Click += (s, e) => base.OnClick(link);
            return c;
        }

        internal override void Sync(BarItemLink link, Control c)
        {
            base.Sync(link, c);
            ((CheckBox)c).Checked = isChecked;
        }

        internal override void OnClick(BarItemLink link)
        {
            if (!Enabled) return;
            Checked = !Checked;
            base.OnClick(link);
        }

        internal override ToolStripItem CreateMenuItem(BarItemLink link)
        {
            var m = (ToolStripMenuItem)base.CreateMenuItem(link);
            m.Checked = isChecked;
            return m;
        }
    }

    public class BarEditItem : BarItem
    {
        private object editValue;

        public RepositoryItem Edit { get; set; }
        public int EditWidth { get; set; } = -1;
        public int EditHeight { get; set; } = -1;
        public HorzAlignment CaptionAlignment { get; set; }
        public int CaptionToEditorIndent { get; set; }
        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                Update();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal override BarItemLink CreateLink() { return new BarEditItemLink(this); }

        internal override Control CreateControl(BarItemLink link, bool large)
        {
            var p = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Margin = Padding.Empty };
            var label = new Label { AutoSize = true, Padding = new Padding(2, 5, CaptionToEditorIndent, 0) };
            p.Controls.Add(label);
            if (Edit != null)
            {
                BaseEdit editor = Edit.CreateEditor();
                ((BarEditItemLink)link).Editor = editor;
                editor.Width = EditWidth > 0 ? EditWidth : 100;
                if (EditHeight > 0) editor.Height = EditHeight;
                editor.EditValueChanging += (s, e) => { if (Manager != null) Manager.ActiveEditItemLink = (BarEditItemLink)link; };
                editor.EditValueChanged += (s, e) => ((BarEditItemLink)link).PostEditor();
                editor.Enter += (s, e) => { if (Manager != null) Manager.ActiveEditItemLink = (BarEditItemLink)link; };
                editor.EditValue = editValue;
                p.Controls.Add(editor);
            }
            return p;
        }

        internal override void Sync(BarItemLink link, Control c)
        {
            c.Enabled = Enabled;
            c.Controls[0].Text = Caption;
            c.Controls[0].Visible = Caption.Length > 0;
            BaseEdit editor = ((BarEditItemLink)link).Editor;
            if (editor != null && !Equals(editor.EditValue, editValue)) editor.EditValue = editValue;
        }
    }

    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarEditItem item) : base(item) { }

        internal BaseEdit Editor { get; set; }

        public void PostEditor()
        {
            if (Editor != null) ((BarEditItem)Item).EditValue = Editor.EditValue;
        }
    }

    public class BarButtonGroup : BarItem
    {
        public BarButtonGroup() { ItemLinks.Added += l => panel?.Controls.Add(l.GetControl(false)); }

        private FlowLayoutPanel panel;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        internal override Control CreateControl(BarItemLink link, bool large)
        {
            panel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Height = 26 };
            foreach (BarItemLink l in ItemLinks) panel.Controls.Add(l.GetControl(false));
            return panel;
        }

        internal override void Sync(BarItemLink link, Control c) { c.Enabled = Enabled; }
    }

    public class BarItemLink
    {
        private bool visible = true;

        internal BarItemLink(BarItem item) { Item = item; item.links.Add(this); }

        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
        public string Caption => Item.Caption;
        public Image UserGlyph { get; set; }
        public bool Visible { get => visible; set { visible = value; Sync(); } }

        internal Control Control { get; private set; }
        internal bool Large { get; private set; }
        /// <summary>
        /// OnlyInCustomizing and OnlyInRuntime both count as shown here. DevExpress hides
        /// OnlyInCustomizing links outside customization.
        /// </summary>
        internal bool IsShown => visible && Item.Visibility != BarItemVisibility.Never;

        internal Control GetControl(bool large)
        {
            if (Control == null)
            {
                Large = large;
                Control = Item.CreateControl(this, large);
                Sync();
            }
            return Control;
        }

        internal void Sync()
        {
            if (Control == null) return;
            Item.Sync(this, Control);
            Control.Visible = IsShown;
            Control.Parent?.PerformLayout();
        }
    }

    public class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> list = new List<BarItemLink>();
        internal event Action<BarItemLink> Added;

        public int Count => list.Count;
        public BarItemLink this[int index] => list[index];

        public BarItemLink Add(BarItem item) { return Add(item, false); }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = item.CreateLink();
            link.BeginGroup = beginGroup;
            list.Add(link);
            Added?.Invoke(link);
            return link;
        }

        /// <summary>
        /// The two key tip arguments are ignored here. DevExpress shows them as ribbon key tips.
        /// </summary>
        public BarItemLink Add(BarItem item, bool beginGroup, string keyTip, string dropDownKeyTip, bool visible)
        {
            BarItemLink link = Add(item, beginGroup);
            link.Visible = visible;
            return link;
        }

        public IEnumerator<BarItemLink> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip menu;

        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public BarManager Manager { get; set; }
        public MenuDrawMode MenuDrawMode { get; set; }

        public void ShowPopup(Point screenPoint) { ShowPopup(Manager, screenPoint); }

        /// <summary>
        /// The manager argument is ignored and MenuDrawMode is not applied. The menu is rebuilt as
        /// a WinForms context menu each time.
        /// </summary>
        public void ShowPopup(BarManager manager, Point screenPoint)
        {
            menu?.Dispose();
            menu = new ContextMenuStrip();
            foreach (BarItemLink l in ItemLinks)
            {
                if (!l.IsShown) continue;
                if (l.BeginGroup && menu.Items.Count > 0) menu.Items.Add(new ToolStripSeparator());
                menu.Items.Add(l.Item.CreateMenuItem(l));
            }
            menu.Show(screenPoint);
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing) menu?.Dispose();
            base.Dispose(disposing);
        }
    }
}
