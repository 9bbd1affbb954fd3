// Stand-in for DevExpress.XtraEditors.Controls and Mask (EditorButton, item types, style enums, changing events)
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, DropDown, Plus, Minus, Delete, OK, Undo, Redo, Search, Clear }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum FilterButtonShowMode { Default, SmartTag, Button }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Visible = true; Enabled = true; Caption = ""; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
        public Image Image { get; set; }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton button) { return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { foreach (EditorButton b in buttons) List.Add(b); }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ItemCollectionBase : CollectionBase
    {
        public event EventHandler CollectionChanged;
        protected override void OnInsertComplete(int index, object value) { Changed(); }
        protected override void OnRemoveComplete(int index, object value) { Changed(); }
        protected override void OnClearComplete() { Changed(); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { Changed(); }
        void Changed() { if (CollectionChanged != null) CollectionChanged(this, EventArgs.Empty); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public void Remove(object item) { List.Remove(item); }
    }

    public class ComboBoxItemCollection : ItemCollectionBase
    {
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (object o in items) List.Add(o); }
        public void AddRange(ICollection items) { foreach (object o in items) List.Add(o); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so each item that Add or AddRange
        /// puts in raises CollectionChanged at once, whereas in DevExpress they hold change
        /// notifications until EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() : this("", null, -1) { }
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        public ImageComboBoxItem(string description, object value) : this(description, value, -1) { }
        public ImageComboBoxItem(object value) : this(Convert.ToString(value), value, -1) { }
        public string Description { get; set; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Description; }
    }

    public class ImageComboBoxItemCollection : ComboBoxItemCollection
    {
        public new ImageComboBoxItem this[int index] { get { return (ImageComboBoxItem)List[index]; } }
        public void AddRange(ImageComboBoxItem[] items) { foreach (ImageComboBoxItem i in items) List.Add(i); }
        public ImageComboBoxItem GetItem(object value)
        {
            foreach (ImageComboBoxItem i in List) if (Equals(i.Value, value) || (i.Value != null && value != null && i.Value.ToString() == value.ToString())) return i;
            return null;
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() : this(null, "") { }
        public RadioGroupItem(object value, string description) : this(value, description, true) { }
        public RadioGroupItem(object value, string description, bool enabled) { Value = value; Description = description; Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
        public override string ToString() { return Description; }
    }

    public class RadioGroupItemCollection : ItemCollectionBase
    {
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem item) { return List.Add(item); }
        public void AddRange(RadioGroupItem[] items) { foreach (RadioGroupItem i in items) List.Add(i); }
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < List.Count; i++) if (RadioValueEquals(this[i].Value, value)) return i;
            return -1;
        }
        internal static bool RadioValueEquals(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try { return Convert.ToDecimal(a) == Convert.ToDecimal(b); } catch (Exception) { return a.ToString() == b.ToString(); }
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this("", 20, "") { }
        public LookUpColumnInfo(string fieldName) : this(fieldName, 20, fieldName) { }
        public LookUpColumnInfo(string fieldName, int width) : this(fieldName, width, fieldName) { }
        public LookUpColumnInfo(string fieldName, int width, string caption) { FieldName = fieldName; Width = width; Caption = caption; Visible = true; }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName, 20, caption) { }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
    }

    public class LookUpColumnInfoCollection : ItemCollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }
        public LookUpColumnInfo this[string fieldName] { get { foreach (LookUpColumnInfo c in List) if (c.FieldName == fieldName) return c; return null; } }
        public int Add(LookUpColumnInfo column) { return List.Add(column); }
        public void AddRange(LookUpColumnInfo[] columns) { foreach (LookUpColumnInfo c in columns) List.Add(c); }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; }

        public bool IsMatch(string text)
        {
            // Only RegEx masks are tested. Numeric, DateTime, Simple and the other mask types
            // always pass in this stub, while DevExpress enforces them as the user types.
            if (MaskType != MaskType.RegEx || string.IsNullOrEmpty(EditMask) || string.IsNullOrEmpty(text)) return true;
            return System.Text.RegularExpressions.Regex.IsMatch(text, "^(" + EditMask + ")$");
        }
    }
}
