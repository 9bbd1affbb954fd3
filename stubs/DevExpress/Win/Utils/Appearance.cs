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

        public virtual void Assign(AppearanceOptions o)
        {
            UseBackColor = o.UseBackColor; UseForeColor = o.UseForeColor; UseBorderColor = o.UseBorderColor;
            UseFont = o.UseFont; UseTextOptions = o.UseTextOptions;
        }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AppearanceObject
    {
        Color backColor, foreColor, borderColor;
        Font font;

        public AppearanceObject() { Options = new AppearanceOptions(); TextOptions = new TextOptions(); }
        public AppearanceObject(string name) : this() { Name = name; }

        public event EventHandler Changed;
        public string Name { get; set; }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = true; OnChanged(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = true; OnChanged(); } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = true; OnChanged(); } }
        public Font Font { get { return font ?? System.Windows.Forms.Control.DefaultFont; } set { font = value; Options.UseFont = value != null; OnChanged(); } }

        protected void OnChanged() { if (Changed != null) Changed(this, EventArgs.Empty); }

        public virtual void Reset()
        {
            backColor = foreColor = borderColor = Color.Empty;
            font = null;
            Options.Assign(new AppearanceOptions());
            TextOptions.Assign(new TextOptions());
            OnChanged();
        }

        public virtual void Assign(AppearanceObject o)
        {
            if (o == null) return;
            backColor = o.backColor; foreColor = o.foreColor; borderColor = o.borderColor;
            font = o.font;
            Options.Assign(o.Options);
            TextOptions.Assign(o.TextOptions);
            OnChanged();
        }
    }

    public class AppearanceObjectEx : AppearanceObject { }

    public class FormatInfo
    {
        public FormatInfo() { }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        public bool IsEmpty { get { return FormatType == FormatType.None && string.IsNullOrEmpty(FormatString); } }

        /// <summary>
        /// FormatString is applied whatever FormatType says, and a string that string.Format
        /// rejects falls back to Convert.ToString, whereas DevExpress applies FormatString only
        /// when FormatType is not None.
        /// </summary>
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

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get { return new OptionsLayoutBase(); } }
    }
}
