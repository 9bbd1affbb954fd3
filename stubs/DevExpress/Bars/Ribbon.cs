// Stand-in for DevExpress XtraBars Ribbon (RibbonForm, RibbonControl, pages, groups, status bar, application menu): pages shown as tab buttons, each group's item links as plain WinForms controls.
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

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, TabletOffice, OfficeUniversal }
    public enum RibbonPageCategoryAlignment { Default, Left, Right }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }

    internal class RibbonGroupPanel : Panel
    {
        internal const int ItemsHeight = 84;
        internal static readonly ToolTip Tips = new ToolTip();
        private readonly RibbonPageGroup group;
        private readonly Label caption = new Label { TextAlign = ContentAlignment.MiddleCenter, Height = 18, ForeColor = SystemColors.GrayText };

        internal RibbonGroupPanel(RibbonPageGroup group)
        {
            this.group = group;
            Height = ItemsHeight + 24;
            Margin = new Padding(0, 2, 4, 0);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(caption);
        }

        internal string Caption { set => caption.Text = value; }

        protected override void OnLayout(LayoutEventArgs e)
        {
            int x = 3, y = 2, col = 0;
            foreach (BarItemLink l in group.ItemLinks)
            {
                Control c = l.Control;
                if (c == null || !l.IsShown) continue;
                Size s = c.AutoSize ? c.GetPreferredSize(Size.Empty) : c.Size;
                s = new Size(Math.Max(s.Width, c.MinimumSize.Width), Math.Max(s.Height, c.MinimumSize.Height));
                if ((y + s.Height > ItemsHeight + 2 && y > 2) || (l.BeginGroup && y > 2))
                {
                    x += col + 6; y = 2; col = 0;
                }
                c.SetBounds(x, y, s.Width, s.Height);
                y += s.Height + 2;
                col = Math.Max(col, s.Width);
            }
            int w = Math.Max(x + col + 4, TextRenderer.MeasureText(caption.Text ?? "", caption.Font).Width + 10);
            caption.SetBounds(0, ItemsHeight + 4, w, 18);
            if (Width != w) Width = w;
        }
    }

    public class RibbonPageGroup : Component
    {
        private bool visible = true;
        private string text = "";
        internal readonly RibbonGroupPanel Panel;

        public RibbonPageGroup()
        {
            Panel = new RibbonGroupPanel(this);
            ItemLinks.Added += l =>
            {
                bool large = l.Item is BarButtonItem && (l.Item.RibbonStyle == RibbonItemStyles.Default || (l.Item.RibbonStyle & RibbonItemStyles.Large) != 0);
                Panel.Controls.Add(l.GetControl(large));
                Panel.PerformLayout();
            };
        }

        public RibbonPageGroup(string text) : this() { Text = text; }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public string Name { get; set; }
        public string Text { get => text; set { text = value ?? ""; Panel.Caption = text; Panel.PerformLayout(); } }
        public bool Visible { get => visible; set { visible = value; Panel.Visible = value; } }
        /// <summary>
        /// Both settings are only stored, and group captions here are plain labels with no caption
        /// button.
        /// </summary>
        public bool AllowTextClipping { get; set; } = true;
        public DefaultBoolean CaptionButtonVisible { get; set; }
    }

    public class RibbonPageGroupCollection : IEnumerable<RibbonPageGroup>
    {
        private readonly List<RibbonPageGroup> list = new List<RibbonPageGroup>();
        private readonly RibbonPage page;
        internal RibbonPageGroupCollection(RibbonPage page) { this.page = page; }

        public int Count => list.Count;
        public RibbonPageGroup this[int index] => list[index];
        public void Add(RibbonPageGroup group) { list.Add(group); page.Body.Controls.Add(group.Panel); }
        public void AddRange(RibbonPageGroup[] groups) { foreach (RibbonPageGroup g in groups) Add(g); }
        public IEnumerator<RibbonPageGroup> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class RibbonPage : Component
    {
        private bool visible = true;
        internal readonly FlowLayoutPanel Body = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, Visible = false };
        internal readonly Button Tab = new Button { AutoSize = true, FlatStyle = FlatStyle.Flat, Height = 24, Margin = new Padding(1, 1, 1, 0) };
        internal RibbonControl Ribbon;

        public RibbonPage() { Groups = new RibbonPageGroupCollection(this); Tab.FlatAppearance.BorderSize = 0; }
        public RibbonPage(string text) : this() { Text = text; }

        public RibbonPageGroupCollection Groups { get; }
        public string Name { get; set; }
        public string Text { get => Tab.Text; set => Tab.Text = value; }

        public bool Visible
        {
            get => visible;
            set { visible = value; Tab.Visible = value; Ribbon?.CheckSelection(); }
        }
    }

    public class RibbonPageCollection : IEnumerable<RibbonPage>
    {
        private readonly List<RibbonPage> list = new List<RibbonPage>();
        private readonly RibbonControl ribbon;
        internal RibbonPageCollection(RibbonControl ribbon) { this.ribbon = ribbon; }

        public int Count => list.Count;
        public RibbonPage this[int index] => list[index];
        public void Add(RibbonPage page) { list.Add(page); ribbon.AddPage(page); }
        public void AddRange(RibbonPage[] pages) { foreach (RibbonPage p in pages) Add(p); }
        public IEnumerator<RibbonPage> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    public class RibbonBarManager : BarManager
    {
        internal RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
        public RibbonControl Ribbon { get; }
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
    }

    public class RibbonPageCategoriesOptions
    {
        public RibbonPageCategoryAlignment Alignment { get; set; }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        internal static readonly int RibbonHeight = 28 + RibbonGroupPanel.ItemsHeight + 30 + SystemInformation.HorizontalScrollBarHeight;
        private readonly FlowLayoutPanel tabs = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly FlowLayoutPanel header = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false };
        private readonly Button appButton = new Button { Dock = DockStyle.Left, AutoSize = true, Text = "Menu" };
        private readonly Panel body = new Panel { Dock = DockStyle.Fill, BackColor = SystemColors.Window };
        private RibbonPage selected;
        private DefaultBoolean showApplicationButton = DefaultBoolean.Default;

        public RibbonControl()
        {
            Manager = new RibbonBarManager(this);
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            var top = new Panel { Dock = DockStyle.Top, Height = 28 };
            top.Controls.Add(tabs);
            top.Controls.Add(header);
            top.Controls.Add(appButton);
            Controls.Add(body);
            Controls.Add(top);
            // Only a PopupMenu, such as ApplicationMenu, opens from the application button. Any
            // other drop-down object, such as a DevExpress backstage view, is ignored here.
            appButton.Click += (s, e) => (ApplicationButtonDropDownControl as PopupMenu)?.ShowPopup(Manager, appButton.PointToScreen(new Point(0, appButton.Height)));
            PageHeaderItemLinks.Added += l => header.Controls.Add(l.GetControl(false));
        }

        public RibbonBarManager Manager { get; }
        public BarItems Items => Manager.Items;
        public RibbonPageCollection Pages { get; }
        public BarItemLinkCollection PageHeaderItemLinks { get; } = new BarItemLinkCollection();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        /// <summary>
        /// ExpandCollapseItem, SearchEditItem, Toolbar and the style and toolbar-location settings
        /// below are only stored. The stub shows no quick access toolbar, search box or collapse
        /// button, and draws every RibbonStyle alike.
        /// </summary>
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public BarEditItem SearchEditItem { get; } = new BarEditItem();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public RibbonPageCategoriesOptions OptionsPageCategories { get; } = new RibbonPageCategoriesOptions();
        public object ApplicationButtonDropDownControl { get; set; }
        public string ApplicationButtonText { get => appButton.Text; set => appButton.Text = value; }
        public string ApplicationCaption { get; set; }
        public bool AutoSizeItems { get; set; }
        public int MaxItemId { get; set; }
        public int OptionsMenuMinWidth { get; set; }
        public RibbonControlStyle RibbonStyle { get; set; }
        public bool ShowToolbarCustomizeItem { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
        public DefaultBoolean TransparentEditorsMode { get; set; }
        public DefaultBoolean ShowExpandCollapseButton { get; set; }

        public DefaultBoolean ShowApplicationButton
        {
            get => showApplicationButton;
            set { showApplicationButton = value; appButton.Visible = value != DefaultBoolean.False; }
        }

        public event EventHandler SelectedPageChanged;

        public RibbonPage SelectedPage
        {
            get => selected;
            set
            {
                if (value == selected) return;
                if (selected != null) { selected.Body.Visible = false; selected.Tab.Font = Font; }
                selected = value;
                if (selected != null) { selected.Body.Visible = true; selected.Tab.Font = new Font(Font, FontStyle.Bold); }
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal void AddPage(RibbonPage page)
        {
            page.Ribbon = this;
            page.Tab.Click += (s, e) => SelectedPage = page;
            tabs.Controls.Add(page.Tab);
            body.Controls.Add(page.Body);
            CheckSelection();
        }

        internal void CheckSelection()
        {
            if (selected == null || !selected.Visible) SelectedPage = Pages.FirstOrDefault(p => p.Visible);
        }

        /// <summary>
        /// Every requested height is replaced by the fixed RibbonHeight, so the stub ribbon never
        /// grows, shrinks or minimizes. The DevExpress ribbon sizes itself to its style and
        /// content.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, RibbonHeight, specified);
        }

        protected override bool ScaleChildren => false;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RibbonStatusBar : Control
    {
        private readonly FlowLayoutPanel left = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
        private readonly FlowLayoutPanel right = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, WrapContents = false };

        public RibbonStatusBar()
        {
            Dock = DockStyle.Bottom;
            Controls.Add(left);
            Controls.Add(right);
            ItemLinks.Added += l =>
            {
                Control c = l.GetControl(false);
                if (l.BeginGroup) c.Margin = new Padding(16, 0, 3, 0);
                (l.Item.Alignment == BarItemLinkAlignment.Right ? right : left).Controls.Add(c);
            };
        }

        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }

        /// <summary>
        /// The status bar is held at 26 pixels whatever height is set, unlike DevExpress, which
        /// sizes it to its items.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, width, 26, specified);
        }

        protected override bool ScaleChildren => false;
    }

    public class ApplicationMenu : PopupMenu
    {
        public ApplicationMenu() { }
        public ApplicationMenu(IContainer container) : base(container) { }
        public RibbonControl Ribbon { get; set; }
    }

    /// <summary>
    /// Ribbon and StatusBar are added as ordinary docked child controls. The DevExpress RibbonForm
    /// also merges the ribbon into the form's title bar, which this stub does not.
    /// </summary>
    public class RibbonForm : XtraForm
    {
        private RibbonControl ribbon;
        private RibbonStatusBar statusBar;

        public RibbonControl Ribbon
        {
            get => ribbon;
            set { ribbon = value; if (value != null && value.Parent == null) Controls.Add(value); }
        }

        public RibbonStatusBar StatusBar
        {
            get => statusBar;
            set { statusBar = value; if (value != null && value.Parent == null) Controls.Add(value); }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The MDI client is laid out last, so it fills what the ribbon and status bar leave.
            foreach (Control c in Controls) if (c is MdiClient) c.BringToFront();
            base.OnLoad(e);
        }
    }
}
