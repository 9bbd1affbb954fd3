// Stand-in for DevExpress.XtraLayout (LayoutControl, groups, items, splitters): places each item's control in its group, scaled to the control's size
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using LPadding = DevExpress.XtraLayout.Utils.Padding;

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
        public int Width { get { return Left + Right; } }
        public int Height { get { return Top + Bottom; } }
        public static Padding Empty { get { return new Padding(0); } }
    }

    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
}

namespace DevExpress.XtraLayout
{
    using DevExpress.XtraLayout.Utils;

    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInGroup }

    public class OptionsItemText
    {
        public int TextToControlDistance { get; set; } = 5;
    }

    public class OptionsCustomizationForm
    {
        public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
    }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        Point location;
        Size size;
        LPadding? padding;
        string text = "";
        bool textVisible = true, enabled = true;
        LayoutVisibility visibility;

        public string Name { get; set; }
        public object Tag { get; set; }
        public string CustomizationFormText { get; set; }
        public Point Location { get { return location; } set { location = value; Changed(); } }
        public Size Size { get { return size; } set { size = value; Changed(); } }
        public int Width { get { return size.Width; } set { Size = new Size(value, size.Height); } }
        public int Height { get { return size.Height; } set { Size = new Size(size.Width, value); } }
        public Rectangle Bounds { get { return new Rectangle(location, size); } }
        public LPadding Padding { get { return padding ?? DefaultPadding; } set { padding = value; Changed(); } }
        protected virtual LPadding DefaultPadding { get { return new LPadding(2); } }
        public LPadding Spacing { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public bool TextVisible { get { return textVisible; } set { textVisible = value; Changed(); } }
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public TextAlignModeItem TextAlignMode { get; set; }
        public int TextToControlDistance { get; set; } = -1;
        public bool AllowHotTrack { get; set; }
        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }
        public LayoutVisibility Visibility { get { return visibility; } set { visibility = value; Changed(); } }
        public bool Visible { get { return visibility != LayoutVisibility.Never && visibility != LayoutVisibility.OnlyInCustomization; } }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public LayoutGroup Parent { get; internal set; }
        public Rectangle ViewBounds { get; internal set; }

        public virtual LayoutControl Owner { get { return Parent == null ? null : Parent.Owner; } }

        public void BeginInit() { }
        public void EndInit() { Changed(); }

        protected void Changed()
        {
            LayoutControl o = Owner;
            if (o != null) o.Relayout();
        }

        internal abstract void Place(Rectangle r, bool visible, List<Action<Graphics>> paint);

        internal int TextDistance()
        {
            if (TextToControlDistance >= 0) return TextToControlDistance;
            for (LayoutGroup g = Parent; g != null; g = g.Parent) return g.OptionsItemText.TextToControlDistance;
            return 5;
        }

        internal Size GetTextSize(Font font)
        {
            if (!TextVisible || text.Length == 0) return Size.Empty;
            if (TextAlignMode != TextAlignModeItem.AutoSize && TextSize.Width > 0) return TextSize;
            return TextRenderer.MeasureText(text, AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : font);
        }

        internal void DrawText(Graphics g, Rectangle r, Font font)
        {
            TextFormatFlags f = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            HorzAlignment h = AppearanceItemCaption.TextOptions.HAlignment;
            f |= h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
            TextRenderer.DrawText(g, text, AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : font, r, Enabled ? SystemColors.ControlText : SystemColors.GrayText, f);
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;

        public Control Control
        {
            get { return control; }
            set { control = value; Changed(); }
        }

        internal override void Place(Rectangle r, bool visible, List<Action<Graphics>> paint)
        {
            ViewBounds = r;
            LayoutControl owner = Owner;
            if (control == null || owner == null) return;
            if (control.Parent != owner) owner.Controls.Add(control);
            control.Visible = visible;
            if (!visible) return;
            LPadding p = Padding;
            Rectangle area = new Rectangle(r.X + p.Left, r.Y + p.Top, Math.Max(0, r.Width - p.Width), Math.Max(0, r.Height - p.Height));
            Size ts = GetTextSize(owner.Font);
            int d = ts.IsEmpty ? 0 : TextDistance(), fh = owner.FixedHeight(control);
            Rectangle cr = area, tr = Rectangle.Empty;
            if (ts.IsEmpty) { }
            else if (TextLocation == Locations.Top) { tr = new Rectangle(area.X, area.Y, area.Width, ts.Height); cr = new Rectangle(area.X, tr.Bottom + d, area.Width, area.Height - ts.Height - d); }
            else if (TextLocation == Locations.Bottom) { cr.Height = Math.Min(fh, area.Height - ts.Height - d); tr = new Rectangle(area.X, cr.Bottom + d, area.Width, ts.Height); }
            else if (TextLocation == Locations.Right) { cr.Width -= ts.Width + d; tr = new Rectangle(cr.Right + d, area.Y, ts.Width, Math.Min(area.Height, fh)); }
            else { tr = new Rectangle(area.X, area.Y, ts.Width, Math.Min(area.Height, fh)); cr = new Rectangle(area.X + ts.Width + d, area.Y, area.Width - ts.Width - d, area.Height); }
            if (fh < int.MaxValue) { cr.Height = fh; if (cr.Bottom > r.Bottom) cr.Y = Math.Max(r.Y, r.Bottom - fh); }
            if (!tr.IsEmpty) paint.Add(g => DrawText(g, tr, owner.Font));
            control.Bounds = new Rectangle(cr.X, cr.Y, Math.Max(0, cr.Width), Math.Max(0, cr.Height));
        }
    }

    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem() { TextVisible = false; }
        internal override void Place(Rectangle r, bool visible, List<Action<Graphics>> paint) { ViewBounds = r; }
    }

    public class SplitterItem : EmptySpaceItem
    {
        public bool IsVertical { get { return Size.Height >= Size.Width; } }
        internal override void Place(Rectangle r, bool visible, List<Action<Graphics>> paint)
        {
            ViewBounds = r;
            if (!visible) return;
            Owner.AddSplitter(this, r);
            paint.Add(g => g.FillRectangle(SystemBrushes.ControlLight, Rectangle.Inflate(r, IsVertical ? -4 : 0, IsVertical ? 0 : -4)));
        }

        internal void Move(int delta)
        {
            if (Parent == null || delta == 0) return;
            foreach (BaseLayoutItem i in Parent.Items)
            {
                if (i == this) continue;
                if (IsVertical)
                {
                    if (i.Bounds.Right == Bounds.Left && i.Width + delta > 0) i.Size = new Size(i.Width + delta, i.Height);
                    else if (i.Bounds.Left == Bounds.Right && i.Width - delta > 0) { i.Location = new Point(i.Location.X + delta, i.Location.Y); i.Size = new Size(i.Width - delta, i.Height); }
                }
                else
                {
                    if (i.Bounds.Bottom == Bounds.Top && i.Height + delta > 0) i.Size = new Size(i.Width, i.Height + delta);
                    else if (i.Bounds.Top == Bounds.Bottom && i.Height - delta > 0) { i.Location = new Point(i.Location.X, i.Location.Y + delta); i.Size = new Size(i.Width, i.Height - delta); }
                }
            }
            Location = IsVertical ? new Point(Location.X + delta, Location.Y) : new Point(Location.X, Location.Y + delta);
        }
    }

    public class LayoutGroupItemCollection : CollectionBase
    {
        readonly LayoutGroup owner;
        internal LayoutGroupItemCollection(LayoutGroup owner) { this.owner = owner; }
        public BaseLayoutItem this[int index] { get { return (BaseLayoutItem)List[index]; } }
        public int Add(BaseLayoutItem item) { return List.Add(item); }
        public void AddRange(BaseLayoutItem[] items) { foreach (BaseLayoutItem i in items) List.Add(i); }
        public bool Contains(BaseLayoutItem item) { return List.Contains(item); }
        public void Remove(BaseLayoutItem item) { List.Remove(item); }
        public int IndexOf(BaseLayoutItem item) { return List.IndexOf(item); }
        protected override void OnInsertComplete(int index, object value) { ((BaseLayoutItem)value).Parent = owner; owner.ItemsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { ((BaseLayoutItem)value).Parent = null; owner.ItemsChanged(); }
    }

    public class LayoutGroup : BaseLayoutItem
    {
        public LayoutGroup() { Items = new LayoutGroupItemCollection(this); }
        public LayoutGroupItemCollection Items { get; private set; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public OptionsItemText OptionsItemText { get; } = new OptionsItemText();

        internal void ItemsChanged() { Changed(); }

        internal override void Place(Rectangle r, bool visible, List<Action<Graphics>> paint)
        {
            ViewBounds = r;
            LayoutControl owner = Owner;
            Rectangle content = r;
            if (GroupBordersVisible && Parent != null)
            {
                bool caption = TextVisible && Text.Length > 0;
                // Frames and captions use fixed pixel insets here (4 on each side, plus a 20-pixel
                // caption band that makes the top inset 24) and are drawn with system pens and
                // colors. DevExpress measures and paints group borders from the active skin.
                content = new Rectangle(r.X + 4, r.Y + (caption ? 24 : 4), r.Width - 8, r.Height - (caption ? 28 : 8));
                if (visible)
                    paint.Add(g =>
                    {
                        g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                        if (caption)
                        {
                            Rectangle cr = new Rectangle(r.X + 1, r.Y + 1, r.Width - 2, 20);
                            g.FillRectangle(SystemBrushes.ControlLight, cr);
                            cr.X += 4;
                            TextRenderer.DrawText(g, Text, owner.Font, cr, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
                        }
                    });
            }
            LPadding p = Padding;
            content = new Rectangle(content.X + p.Left, content.Y + p.Top, Math.Max(0, content.Width - p.Width), Math.Max(0, content.Height - p.Height));
            int dw = 0, dh = 0;
            foreach (BaseLayoutItem i in Items) { dw = Math.Max(dw, i.Bounds.Right); dh = Math.Max(dh, i.Bounds.Bottom); }
            // One factor per axis stretches or shrinks all item bounds so that they fill the
            // content rectangle exactly. For example, with items reaching x = 200 and content 400
            // wide, sx is 2 and an item at 50..100 lands at 100..200. MinSize, MaxSize and
            // SizeConstraintsType are never read, unlike DevExpress, which keeps items within
            // those limits.
            double sx = dw > 0 ? (double)content.Width / dw : 1, sy = dh > 0 ? (double)content.Height / dh : 1;
            Scale = new SizeF((float)sx, (float)sy);
            foreach (BaseLayoutItem i in Items)
            {
                Rectangle b = i.Bounds;
                int x1 = content.X + (int)Math.Round(b.Left * sx), x2 = content.X + (int)Math.Round(b.Right * sx);
                int y1 = content.Y + (int)Math.Round(b.Top * sy), y2 = content.Y + (int)Math.Round(b.Bottom * sy);
                i.Place(new Rectangle(x1, y1, Math.Max(0, x2 - x1), Math.Max(0, y2 - y1)), visible && i.Visible, paint);
            }
        }

        internal SizeF Scale { get; private set; } = new SizeF(1, 1);
    }

    public class LayoutControlGroup : LayoutGroup
    {
        LayoutControl owner;
        internal LayoutControl RootOwner { set { owner = value; } }
        public override LayoutControl Owner { get { return owner ?? base.Owner; } }
    }

    public class LayoutControl : Panel, ISupportInitialize, IStyleController
    {
        LayoutControlGroup root;
        readonly List<Action<Graphics>> paint = new List<Action<Graphics>>();
        readonly List<KeyValuePair<SplitterItem, Rectangle>> splitters = new List<KeyValuePair<SplitterItem, Rectangle>>();
        readonly Dictionary<Control, int> fixedHeights = new Dictionary<Control, int>();
        SplitterItem dragSplitter;
        Point dragStart;
        int lockCount;

        public LayoutControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // Because every group scales its items to the client area, this control never needs
            // scroll bars. A DevExpress LayoutControl shows scroll bars when it is smaller than
            // its layout's minimum size.
            AutoScroll = false;
        }

        public LayoutControlGroup Root
        {
            get { return root; }
            set { if (root != null) root.RootOwner = null; root = value; if (root != null) root.RootOwner = this; Relayout(); }
        }
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public void BeginInit() { lockCount++; }
        public void EndInit() { lockCount--; Relayout(); }
        public void BeginUpdate() { lockCount++; }
        public void EndUpdate() { lockCount--; Relayout(); }

        internal void Relayout()
        {
            if (lockCount > 0) return;
            PerformLayout();
            Invalidate();
        }

        internal int FixedHeight(Control c)
        {
            bool fixedKind = (c is TextEdit && !(c is MemoEdit)) || c is CheckEdit || c is SimpleButton || c is SpinEdit || (c is LabelControl && ((LabelControl)c).AutoSize);
            if (!fixedKind) return int.MaxValue;
            int h;
            if (!fixedHeights.TryGetValue(c, out h)) { h = c.Height > 0 ? c.Height : 20; fixedHeights[c] = h; }
            return h;
        }

        internal void AddSplitter(SplitterItem s, Rectangle r) { splitters.Add(new KeyValuePair<SplitterItem, Rectangle>(s, r)); }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (root == null || lockCount > 0) return;
            paint.Clear();
            splitters.Clear();
            Rectangle r = ClientRectangle;
            root.Place(r, root.Visible, paint);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Action<Graphics> a in paint) a(e.Graphics);
        }

        SplitterItem HitSplitter(Point p)
        {
            foreach (KeyValuePair<SplitterItem, Rectangle> s in splitters) if (s.Value.Contains(p)) return s.Key;
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            dragSplitter = e.Button == MouseButtons.Left ? HitSplitter(e.Location) : null;
            dragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            SplitterItem s = dragSplitter ?? HitSplitter(e.Location);
            Cursor = s == null ? Cursors.Default : s.IsVertical ? Cursors.VSplit : Cursors.HSplit;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (dragSplitter == null) return;
            SizeF scale = dragSplitter.Parent.Scale;
            int delta = dragSplitter.IsVertical ? (int)((e.X - dragStart.X) / Math.Max(0.01f, scale.Width)) : (int)((e.Y - dragStart.Y) / Math.Max(0.01f, scale.Height));
            SplitterItem s = dragSplitter;
            dragSplitter = null;
            lockCount++;
            s.Move(delta);
            lockCount--;
            Relayout();
        }
    }
}
