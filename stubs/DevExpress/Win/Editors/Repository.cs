// Stand-in for DevExpress.XtraEditors.Repository (RepositoryItem and the RepositoryItem* settings classes, RepositoryItemCollection)
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem() { Enabled = true; AutoHeight = true; AllowFocused = true; NullText = ""; }

        public string Name { get; set; }
        public object Tag { get; set; }
        public bool ReadOnly { get; set; }
        public bool Enabled { get; set; }
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }
        public string NullText { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public bool IsLoading { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler PropertiesChanged;

        public void BeginInit() { IsLoading = true; }
        public void EndInit() { IsLoading = false; OnPropertiesChanged(); }
        /// <summary>
        /// BeginUpdate is empty here. Setters that call OnPropertiesChanged (Caption, DataSource,
        /// DisplayMember, ValueMember) therefore still raise PropertiesChanged at once between
        /// BeginUpdate and EndUpdate, and nested calls are not counted. DevExpress holds those
        /// notifications until the outermost EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { OnPropertiesChanged(); }

        protected internal void OnPropertiesChanged() { if (IsLoading) return; if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty); }
        internal void RaiseEditValueChanged(object sender) { if (EditValueChanged != null) EditValueChanged(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { if (EditValueChanging != null) EditValueChanging(sender, e); }

        public virtual string GetDisplayText(object editValue)
        {
            return editValue == null || editValue is DBNull ? NullText : DisplayFormat.GetDisplayText(GetDisplayValue(editValue));
        }

        protected virtual object GetDisplayValue(object editValue) { return editValue; }

        protected virtual BaseEdit CreateEditorCore() { return new TextEdit(); }

        public BaseEdit CreateEditor()
        {
            BaseEdit e = CreateEditorCore();
            e.AttachProperties(this);
            return e;
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public RepositoryItem this[string name] { get { foreach (RepositoryItem r in List) if (r.Name == name) return r; return null; } }
        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem r in items) Add(r); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        protected override BaseEdit CreateEditorCore() { return new TextEdit(); }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Add(new EditorButton()); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        protected override BaseEdit CreateEditorCore() { return new ButtonEdit(); }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>
        /// Clears the default button inherited from RepositoryItemButtonEdit and adds none. The
        /// combo box, image combo, date, memo-popup and lookup items built on this class therefore
        /// start with an empty Buttons collection, unlike DevExpress, where these editors come with
        /// a drop-down button.
        /// </summary>
        public RepositoryItemPopupBase() { Buttons.Clear(); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        protected override BaseEdit CreateEditorCore() { return new ComboBoxEdit(); }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object SmallImages { get; set; }
        protected override object GetDisplayValue(object editValue)
        {
            ImageComboBoxItem i = Items.GetItem(editValue);
            return i == null ? editValue : i.Description;
        }
        protected override BaseEdit CreateEditorCore() { return new ImageComboBoxEdit(); }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        protected override BaseEdit CreateEditorCore() { return new DateEdit(); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        /// <summary>
        /// The spin item likewise ends up with no buttons in this stub, whereas the DevExpress spin
        /// editor has an up/down spin button by default.
        /// </summary>
        public RepositoryItemSpinEdit() { Buttons.Clear(); }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        protected override BaseEdit CreateEditorCore() { return new SpinEdit(); }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        protected override BaseEdit CreateEditorCore() { return new MemoEdit(); }
    }

    public class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        protected override BaseEdit CreateEditorCore() { return new MemoExEdit(); }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemHyperLinkEdit() { Buttons.Clear(); }
        public bool SingleClick { get; set; }
        public string Caption { get; set; }
        protected override BaseEdit CreateEditorCore() { return new HyperLinkEdit(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "";
        public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public event EventHandler CheckedChanged;
        internal void RaiseCheckedChanged(object sender) { if (CheckedChanged != null) CheckedChanged(sender, EventArgs.Empty); }

        public CheckState GetCheckState(object value)
        {
            if (RadioGroupItemCollection.RadioValueEquals(value, ValueChecked)) return CheckState.Checked;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            return CheckState.Unchecked;
        }

        public object GetValue(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : ValueUnchecked;
        }

        protected override object GetDisplayValue(object editValue) { return GetCheckState(editValue) == CheckState.Checked ? "Tak" : "Nie"; }
        protected override BaseEdit CreateEditorCore() { return new CheckEdit(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        protected override object GetDisplayValue(object editValue)
        {
            int i = Items.GetItemIndexByValue(editValue);
            return i < 0 ? editValue : Items[i].Description;
        }
        protected override BaseEdit CreateEditorCore() { return new RadioGroup(); }
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        object dataSource;
        string displayMember = "", valueMember = "";
        public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value; OnPropertiesChanged(); } }

        internal IList GetList()
        {
            object ds = dataSource;
            if (ds == null) return null;
            return ListBindingHelper.GetList(ds) as IList;
        }

        internal static object GetField(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            if (pd != null) return pd.GetValue(row);
            if (member == "This") return row;
            System.Reflection.PropertyInfo pi = row.GetType().GetProperty(member);
            return pi == null ? null : pi.GetValue(row, null);
        }

        public object GetRowByKeyValue(object keyValue)
        {
            IList list = GetList();
            if (list == null) return null;
            foreach (object row in list)
            {
                object v = GetField(row, ValueMember);
                if (Equals(v, keyValue) || (v != null && keyValue != null && !(v is string) && v.ToString() == keyValue.ToString())) return row;
            }
            return null;
        }

        public object GetKeyValue(int rowIndex)
        {
            IList list = GetList();
            return list == null || rowIndex < 0 || rowIndex >= list.Count ? null : GetField(list[rowIndex], ValueMember);
        }

        public string GetRowText(object row) { return Convert.ToString(GetField(row, DisplayMember)); }

        protected override object GetDisplayValue(object editValue)
        {
            object row = GetRowByKeyValue(editValue);
            return row == null ? (GetList() == null ? editValue : null) : GetField(row, DisplayMember);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;

        public void PopulateColumns()
        {
            Columns.Clear();
            IList list = GetList();
            if (list == null) return;
            foreach (PropertyDescriptor pd in ListBindingHelper.GetListItemProperties(list))
                Columns.Add(new LookUpColumnInfo(pd.Name, 20, pd.DisplayName));
        }

        protected override BaseEdit CreateEditorCore() { return new LookUpEdit(); }
    }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemLookUpEditBase
    {
        public Component PopupView { get; set; }
        protected override BaseEdit CreateEditorCore() { return new SearchLookUpEdit(); }
    }
}
