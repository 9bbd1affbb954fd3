/*
 * Edits the conditional formatting of one pivot grid data field directly in the grid's
 * FormatConditions. Changes take effect at once, and closing the window undoes nothing. The combo
 * lists the display names of FormatConditionEnumEx except Żaden, and Warunek maps the chosen
 * position to a FormatConditionEnum. The list holds one FormatCondition wrapper for each condition
 * of this field. Adding or removing a condition changes the grid's collection and then rebuilds
 * the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    /// <summary>
    /// Formatowanie warunkowe pola obszaru danych: lista warunków pola (FormatCondition),
    /// dodanie warunku z kolorem tła komórek i usunięcie wybranego.
    /// </summary>
    public class frmStyleConditions : XtraForm
    {
        private PivotGridField field;
        private ListBoxControl listWarunki;
        private ComboBoxEdit comboWarunek;
        private TextEdit textWartosc1;
        private TextEdit textWartosc2;
        private SimpleButton bKolor;
        private SimpleButton bDodaj;
        private SimpleButton bUsun;
        private SimpleButton bZamknij;

        public frmStyleConditions(FormStartPosition startPosition, PivotGridField _field)
        {
            field = _field;
            InitializeComponent();
            StartPosition = startPosition;
            Text = "Formatowanie warunkowe: " + field.Caption;
            // Enum.GetValues orders values by their underlying value, and that order, minus Żaden,
            // must match the array in Warunek position by position.
            foreach (FormatConditionEnumEx warunek in Enum.GetValues(typeof(FormatConditionEnumEx)))
            {
                if (warunek != FormatConditionEnumEx.Żaden)
                    comboWarunek.Properties.Items.Add(ResFinder.GetDisplayName(warunek));
            }
            // Selecting the first item means Dodaj never passes -1 to Warunek.
            comboWarunek.SelectedIndex = 0;
            WczytajWarunki();
        }

        private void WczytajWarunki()
        {
            listWarunki.Items.Clear();
            // Conditions that belong to other fields stay in the grid but are not listed here.
            foreach (PivotGridStyleFormatCondition condition in field.PivotGrid.FormatConditions)
            {
                if (condition.Field == field)
                    listWarunki.Items.Add(new FormatCondition(condition));
            }
        }

        private static FormatConditionEnum Warunek(int indeks)
        {
            // The mapping is by position only and has eight entries, so the combo must not list
            // more than eight conditions.
            FormatConditionEnum[] warunki = { FormatConditionEnum.Equal, FormatConditionEnum.NotEqual, FormatConditionEnum.Between,
                                               FormatConditionEnum.NotBetween, FormatConditionEnum.Less, FormatConditionEnum.Greater,
                                               FormatConditionEnum.GreaterOrEqual, FormatConditionEnum.LessOrEqual };
            return warunki[indeks];
        }

        private void bKolor_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current color, and the chosen color stays on the button for
            // later conditions.
            using (ColorDialog dialog = new ColorDialog { Color = bKolor.Appearance.BackColor })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    bKolor.Appearance.BackColor = dialog.Color;
            }
        }

        /// <summary>
        /// Granice przedziału są zapisywane poszerzone o 1 (Pomiędzy 10 i 20 jako 9 i 21), tak jak
        /// FormatCondition je pokazuje.
        /// </summary>
        private void bDodaj_Click(object sender, EventArgs e)
        {
            FormatConditionEnum warunek = Warunek(comboWarunek.SelectedIndex);
            // Only Between and NotBetween use the second value; in every other case textWartosc2
            // is ignored.
            bool przedzial = warunek == FormatConditionEnum.Between || warunek == FormatConditionEnum.NotBetween;
            decimal wartosc1, wartosc2 = 0;
            // decimal.TryParse follows the current culture, so the decimal separator matches the
            // system settings; the second box is parsed only for a range.
            if (!decimal.TryParse(textWartosc1.Text, out wartosc1) || (przedzial && !decimal.TryParse(textWartosc2.Text, out wartosc2)))
            {
                MSG.Informacja("Proszę podać wartość liczbową warunku.");
                return;
            }
            PivotGridStyleFormatCondition condition = new PivotGridStyleFormatCondition();
            condition.Field = field;
            condition.Condition = warunek;
            // Single-value conditions keep the value as typed, for example Greater 5 stays 5,
            // while a range is widened, so NotBetween 0 and 100 becomes -1 and 101.
            condition.Value1 = przedzial ? wartosc1 - 1 : wartosc1;
            if (przedzial)
                condition.Value2 = wartosc2 + 1;
            condition.Appearance.BackColor = bKolor.Appearance.BackColor;
            // Without UseBackColor the grid ignores the back color set above.
            condition.Appearance.Options.UseBackColor = true;
            field.PivotGrid.FormatConditions.Add(condition);
            WczytajWarunki();
        }

        private void bUsun_Click(object sender, EventArgs e)
        {
            FormatCondition wybrany = listWarunki.SelectedItem as FormatCondition;
            if (wybrany == null)
                return;
            // The wrapper carries the grid's own condition object, and that object is what gets
            // removed.
            field.PivotGrid.FormatConditions.Remove(wybrany.StyleCondition);
            WczytajWarunki();
        }

        private void InitializeComponent()
        {
            this.listWarunki = new DevExpress.XtraEditors.ListBoxControl();
            this.comboWarunek = new DevExpress.XtraEditors.ComboBoxEdit();
            this.textWartosc1 = new DevExpress.XtraEditors.TextEdit();
            this.textWartosc2 = new DevExpress.XtraEditors.TextEdit();
            this.bKolor = new DevExpress.XtraEditors.SimpleButton();
            this.bDodaj = new DevExpress.XtraEditors.SimpleButton();
            this.bUsun = new DevExpress.XtraEditors.SimpleButton();
            this.bZamknij = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.listWarunki.Location = new System.Drawing.Point(12, 12);
            this.listWarunki.Size = new System.Drawing.Size(400, 150);
            this.comboWarunek.Location = new System.Drawing.Point(12, 172);
            this.comboWarunek.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboWarunek.Size = new System.Drawing.Size(150, 22);
            this.textWartosc1.Location = new System.Drawing.Point(170, 172);
            this.textWartosc1.Size = new System.Drawing.Size(75, 22);
            this.textWartosc2.Location = new System.Drawing.Point(250, 172);
            this.textWartosc2.Size = new System.Drawing.Size(75, 22);
            this.bKolor.Appearance.BackColor = System.Drawing.Color.LightGreen;
            this.bKolor.Location = new System.Drawing.Point(332, 170);
            this.bKolor.Size = new System.Drawing.Size(80, 26);
            this.bKolor.Text = "Kolor...";
            this.bKolor.Click += new System.EventHandler(this.bKolor_Click);
            this.bDodaj.Location = new System.Drawing.Point(12, 210);
            this.bDodaj.Size = new System.Drawing.Size(100, 28);
            this.bDodaj.Text = "Dodaj";
            this.bDodaj.Click += new System.EventHandler(this.bDodaj_Click);
            this.bUsun.Location = new System.Drawing.Point(120, 210);
            this.bUsun.Size = new System.Drawing.Size(100, 28);
            this.bUsun.Text = "Usuń";
            this.bUsun.Click += new System.EventHandler(this.bUsun_Click);
            this.bZamknij.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bZamknij.Location = new System.Drawing.Point(312, 210);
            this.bZamknij.Size = new System.Drawing.Size(100, 28);
            this.bZamknij.Text = "Zamknij";
            this.CancelButton = this.bZamknij;
            this.ClientSize = new System.Drawing.Size(425, 250);
            this.Controls.Add(this.listWarunki);
            this.Controls.Add(this.comboWarunek);
            this.Controls.Add(this.textWartosc1);
            this.Controls.Add(this.textWartosc2);
            this.Controls.Add(this.bKolor);
            this.Controls.Add(this.bDodaj);
            this.Controls.Add(this.bUsun);
            this.Controls.Add(this.bZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStyleConditions";
            this.ResumeLayout(false);
        }
    }
}
