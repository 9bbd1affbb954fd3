// Stand-in for DevExpress.XtraEditors drop-down editors (ComboBoxEdit, ImageComboBoxEdit, LookUpEdit, SearchLookUpEdit) and list boxes
using System;
using System.Collections;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Wraps a standard WinForms ComboBox as its inner control, whereas the DevExpress editors draw
    /// their own text box and popup.
    /// </summary>
    public abstract class ComboEditBase : PopupBaseEdit
    {
        bool filling;

        protected ComboEditBase()
        {
            ComboBox c = Combo;
            c.SelectedIndexChanged += delegate { if (!filling) OnComboSelected(c.SelectedIndex); };
            ItemsCollection().CollectionChanged += delegate { FillItems(); };
        }

        protected override Control CreateInner() { return new ComboBox(); }
        protected ComboBox Combo { get { return (ComboBox)Inner; } }
        public int SelectedIndex { get { return Combo.SelectedIndex; } set { Combo.SelectedIndex = value; } }
        public object SelectedItem { get { int i = SelectedIndex; return i < 0 ? null : ItemValue(i); } set { EditValue = value; } }
        public event EventHandler SelectedIndexChanged;

        protected abstract ItemCollectionBase ItemsCollection();
        protected abstract IList ItemList();
        protected virtual object ItemValue(int index) { return ItemList()[index]; }
        protected virtual string ItemText(int index) { return Convert.ToString(ItemList()[index]); }
        protected virtual int IndexOfValue(object value)
        {
            IList items = ItemList();
            if (items == null) return -1;
            for (int i = 0; i < items.Count; i++) if (Equals(ItemValue(i), value)) return i;
            return -1;
        }

        protected void FillItems()
        {
            filling = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                IList items = ItemList();
                if (items != null) for (int i = 0; i < items.Count; i++) Combo.Items.Add(ItemText(i));
                Combo.EndUpdate();
            }
            finally { filling = false; }
            UpdateInner();
        }

        protected virtual void OnComboSelected(int index)
        {
            IList items = ItemList();
            if (items == null || index < 0 || index >= items.Count) return;
            SetValueFromInner(ItemValue(index));
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnInnerTextChanged()
        {
            if (!filling && Combo.DropDownStyle == ComboBoxStyle.DropDown && Combo.SelectedIndex < 0) SetValueFromInner(Combo.Text);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard && AllowTyping ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            Combo.Enabled = Properties.Enabled && !Properties.ReadOnly;
            FillItems();
        }

        protected virtual bool AllowTyping { get { return true; } }

        /// <summary>
        /// Buttons in Properties.Buttons are never built in this stub, so added editor buttons do
        /// not show, while DevExpress shows them beside the text.
        /// </summary>
        protected override void BuildButtons() { }

        protected override void UpdateInner()
        {
            int i = IndexOfValue(EditValue);
            filling = true;
            try
            {
                if (i >= 0 && i < Combo.Items.Count) Combo.SelectedIndex = i;
                else { Combo.SelectedIndex = -1; if (Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = DisplayText; }
            }
            finally { filling = false; }
        }

        public override void ShowPopup() { Combo.DroppedDown = true; }
    }

    public class ComboBoxEdit : ComboEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
        protected override ItemCollectionBase ItemsCollection() { return Properties.Items; }
        protected override IList ItemList() { return Properties.Items; }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }
        protected override ItemCollectionBase ItemsCollection() { return Properties.Items; }
        protected override IList ItemList() { return Properties.Items; }
        protected override object ItemValue(int index) { return Properties.Items[index].Value; }
        protected override string ItemText(int index) { return Properties.Items[index].Description; }
        protected override bool AllowTyping { get { return false; } }
    }

    public class LookUpEditBase : ComboEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }
        protected override ItemCollectionBase ItemsCollection() { return new ItemCollectionBase(); }
        protected override IList ItemList() { return Properties.GetList(); }
        protected override object ItemValue(int index) { return Properties.GetKeyValue(index); }
        protected override string ItemText(int index) { return Properties.GetRowText(ItemList()[index]); }
        protected override bool AllowTyping { get { return false; } }
        protected override int IndexOfValue(object value)
        {
            IList list = ItemList();
            object row = Properties.GetRowByKeyValue(value);
            return list == null || row == null ? -1 : list.IndexOf(row);
        }

    }

    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
    }

    public class SearchLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSearchLookUpEdit(); }
        public new RepositoryItemSearchLookUpEdit Properties { get { return (RepositoryItemSearchLookUpEdit)base.Properties; } }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            // Searching is imitated with ComboBox autocomplete over the item texts, whereas
            // DevExpress SearchLookUpEdit opens a grid popup with a find panel.
            Combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            Combo.AutoCompleteSource = AutoCompleteSource.ListItems;
        }
    }

    public class ListBoxControl : ListBox, System.ComponentModel.ISupportInitialize
    {
        public ListBoxControl() { IntegralHeight = false; }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// BorderStyle, StyleController and Appearance are only stored and never change how this
        /// list box draws, unlike DevExpress ListBoxControl.
        /// </summary>
        public Controls.BorderStyles BorderStyle { get; set; }
        public IStyleController StyleController { get; set; }
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
