// Stand-in for DevExpress.Utils.Menu (DXMenuItem, DXPopupMenu): context menu items shown through a ContextMenuStrip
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

        public string Caption { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool BeginGroup { get; set; }
        public object Tag { get; set; }

        public event EventHandler Click;

        public void PerformClick() { if (Click != null) Click(this, EventArgs.Empty); }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public DXMenuItem this[int index] { get { return (DXMenuItem)List[index]; } }
        public int Add(DXMenuItem item) { return List.Add(item); }
        public void Remove(DXMenuItem item) { List.Remove(item); }
    }

    public class DXPopupMenu : DXMenuItem
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();

        public void ShowPopup(Control control, Point pos)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items)
            {
                if (!item.Visible) continue;
                if (item.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                ToolStripMenuItem i = new ToolStripMenuItem(item.Caption, item.Image);
                i.Enabled = item.Enabled;
                DXMenuItem clicked = item;
                i.Click += delegate { clicked.PerformClick(); };
                strip.Items.Add(i);
            }
            strip.Closed += delegate { strip.BeginInvoke(new MethodInvoker(strip.Dispose)); };
            strip.Show(control, pos);
        }
    }
}
