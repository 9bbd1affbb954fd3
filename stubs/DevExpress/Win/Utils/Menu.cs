// Stand-in for DevExpress.Utils.Menu (DXMenuItem, DXMenuCheckItem, DXSubMenuItem, DXPopupMenu) over ContextMenuStrip
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem() : this("") { }
        public DXMenuItem(string caption) { Caption = caption; Enabled = true; Visible = true; }
        public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
        public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }

        public string Caption { get; set; }
        public Image Image { get; set; }
        public Image ImageDisabled { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }
        public Keys Shortcut { get; set; }
        public SuperToolTip SuperTip { get; set; }

        public event EventHandler Click;

        public virtual void OnClick() { if (Click != null) Click(this, EventArgs.Empty); }
        public void PerformClick() { OnClick(); }

        internal virtual ToolStripItem CreateStripItem()
        {
            ToolStripMenuItem i = new ToolStripMenuItem(Caption, Image);
            i.Enabled = Enabled;
            i.ShortcutKeys = Shortcut;
            i.Click += delegate { OnClick(); };
            return i;
        }
    }

    public class DXMenuCheckItem : DXMenuItem
    {
        bool check;
        public DXMenuCheckItem() { }
        public DXMenuCheckItem(string caption) : base(caption) { }
        public DXMenuCheckItem(string caption, bool check) : base(caption) { this.check = check; }
        public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : base(caption) { this.check = check; Image = image; if (checkedChanged != null) CheckedChanged += checkedChanged; }

        public event EventHandler CheckedChanged;
        public bool Checked
        {
            get { return check; }
            set { if (check == value) return; check = value; if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty); }
        }

        public override void OnClick() { Checked = !Checked; base.OnClick(); }

        internal override ToolStripItem CreateStripItem()
        {
            ToolStripMenuItem i = (ToolStripMenuItem)base.CreateStripItem();
            i.Checked = Checked;
            return i;
        }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem this[int index] { get { return (DXMenuItem)List[index]; } }
        public DXMenuItem this[string caption] { get { foreach (DXMenuItem i in List) if (i.Caption == caption) return i; return null; } }
        public int Add(DXMenuItem item) { return List.Add(item); }
        public void Insert(int index, DXMenuItem item) { List.Insert(index, item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }
        public int IndexOf(DXMenuItem item) { return List.IndexOf(item); }
        public bool Contains(DXMenuItem item) { return List.Contains(item); }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem() { }
        public DXSubMenuItem(string caption) : base(caption) { }
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
        public event EventHandler BeforePopup;

        internal override ToolStripItem CreateStripItem()
        {
            if (BeforePopup != null) BeforePopup(this, EventArgs.Empty);
            ToolStripMenuItem i = new ToolStripMenuItem(Caption, Image);
            i.Enabled = Enabled;
            DXPopupMenu.Fill(i.DropDownItems, Items);
            return i;
        }
    }

    public enum MenuViewType { Menu, RibbonMiniToolbar, Toolbar }

    public class DXPopupMenu : DXSubMenuItem
    {
        public DXPopupMenu() { }
        public MenuViewType MenuViewType { get; set; }

        internal static void Fill(ToolStripItemCollection target, DXMenuItemCollection items)
        {
            foreach (DXMenuItem item in items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(item.CreateStripItem());
            }
        }

        public void ShowPopup(Control control, Point pos)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            Fill(strip.Items, Items);
            strip.Closed += delegate { strip.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, pos);
        }
    }
}
