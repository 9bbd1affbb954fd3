// Stand-in for DevExpress.XtraNavBar (NavBarControl, groups, items, links): a navigation pane of clickable group and link buttons
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraNavBar
{
    public enum NavBarViewKind { Default, ExplorerBar, SideBar, NavigationPane }
    public enum LinkSelectionModeType { None, OneInGroup, OneInGroupAndAllowAutoSelect, OneInControl }
    public enum NavBarImage { Default, Large, Small }
    public enum NavPaneState { Expanded, Collapsed }

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }
    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; private set; }
    }
    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    public class OptionsNavPane
    {
        readonly NavBarControl owner;
        NavPaneState state;
        internal OptionsNavPane(NavBarControl owner) { this.owner = owner; }
        /// <summary>
        /// Only stored and never read in this stub, while DevExpress uses it as the pane's width
        /// when the NavigationPane view expands.
        /// </summary>
        public int ExpandedWidth { get; set; }
        public NavPaneState NavPaneState
        {
            get { return state; }
            set { if (state == value) return; state = value; owner.OnNavPaneStateChanged(); }
        }
    }

    public class NavElement : Component
    {
        string caption = "";
        bool visible = true;
        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        public Image SmallImage { get; set; }
        public Image LargeImage { get; set; }
        protected virtual void Changed() { }
        public override string ToString() { return caption; }
    }

    public class NavBarItem : NavElement
    {
        public NavBarItem() { }
        public NavBarItem(string caption) { Caption = caption; }
        public bool Enabled { get; set; } = true;
        public event NavBarLinkEventHandler LinkClicked;
        internal void RaiseLinkClicked(NavBarItemLink link) { if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link)); }
    }

    public class NavBarItemLink
    {
        internal NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
        public NavBarGroup Group { get; internal set; }
        public NavBarControl NavBar { get { return Group == null ? null : Group.NavBar; } }
        public string Caption { get { return Item.Caption; } }
        public bool Visible { get { return Item.Visible; } }
        public bool Enabled { get { return Item.Enabled; } }
        public void PerformClick() { if (NavBar != null) NavBar.ClickLink(this); else Item.RaiseLinkClicked(this); }
    }

    public class NavBarItemLinkCollection : CollectionBase
    {
        readonly NavBarGroup group;
        internal NavBarItemLinkCollection(NavBarGroup group) { this.group = group; }
        public NavBarItemLink this[int index] { get { return (NavBarItemLink)List[index]; } }
        public NavBarItemLink Add(NavBarItem item) { NavBarItemLink l = new NavBarItemLink(item); List.Add(l); return l; }
        public void Remove(NavBarItemLink link) { List.Remove(link); }
        public int IndexOf(NavBarItemLink link) { return List.IndexOf(link); }
        protected override void OnInsertComplete(int index, object value) { ((NavBarItemLink)value).Group = group; group.Refresh(); }
        protected override void OnRemoveComplete(int index, object value) { ((NavBarItemLink)value).Group = null; group.Refresh(); }
        protected override void OnClearComplete() { group.Refresh(); }
    }

    public class NavBarGroup : NavElement
    {
        NavBarItemLink selected;
        public NavBarGroup() { ItemLinks = new NavBarItemLinkCollection(this); }
        public NavBarGroup(string caption) : this() { Caption = caption; }
        public NavBarItemLinkCollection ItemLinks { get; private set; }
        public NavBarControl NavBar { get; internal set; }
        /// <summary>
        /// Ignored: group buttons take SmallImage, else LargeImage, scaled to 16 by 16, whatever
        /// this says, while DevExpress picks the caption image by it.
        /// </summary>
        public NavBarImage GroupCaptionUseImage { get; set; }
        /// <summary>
        /// Only stored: Rebuild always lists links from the first one, whereas DevExpress scrolls
        /// the group so that this link is the top one shown.
        /// </summary>
        public int TopVisibleLinkIndex { get; set; }
        public NavBarItemLink SelectedLink { get { return selected; } set { selected = value; Refresh(); } }
        protected override void Changed() { Refresh(); }
        internal void Refresh() { if (NavBar != null) NavBar.Rebuild(); }
    }

    public class NavBarGroupCollection : CollectionBase
    {
        readonly NavBarControl owner;
        internal NavBarGroupCollection(NavBarControl owner) { this.owner = owner; }
        public NavBarGroup this[int index] { get { return (NavBarGroup)List[index]; } }
        public NavBarGroup this[string caption] { get { foreach (NavBarGroup g in List) if (g.Caption == caption) return g; return null; } }
        public NavBarGroup Add(NavBarGroup group) { List.Add(group); return group; }
        public NavBarGroup Add() { return Add(new NavBarGroup()); }
        public void AddRange(NavBarGroup[] groups) { foreach (NavBarGroup g in groups) List.Add(g); }
        public void Remove(NavBarGroup group) { List.Remove(group); }
        public int IndexOf(NavBarGroup group) { return List.IndexOf(group); }
        protected override void OnInsertComplete(int index, object value) { ((NavBarGroup)value).NavBar = owner; owner.Rebuild(); }
        protected override void OnRemoveComplete(int index, object value) { ((NavBarGroup)value).NavBar = null; owner.Rebuild(); }
        protected override void OnClearComplete() { owner.Rebuild(); }
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        NavBarGroup activeGroup;
        int lockCount;
        readonly Label header = new Label();
        readonly FlowLayoutPanel links = new FlowLayoutPanel();
        readonly Panel groupButtons = new Panel();

        public NavBarControl()
        {
            Groups = new NavBarGroupCollection(this);
            OptionsNavPane = new OptionsNavPane(this);
            header.Dock = DockStyle.Top;
            header.Height = 28;
            header.TextAlign = ContentAlignment.MiddleLeft;
            header.Font = new Font(Font, FontStyle.Bold);
            header.BackColor = SystemColors.ControlLight;
            header.Click += delegate { OptionsNavPane.NavPaneState = OptionsNavPane.NavPaneState == NavPaneState.Expanded ? NavPaneState.Collapsed : NavPaneState.Expanded; };
            links.Dock = DockStyle.Fill;
            links.FlowDirection = FlowDirection.TopDown;
            links.WrapContents = false;
            links.AutoScroll = true;
            groupButtons.Dock = DockStyle.Bottom;
            Controls.Add(links);
            Controls.Add(groupButtons);
            Controls.Add(header);
        }

        public NavBarGroupCollection Groups { get; private set; }
        public OptionsNavPane OptionsNavPane { get; private set; }
        /// <summary>
        /// Only stored: Rebuild lays out the same header, link list and group buttons for every
        /// kind, while DevExpress draws a different view for each NavBarViewKind.
        /// </summary>
        public NavBarViewKind PaintStyleKind { get; set; }
        /// <summary>
        /// Rebuild and ClickLink only test this against None, so OneInControl acts like OneInGroup
        /// here and each group keeps its own SelectedLink, whereas DevExpress keeps at most one
        /// selected link in the whole control for OneInControl.
        /// </summary>
        public LinkSelectionModeType LinkSelectionMode { get; set; }
        /// <summary>
        /// Only stored and never applied to the panel's border, unlike the DevExpress property,
        /// which sets the control's border style.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }

        public event NavBarLinkEventHandler LinkClicked;
        public event NavBarGroupEventHandler ActiveGroupChanged;
        public event EventHandler NavPaneStateChanged;

        public NavBarGroup ActiveGroup
        {
            get
            {
                if (activeGroup != null && activeGroup.Visible && Groups.IndexOf(activeGroup) >= 0) return activeGroup;
                foreach (NavBarGroup g in Groups) if (g.Visible) return g;
                return null;
            }
            set
            {
                if (value == activeGroup) return;
                activeGroup = value;
                Rebuild();
                if (value != null && ActiveGroupChanged != null) ActiveGroupChanged(this, new NavBarGroupEventArgs(value));
            }
        }

        public NavBarItemLink SelectedLink
        {
            get { NavBarGroup g = ActiveGroup; return g == null ? null : g.SelectedLink; }
            set { if (value != null && value.Group != null) value.Group.SelectedLink = value; }
        }

        public void BeginUpdate() { lockCount++; }
        public void EndUpdate() { if (lockCount > 0) lockCount--; Rebuild(); }
        public void BeginInit() { lockCount++; }
        public void EndInit() { if (lockCount > 0) lockCount--; Rebuild(); }

        internal void OnNavPaneStateChanged()
        {
            Rebuild();
            if (NavPaneStateChanged != null) NavPaneStateChanged(this, EventArgs.Empty);
        }

        internal void ClickLink(NavBarItemLink link)
        {
            if (!link.Enabled) return;
            if (LinkSelectionMode != LinkSelectionModeType.None && link.Group != null) link.Group.SelectedLink = link;
            link.Item.RaiseLinkClicked(link);
            if (LinkClicked != null) LinkClicked(this, new NavBarLinkEventArgs(link));
        }

        internal void Rebuild()
        {
            if (lockCount > 0) return;
            NavBarGroup active = ActiveGroup;
            bool expanded = OptionsNavPane.NavPaneState == NavPaneState.Expanded;
            header.Text = expanded ? (active == null ? "" : active.Caption) : "»";
            links.SuspendLayout();
            links.Controls.Clear();
            if (active != null && expanded)
                foreach (NavBarItemLink l in active.ItemLinks)
                {
                    if (!l.Visible) continue;
                    Button b = MakeButton(l.Caption, l.Item.SmallImage, l == active.SelectedLink);
                    b.Width = Math.Max(60, links.ClientSize.Width - 6);
                    b.Enabled = l.Enabled;
                    NavBarItemLink link = l;
                    b.Click += delegate { ClickLink(link); };
                    links.Controls.Add(b);
                }
            links.ResumeLayout();
            groupButtons.Controls.Clear();
            int y = 0;
            foreach (NavBarGroup g in Groups)
            {
                if (!g.Visible) continue;
                Button b = MakeButton(expanded ? g.Caption : "", g.SmallImage ?? g.LargeImage, g == active);
                b.Height = 30;
                b.Dock = DockStyle.Top;
                NavBarGroup group = g;
                b.Click += delegate { ActiveGroup = group; };
                groupButtons.Controls.Add(b);
                b.BringToFront();
                y += b.Height;
            }
            groupButtons.Height = y;
        }

        static Button MakeButton(string text, Image image, bool selected)
        {
            Button b = new Button();
            b.Text = text;
            b.FlatStyle = FlatStyle.Flat;
            b.FlatAppearance.BorderSize = 0;
            b.TextAlign = ContentAlignment.MiddleLeft;
            b.Height = 26;
            if (image != null)
            {
                b.Image = new Bitmap(image, new Size(16, 16));
                b.ImageAlign = ContentAlignment.MiddleLeft;
                b.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
            if (selected) { b.BackColor = SystemColors.Highlight; b.ForeColor = SystemColors.HighlightText; }
            return b;
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            foreach (Control c in links.Controls) c.Width = Math.Max(60, links.ClientSize.Width - 6);
        }
    }
}
