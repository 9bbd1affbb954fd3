using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPivotGrid;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Pole kalkulowane: nowe pole obszaru danych siatki przestawnej liczone wyrażeniem z pól
    /// analizy, np. [Wartosc] / [Ilosc].
    /// </summary>
    public class AZNewField : XtraForm
    {
        private PivotGridControl pivotGrid;
        private LabelControl labelNazwa;
        private LabelControl labelWyrazenie;
        private TextEdit textNazwa;
        private MemoEdit memoWyrazenie;
        private ListBoxControl listPola;
        private SimpleButton bOK;
        private SimpleButton bAnuluj;

        public AZNewField()
        {
            InitializeComponent();
        }

        public PivotGridControl PivotGrid
        {
            get { return pivotGrid; }
            set
            {
                pivotGrid = value;
                // Clearing first stops a reassignment from listing the fields twice. The value
                // must not be null, because its Fields are read.
                listPola.Items.Clear();
                foreach (PivotGridField pole in pivotGrid.Fields)
                    listPola.Items.Add(pole.FieldName);
            }
        }

        private void listPola_DoubleClick(object sender, EventArgs e)
        {
            // The field name is appended at the end of the text, not at the cursor, wrapped in
            // brackets.
            if (listPola.SelectedItem != null)
                memoWyrazenie.Text += "[" + listPola.SelectedItem + "]";
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(textNazwa.Text) || string.IsNullOrWhiteSpace(memoWyrazenie.Text))
            {
                MSG.Informacja("Proszę podać nazwę i wyrażenie pola kalkulowanego.");
                return;
            }
            PivotGridField pole = new PivotGridField();
            pole.Caption = textNazwa.Text.Trim();
            // The name comes from the field count. For example, with 5 fields the new one is
            // Kalkulowane6.
            pole.FieldName = "Kalkulowane" + (pivotGrid.Fields.Count + 1);
            pole.Name = pole.FieldName;
            pole.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            pole.UnboundExpression = memoWyrazenie.Text.Trim();
            pole.Area = PivotArea.DataArea;
            // This is read before the Add. With two data fields, the new field gets index 2 and
            // lands last.
            pole.AreaIndex = pivotGrid.GetFieldsByArea(PivotArea.DataArea).Count;
            pole.CellFormat.FormatType = FormatType.Custom;
            pole.CellFormat.FormatString = "n2";
            pole.Visible = true;
            pivotGrid.Fields.Add(pole);
            // This closes the modal dialog. The validation branch above returns without setting
            // it, so the dialog stays open.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.labelNazwa = new DevExpress.XtraEditors.LabelControl();
            this.labelWyrazenie = new DevExpress.XtraEditors.LabelControl();
            this.textNazwa = new DevExpress.XtraEditors.TextEdit();
            this.memoWyrazenie = new DevExpress.XtraEditors.MemoEdit();
            this.listPola = new DevExpress.XtraEditors.ListBoxControl();
            this.bOK = new DevExpress.XtraEditors.SimpleButton();
            this.bAnuluj = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelNazwa.Location = new System.Drawing.Point(12, 15);
            this.labelNazwa.Text = "Nazwa pola:";
            this.textNazwa.Location = new System.Drawing.Point(110, 12);
            this.textNazwa.Size = new System.Drawing.Size(300, 22);
            this.labelWyrazenie.Location = new System.Drawing.Point(12, 48);
            this.labelWyrazenie.Text = "Wyrażenie:";
            this.memoWyrazenie.Location = new System.Drawing.Point(110, 45);
            this.memoWyrazenie.Size = new System.Drawing.Size(300, 80);
            this.listPola.Location = new System.Drawing.Point(110, 135);
            this.listPola.Size = new System.Drawing.Size(300, 140);
            this.listPola.DoubleClick += new System.EventHandler(this.listPola_DoubleClick);
            this.bOK.Location = new System.Drawing.Point(200, 285);
            this.bOK.Size = new System.Drawing.Size(100, 28);
            this.bOK.Text = "OK";
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            this.bAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bAnuluj.Location = new System.Drawing.Point(310, 285);
            this.bAnuluj.Size = new System.Drawing.Size(100, 28);
            this.bAnuluj.Text = "Anuluj";
            this.CancelButton = this.bAnuluj;
            this.ClientSize = new System.Drawing.Size(425, 325);
            this.Controls.Add(this.labelNazwa);
            this.Controls.Add(this.textNazwa);
            this.Controls.Add(this.labelWyrazenie);
            this.Controls.Add(this.memoWyrazenie);
            this.Controls.Add(this.listPola);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bAnuluj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AZNewField";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Pole kalkulowane";
            this.ResumeLayout(false);
        }
    }
}
