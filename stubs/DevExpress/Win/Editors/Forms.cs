// Stand-in for DevExpress.XtraEditors forms and plain controls (XtraForm, XtraUserControl, XtraMessageBox, SimpleButton, LabelControl, PanelControl, GroupControl, SplitContainerControl)
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public class FormIconOptions
    {
        readonly Form form;
        public FormIconOptions(Form form) { this.form = form; }
        public Icon Icon { get { return form.Icon; } set { if (value != null) form.Icon = value; } }
        public Image Image { get; set; }
        public bool ShowIcon { get { return form.ShowIcon; } set { form.ShowIcon = value; } }
    }

    public class XtraForm : Form
    {
        public XtraForm() { IconOptions = new FormIconOptions(this); LookAndFeel = new UserLookAndFeel(this); }
        public FormIconOptions IconOptions { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
        /// <summary>
        /// Appearance is kept but never applied to the form, and LookAndFeel brings no skin, unlike
        /// DevExpress XtraForm.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { LookAndFeel = new UserLookAndFeel(this); }
        public UserLookAndFeel LookAndFeel { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    public static class XtraMessageBox
    {
        /// <summary>
        /// Every overload shows the plain system MessageBox rather than a skinned DevExpress
        /// dialog.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
    }

    public class SimpleButtonImageOptions
    {
        readonly SimpleButton owner;
        ImageLocation location;
        public SimpleButtonImageOptions(SimpleButton owner) { this.owner = owner; }
        public Image Image { get { return owner.Image; } set { owner.Image = value; } }
        /// <summary>
        /// ImageList and ImageIndex are only stored, and the button does not take its image from
        /// them as DevExpress does.
        /// </summary>
        public object ImageList { get; set; }
        public int ImageIndex { get; set; } = -1;
        public ImageLocation Location { get { return location; } set { location = value; owner.ApplyImageLocation(value); } }
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { ImageOptions = new SimpleButtonImageOptions(this); }
        public SimpleButtonImageOptions ImageOptions { get; private set; }
        public ImageLocation ImageLocation { get { return ImageOptions.Location; } set { ImageOptions.Location = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        public BorderStyles ButtonStyle { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);

        internal void ApplyImageLocation(ImageLocation l)
        {
            // Only MiddleLeft and MiddleRight put the image beside the text. TopCenter and
            // BottomCenter overlay it, and every other location falls back to a centred overlay,
            // while DevExpress puts TopCenter and BottomCenter images above or below the text.
            ImageAlign = l == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : l == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight
                : l == ImageLocation.TopCenter ? ContentAlignment.TopCenter : l == ImageLocation.BottomCenter ? ContentAlignment.BottomCenter : ContentAlignment.MiddleCenter;
            TextImageRelation = l == ImageLocation.MiddleLeft ? TextImageRelation.ImageBeforeText : l == ImageLocation.MiddleRight ? TextImageRelation.TextBeforeImage : TextImageRelation.Overlay;
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += delegate { ApplyAppearance(); };
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// Horizontal and Vertical both just turn AutoSize on and read back as Default, so Vertical
        /// does not wrap text to a fixed width as it does in DevExpress.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; } set { AutoSize = value != LabelAutoSizeMode.None; } }
        public BorderStyles BorderStyle { get; set; }

        void ApplyAppearance()
        {
            if (Appearance.Options.UseFont) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor) ForeColor = Appearance.ForeColor;
            if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseTextOptions && !AutoSize) ApplyAlign();
            base.OnPaint(e);
        }

        void ApplyAlign()
        {
            HorzAlignment h = Appearance.TextOptions.HAlignment;
            TextAlign = h == HorzAlignment.Center ? ContentAlignment.MiddleCenter : h == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl() { Appearance.Changed += delegate { if (Appearance.Options.UseBackColor) BackColor = Appearance.BackColor; }; }
        /// <summary>
        /// Every style but NoBorder becomes a single-line border, whereas DevExpress draws Default
        /// and the other styles with the skin.
        /// </summary>
        public new BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
        BorderStyles borderStyle;
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
        public Image ContentImage { get { return BackgroundImage; } set { BackgroundImage = value; BackgroundImageLayout = ImageLayout.Zoom; } }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class GroupControl : PanelControl
    {
        public GroupControl() { Padding = new Padding(2, 22, 2, 2); base.BorderStyle = BorderStyles.Simple; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; Padding = new Padding(2, value ? 22 : 2, 2, 2); Invalidate(); } }
        bool showCaption = true;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!showCaption) return;
            Rectangle r = new Rectangle(0, 0, Width, 20);
            using (Brush b = new SolidBrush(SystemColors.ControlLight)) e.Graphics.FillRectangle(b, r);
            Font f = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font;
            TextRenderer.DrawText(e.Graphics, Text, f, new Rectangle(4, 0, Width - 8, 20), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        bool horizontal = true;
        int position = -1;

        public SplitContainerControl() { Orientation = Orientation.Vertical; SplitterMoved += delegate { if (IsHandleCreated) position = SplitterDistance; }; }

        public bool Horizontal { get { return horizontal; } set { horizontal = value; Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplyPosition(); } }
        public int SplitterPosition { get { return position < 0 ? SplitterDistance : position; } set { position = value; ApplyPosition(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        void ApplyPosition()
        {
            int size = Orientation == Orientation.Vertical ? Width : Height;
            if (position >= 0 && position < size - SplitterWidth) { try { SplitterDistance = Math.Max(position, Panel1MinSize); } catch (Exception) { } }
        }

        protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); ApplyPosition(); }

        public void BeginInit() { }
        public void EndInit() { ApplyPosition(); }
    }
}
