// Stand-in for DevExpress.Utils appearance and common enums (AppearanceObject, TextOptions, DefaultBoolean, alignments, formats)
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum HKeyPrefix { Default, None, Show, Hide }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
        public HKeyPrefix HotkeyPrefix { get; set; }

        public StringFormat GetStringFormat()
        {
            StringFormat f = new StringFormat();
            f.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            f.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            return f;
        }

        public void Assign(TextOptions o)
        {
            HAlignment = o.HAlignment; VAlignment = o.VAlignment; WordWrap = o.WordWrap; Trimming = o.Trimming; HotkeyPrefix = o.HotkeyPrefix;
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }

        public virtual void Assign(AppearanceOptions o)
        {
            UseBackColor = o.UseBackColor; UseForeColor = o.UseForeColor; UseBorderColor = o.UseBorderColor;
            UseFont = o.UseFont; UseTextOptions = o.UseTextOptions; UseImage = o.UseImage;
        }
    }

    public class AppearanceOptionsEx : AppearanceOptions
    {
        public bool HighPriority { get; set; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject
    {
        Color backColor, backColor2, foreColor, borderColor;
        Font font;

        public AppearanceObject() { Options = CreateOptions(); TextOptions = new TextOptions(); }
        public AppearanceObject(string name) : this() { Name = name; }

        protected virtual AppearanceOptions CreateOptions() { return new AppearanceOptions(); }

        public event EventHandler Changed;
        public string Name { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
        public Font Font { get { return font ?? System.Windows.Forms.Control.DefaultFont; } set { font = value; Options.UseFont = value != null; OnChanged(); } }
        public float FontSizeDelta { get; set; }
        public FontStyle FontStyleDelta { get; set; }

        protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public Font GetFont() { return Font; }
        public Color GetBackColor() { return backColor; }
        public Color GetForeColor() { return foreColor; }

        public virtual void Reset()
        {
            backColor = backColor2 = foreColor = borderColor = Color.Empty;
            font = null; Image = null;
            Options.Assign(new AppearanceOptions());
            TextOptions.Assign(new TextOptions());
            OnChanged();
        }

        public virtual void Assign(AppearanceObject o)
        {
            if (o == null) return;
            backColor = o.backColor; backColor2 = o.backColor2; foreColor = o.foreColor; borderColor = o.borderColor;
            font = o.font; Image = o.Image; GradientMode = o.GradientMode;
            Options.Assign(o.Options);
            TextOptions.Assign(o.TextOptions);
            OnChanged();
        }
    }

    public class AppearanceObjectEx : AppearanceObject
    {
        protected override AppearanceOptions CreateOptions() { return new AppearanceOptionsEx(); }
        public new AppearanceOptionsEx Options { get { return (AppearanceOptionsEx)base.Options; } }
    }

    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }

    public class FormatInfo
    {
        public FormatInfo() { }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }

        public virtual string GetDisplayText(object val)
        {
            if (val == null || val is DBNull) return "";
            if (!string.IsNullOrEmpty(FormatString))
            {
                string fs = FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}";
                try { return string.Format(Format ?? System.Globalization.CultureInfo.CurrentCulture, fs, val); } catch (FormatException) { }
            }
            return Convert.ToString(val);
        }

        public void Assign(FormatInfo f)
        {
            FormatType = f.FormatType; FormatString = f.FormatString; Format = f.Format;
        }

        public void Reset() { FormatType = FormatType.None; FormatString = ""; Format = null; }
    }

    public class DXMouseEventArgs : System.Windows.Forms.MouseEventArgs
    {
        public DXMouseEventArgs(System.Windows.Forms.MouseButtons buttons, int clicks, int x, int y, int delta) : base(buttons, clicks, x, y, delta) { }
        public bool Handled { get; set; }

        public static DXMouseEventArgs GetMouseArgs(System.Windows.Forms.MouseEventArgs e)
        {
            DXMouseEventArgs dx = e as DXMouseEventArgs;
            return dx ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get { return new OptionsLayoutBase(); } }
        public string LayoutVersion { get; set; } = "";
    }
}
