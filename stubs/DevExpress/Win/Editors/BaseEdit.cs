// Stand-in for DevExpress.XtraEditors editors (BaseEdit, TextEdit, ButtonEdit, MemoEdit, MemoExEdit, HyperLinkEdit, SpinEdit, DateEdit, CheckEdit, RadioGroup)
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public interface IStyleController
    {
        AppearanceObject Appearance { get; }
    }

    [DefaultEvent("EditValueChanged"), DefaultProperty("EditValue")]
    public class BaseEdit : Panel
    {
        RepositoryItem properties;
        object editValue;
        bool fromInner, updatingInner;
        protected Control Inner;

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.PropertiesChanged += delegate { OnPropertiesChanged(); };
            Inner = CreateInner();
            if (Inner != null) { Inner.Dock = DockStyle.Fill; Controls.Add(Inner); }
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        protected virtual Control CreateInner() { return null; }
        protected override Size DefaultSize { get { return new Size(100, 20); } }

        internal void AttachProperties(RepositoryItem item)
        {
            properties = item;
            item.PropertiesChanged += delegate { OnPropertiesChanged(); };
            OnPropertiesChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }
        /// <summary>
        /// The style controller is only stored, and its appearance is never applied in this stub,
        /// unlike DevExpress, where the controller's appearance and border settings override the
        /// editor's own.
        /// </summary>
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// Only stored; the inner control's border does not change, unlike DevExpress, where this
        /// sets the editor's border.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
        public bool ReadOnly { get { return properties.ReadOnly; } set { properties.ReadOnly = value; OnPropertiesChanged(); } }
        public virtual string DisplayText { get { return properties == null ? "" : properties.GetDisplayText(editValue); } }
        public AppearanceObject Appearance { get { return properties.Appearance; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value)) return;
                ChangingEventArgs e = new ChangingEventArgs(editValue, value);
                properties.RaiseEditValueChanging(this, e);
                if (EditValueChanging != null) EditValueChanging(this, e);
                if (e.Cancel) { if (fromInner) UpdateInnerSafe(); return; }
                editValue = e.NewValue;
                if (!fromInner) UpdateInnerSafe();
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        protected void SetValueFromInner(object value)
        {
            if (updatingInner) return;
            fromInner = true;
            try { EditValue = value; } finally { fromInner = false; }
        }

        void UpdateInnerSafe()
        {
            if (updatingInner) return;
            updatingInner = true;
            try { UpdateInner(); } finally { updatingInner = false; }
        }

        protected virtual void UpdateInner() { if (Inner != null) Inner.Text = DisplayText; }

        protected virtual void OnPropertiesChanged()
        {
            if (Inner == null) return;
            Inner.Enabled = properties.Enabled;
            UpdateInnerSafe();
        }

        public override string Text
        {
            get { return DisplayText; }
            set { EditValue = value; }
        }

        public virtual void Reset() { EditValue = null; }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); OnPropertiesChanged(); }

        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (Inner != null && Inner.CanFocus) Inner.Focus(); }
    }

    public class TextEdit : BaseEdit
    {
        string lastGoodText = "";

        public TextEdit()
        {
            Inner.TextChanged += delegate { OnInnerTextChanged(); };
            Inner.KeyPress += (s, e) => OnKeyPress(e);
            Inner.KeyDown += (s, e) => OnKeyDown(e);
            Inner.KeyUp += (s, e) => OnKeyUp(e);
            Inner.Click += (s, e) => OnClick(e);
            Inner.DoubleClick += (s, e) => OnDoubleClick(e);
            Inner.MouseUp += (s, e) => OnMouseUp(e);
            Inner.MouseDown += (s, e) => OnMouseDown(e);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        protected override Control CreateInner() { return new TextBox(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
        protected TextBox TextBox { get { return Inner as TextBox; } }

        protected virtual void OnInnerTextChanged()
        {
            string t = Inner.Text;
            if (!Properties.Mask.IsMatch(t)) { Inner.Text = lastGoodText; return; }
            lastGoodText = t;
            SetValueFromInner(ParseText(t));
        }

        protected virtual object ParseText(string text) { return text; }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox tb = TextBox;
            if (tb == null) return;
            tb.ReadOnly = Properties.ReadOnly;
            // A MaxLength of 0 gives the WinForms text box limit of 32767 characters, unlike
            // DevExpress, where 0 means the text length is not limited.
            tb.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
        }

        protected override void UpdateInner()
        {
            string t = EditValue == null || EditValue is DBNull ? "" : Convert.ToString(EditValue);
            if (Inner.Text != t) { lastGoodText = t; Inner.Text = t; }
        }
    }

    public class ButtonEdit : TextEdit
    {
        readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel();

        public ButtonEdit()
        {
            buttonPanel.Dock = DockStyle.Right;
            buttonPanel.AutoSize = true;
            buttonPanel.WrapContents = false;
            buttonPanel.Margin = Padding.Empty;
            Controls.Add(buttonPanel);
            Inner.BringToFront();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected virtual void BuildButtons()
        {
            buttonPanel.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                Button btn = new Button();
                // Kinds other than Combo and DropDown show the button's caption, or an ellipsis
                // when it has none, unlike DevExpress, which draws its own glyph for each kind,
                // such as plus, minus or close.
                btn.Text = b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown ? "▼" : string.IsNullOrEmpty(b.Caption) ? "…" : b.Caption;
                btn.Width = 20; btn.Height = Math.Max(16, Height - 2); btn.Margin = Padding.Empty;
                btn.Enabled = b.Enabled;
                btn.Image = b.Image;
                EditorButton eb = b;
                btn.Click += delegate { OnButtonClick(eb); };
                buttonPanel.Controls.Add(btn);
            }
        }

        /// <summary>
        /// No ButtonClick or ButtonPressed event is raised in this stub, unlike DevExpress
        /// ButtonEdit, whose button presses reach handlers through those events.
        /// </summary>
        protected virtual void OnButtonClick(EditorButton b) { }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (TextBox != null) TextBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            if (IsHandleCreated) BuildButtons();
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        /// <summary>
        /// Opens nothing in this stub, unlike DevExpress, where it opens the editor's drop-down
        /// window.
        /// </summary>
        public virtual void ShowPopup() { }
        protected override void OnButtonClick(EditorButton b)
        {
            if (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown) ShowPopup();
        }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        protected override Control CreateInner() { TextBox t = new TextBox(); t.Multiline = true; t.AcceptsReturn = true; t.ScrollBars = ScrollBars.Vertical; return t; }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(100, 96); } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox.ScrollBars = Properties.ScrollBars;
            TextBox.WordWrap = Properties.WordWrap;
            TextBox.AcceptsReturn = Properties.AcceptsReturn;
        }

    }

    public class MemoExEdit : PopupBaseEdit
    {
        public MemoExEdit() { Properties.Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis)); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoExEdit(); }
        public new RepositoryItemMemoExEdit Properties { get { return (RepositoryItemMemoExEdit)base.Properties; } }

        public override void ShowPopup()
        {
            using (Form f = new Form())
            {
                TextBox t = new TextBox();
                t.Multiline = true; t.Dock = DockStyle.Fill; t.ScrollBars = Properties.ScrollBars; t.WordWrap = Properties.WordWrap;
                t.Text = Convert.ToString(EditValue); t.ReadOnly = Properties.ReadOnly;
                Button ok = new Button(); ok.Text = "OK"; ok.Dock = DockStyle.Bottom; ok.DialogResult = DialogResult.OK;
                f.Controls.Add(t); f.Controls.Add(ok);
                f.AcceptButton = null; f.Size = new Size(Math.Max(Width, 300), 200); f.StartPosition = FormStartPosition.CenterParent; f.ShowInTaskbar = false;
                if (f.ShowDialog(FindForm()) == DialogResult.OK && !Properties.ReadOnly) EditValue = t.Text;
            }
        }
    }

    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            TextBox.ForeColor = Color.Blue;
            TextBox.Font = new Font(TextBox.Font, FontStyle.Underline);
            Inner.Click += delegate { if (Properties.SingleClick) ShowBrowser(); };
            Inner.DoubleClick += delegate { if (!Properties.SingleClick) ShowBrowser(); };
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
        public new RepositoryItemHyperLinkEdit Properties { get { return (RepositoryItemHyperLinkEdit)base.Properties; } }

        /// <summary>
        /// The value is started as it is, with no OpenLink event that could change or cancel the
        /// link first, unlike DevExpress HyperLinkEdit. Any failure to start it is ignored.
        /// </summary>
        public void ShowBrowser()
        {
            if (EditValue == null || EditValue is DBNull) return;
            try { System.Diagnostics.Process.Start(Convert.ToString(EditValue)); } catch (Exception) { }
        }
    }

    public class SpinEdit : BaseEdit
    {
        public SpinEdit()
        {
            NumericUpDown n = (NumericUpDown)Inner;
            n.Minimum = decimal.MinValue; n.Maximum = decimal.MaxValue; n.DecimalPlaces = 0;
            n.ValueChanged += delegate { SetValueFromInner(n.Value); };
            base.EditValue = 0m;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        protected override Control CreateInner() { return new NumericUpDown(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        public decimal Value { get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = value; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            NumericUpDown n = (NumericUpDown)Inner;
            bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
            n.Minimum = limited ? Properties.MinValue : decimal.MinValue;
            n.Maximum = limited ? Properties.MaxValue : decimal.MaxValue;
            n.Increment = Properties.Increment;
            // The number of decimal places comes from the scale of the increment: 0.25 gives 2,
            // and 1 gives whole numbers. DevExpress instead takes it from its own float and format
            // settings.
            n.DecimalPlaces = (decimal.GetBits(Properties.Increment)[3] >> 16) & 0xFF;
            n.ReadOnly = Properties.ReadOnly;
        }

        protected override void UpdateInner()
        {
            NumericUpDown n = (NumericUpDown)Inner;
            decimal v = Value;
            n.Value = Math.Min(n.Maximum, Math.Max(n.Minimum, v));
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        protected override Control CreateInner()
        {
            DateTimePicker p = new DateTimePicker();
            p.Format = DateTimePickerFormat.Short;
            p.ShowCheckBox = true;
            p.Checked = false;
            p.ValueChanged += delegate { SetValueFromInner(p.Checked ? (object)p.Value.Date : null); };
            return p;
        }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override void BuildButtons() { }
        public DateTime DateTime { get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; } set { EditValue = value; } }

        protected override void OnInnerTextChanged() { }

        protected override void UpdateInner()
        {
            DateTimePicker p = (DateTimePicker)Inner;
            if (EditValue is DateTime) { p.Value = (DateTime)EditValue; p.Checked = true; }
            else if (EditValue != null && !(EditValue is DBNull) && DateTime.TryParse(EditValue.ToString(), out DateTime d)) { p.Value = d; p.Checked = true; }
            else p.Checked = false;
        }
    }

    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            CheckBox c = (CheckBox)Inner;
            c.CheckStateChanged += delegate { SetValueFromInner(Properties.GetValue(c.CheckState)); };
            base.EditValue = false;
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        protected override Control CreateInner() { return new CheckBox(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(75, 19); } }

        public event EventHandler CheckedChanged;

        public bool Checked { get { return CheckState == CheckState.Checked; } set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; } }
        public CheckState CheckState { get { return Properties.GetCheckState(EditValue); } set { EditValue = Properties.GetValue(value); } }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; OnPropertiesChanged(); } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(this);
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            CheckBox c = (CheckBox)Inner;
            c.Text = Properties.Caption;
            c.AutoCheck = !Properties.ReadOnly;
        }

        protected override void UpdateInner() { ((CheckBox)Inner).CheckState = CheckState; }
    }

    public class RadioGroup : BaseEdit
    {
        bool building;

        public RadioGroup()
        {
            Properties.Items.CollectionChanged += delegate { BuildItems(); };
            Inner.Resize += delegate { LayoutItems(); };
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        protected override Control CreateInner() { return new Panel(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        protected override Size DefaultSize { get { return new Size(100, 96); } }

        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        void BuildItems()
        {
            building = true;
            Inner.Controls.Clear();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton rb = new RadioButton();
                rb.Text = item.Description;
                rb.AutoCheck = false;
                rb.Tag = i;
                rb.Click += delegate { if (!Properties.ReadOnly) SetValueFromInner(item.Value); UpdateInner(); };
                Inner.Controls.Add(rb);
            }
            building = false;
            LayoutItems();
            UpdateInner();
        }

        void LayoutItems()
        {
            int n = Inner.Controls.Count;
            if (n == 0 || building) return;
            int cols = Properties.Columns > 0 ? Properties.Columns : (Inner.Width >= Inner.Height * 2 ? n : 1);
            int rows = (n + cols - 1) / cols;
            int w = Math.Max(20, Inner.ClientSize.Width / cols), h = Math.Max(18, Inner.ClientSize.Height / rows);
            for (int i = 0; i < n; i++)
            {
                Control c = Inner.Controls[i];
                c.SetBounds((i % cols) * w + 2, (i / cols) * h, w - 4, h);
            }
        }

        protected override void UpdateInner()
        {
            int sel = SelectedIndex;
            foreach (RadioButton rb in Inner.Controls)
            {
                int i = (int)rb.Tag;
                rb.Checked = i == sel;
                if (i < Properties.Items.Count) rb.Enabled = Properties.Items[i].Enabled;
            }
        }

        protected override void OnPropertiesChanged()
        {
            if (Inner == null) return;
            Inner.Enabled = Properties.Enabled;
            if (Inner.Controls.Count != Properties.Items.Count) BuildItems(); else UpdateInner();
        }
    }
}
