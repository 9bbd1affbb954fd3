/*
 * Lets the user choose a named time range from a lookup and fills the two date editors with the
 * matching from and to dates. The constructor builds the designer controls, then loads the lookup
 * with 22 entries whose ids 0 to 21 are also the case labels of lookUpZakres_EditValueChanged,
 * which the designer wires to the lookup's change event. Callers read the chosen id and both dates
 * through the three read-only Ret properties. Month, quarter and year ranges take the current year
 * from the clock at the moment the selection changes.
 */
using System;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public partial class ZakresCzasu : UserControl
    {
        /// <summary>
        /// Creates the control with 'Pełny zakres' (id 0) selected as the starting range.
        /// </summary>
        public ZakresCzasu()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because lookUpZakres is only created there; running
            // it earlier would hit a null field.
            InitComboZakres();
        }

        /// <summary>
        /// Returns the ID of the selected entry, since ValueMember is ID; Convert.ToInt32 turns a
        /// null EditValue into 0, the same id as 'Pełny zakres'.
        /// </summary>
        public Int32 RetRodzajZakresu
        {
            get
            {
                return Convert.ToInt32(lookUpZakres.EditValue);
            }
        }

        /// <summary>
        /// Formats the start date with the current culture's short date pattern; when the editor is
        /// empty, as after id 0, Convert.ToDateTime(null) yields DateTime.MinValue, so callers get
        /// the short string for 1 January of year 1 and not an empty value.
        /// </summary>
        public String RetDataOD
        {
            get
            {
                return Convert.ToDateTime(dateOD.EditValue).ToShortDateString();
            }
        }

        /// <summary>
        /// Same conversion for the end date, including the DateTime.MinValue result when the editor
        /// is empty.
        /// </summary>
        public String RetDataDO
        {
            get
            {
                return Convert.ToDateTime(dateDO.EditValue).ToShortDateString();
            }
        }

        /// <summary>
        /// Binds the lookup to the fixed list: NAZWA is the text shown, ID becomes EditValue, and
        /// the header row is hidden.
        /// </summary>
        private void InitComboZakres()
        {
            lookUpZakres.Properties.DataSource = InitComboSource();
            lookUpZakres.Properties.PopulateColumns();
            lookUpZakres.Properties.DisplayMember = "NAZWA";
            lookUpZakres.Properties.ValueMember = "ID";
            lookUpZakres.Properties.Columns.Add(new LookUpColumnInfo("ID", 10, "ID"));
            lookUpZakres.Properties.Columns.Add(new LookUpColumnInfo("NAZWA", 100, ""));
            lookUpZakres.Properties.Columns[0].Visible = false;
            lookUpZakres.Properties.ShowHeader = false;
            // Selects id 0, 'Pełny zakres', as the starting range.
            lookUpZakres.EditValue = 0;
        }

        /// <summary>
        /// Builds the fixed choices in display order; each id is matched by a case in
        /// lookUpZakres_EditValueChanged, so adding, removing or renumbering an entry here needs
        /// the same change in that switch, or the id falls to the default branch and leaves the
        /// dates untouched.
        /// </summary>
        private SortableBindingList<ListComboZakresCzasu> InitComboSource()
        {
            SortableBindingList<ListComboZakresCzasu> lista = new SortableBindingList<ListComboZakresCzasu>();
            ListComboZakresCzasu a = new ListComboZakresCzasu(0, "Pełny zakres");
            lista.Add(a);
            a = new ListComboZakresCzasu(1, "dowolny zakres");
            lista.Add(a);
            a = new ListComboZakresCzasu(2, "bieżący dzień");
            lista.Add(a);
            a = new ListComboZakresCzasu(3, "ostatni tydzień");
            lista.Add(a);
            a = new ListComboZakresCzasu(4, "bieżący miesiąc");
            lista.Add(a);
            a = new ListComboZakresCzasu(5, "bieżący rok");
            lista.Add(a);
            a = new ListComboZakresCzasu(6, "styczeń");
            lista.Add(a);
            a = new ListComboZakresCzasu(7, "luty");
            lista.Add(a);
            a = new ListComboZakresCzasu(8, "marzec");
            lista.Add(a);
            a = new ListComboZakresCzasu(9, "kwiecień");
            lista.Add(a);
            a = new ListComboZakresCzasu(10, "maj");
            lista.Add(a);
            a = new ListComboZakresCzasu(11, "czerwiec");
            lista.Add(a);
            a = new ListComboZakresCzasu(12, "lipiec");
            lista.Add(a);
            a = new ListComboZakresCzasu(13, "sierpień");
            lista.Add(a);
            a = new ListComboZakresCzasu(14, "wrzesień");
            lista.Add(a);
            a = new ListComboZakresCzasu(15, "październik");
            lista.Add(a);
            a = new ListComboZakresCzasu(16, "listopad");
            lista.Add(a);
            a = new ListComboZakresCzasu(17, "grudzień");
            lista.Add(a);
            a = new ListComboZakresCzasu(18, "1 kwartał");
            lista.Add(a);
            a = new ListComboZakresCzasu(19, "2 kwartał");
            lista.Add(a);
            a = new ListComboZakresCzasu(20, "3 kwartał");
            lista.Add(a);
            a = new ListComboZakresCzasu(21, "4 kwartał");
            lista.Add(a);
            return lista;
        }

        private bool UserChangeDate = false;

        /// <summary>
        /// Recomputes both dates whenever the selected range changes, but only while UserChangeDate
        /// is false.
        /// </summary>
        private void lookUpZakres_EditValueChanged(object sender, EventArgs e)
        {
            if (!UserChangeDate)
            {
                DateTime dataOD;
                DateTime dataDO;
                // The unboxing cast needs EditValue to hold a boxed Int32; each case writes both
                // editors so the pair describes one range.
                switch ((int)lookUpZakres.EditValue)
                {
                    // Full range: both editors are cleared, so RetDataOD and RetDataDO fall back
                    // to DateTime.MinValue.
                    case 0:
                        dateOD.EditValue = null;
                        dateDO.EditValue = null;
                        break;
                    // Ids 1 and 2 set the same one-day range, today to today.
                    case 1:
                        dateOD.EditValue = DateTime.Today;
                        dateDO.EditValue = DateTime.Today;
                        break;
                    case 2:
                        dateOD.EditValue = DateTime.Today;
                        dateDO.EditValue = DateTime.Today;
                        break;
                    // Seven days including today: on 10 March the range is 4 March to 10 March.
                    case 3:
                        dateOD.EditValue = DateTime.Today.AddDays(-6);
                        dateDO.EditValue = DateTime.Today;
                        break;
                    // Current month: from the first of this month, where subtracting Day - 1 = 0
                    // days keeps it, to the day before the first of next month; in February 2024
                    // that gives 1 to 29 February.
                    case 4:
                        DateTime miesiacOD = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                        miesiacOD = miesiacOD.AddDays(-(miesiacOD.Day - 1));
                        DateTime miesiacDO = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = miesiacOD;
                        dateDO.EditValue = miesiacDO;
                        break;
                    // Whole current year, 1 January to 31 December.
                    case 5:
                        dateOD.EditValue = new DateTime(DateTime.Now.Year, 1, 1);
                        dateDO.EditValue = new DateTime(DateTime.Now.Year, 12, 31);
                        break;
                    // Ids 6 to 17 repeat one pattern for months 1 to 12 of the current year: start
                    // on day 1 and end one day before the first of the following month, so
                    // February gets 28 or 29 days as the year requires.
                    case 6:
                        DateTime styczenOD = new DateTime(DateTime.Now.Year, 1, 1);
                        styczenOD = styczenOD.AddDays(-(styczenOD.Day - 1));
                        DateTime styczenDO = (new DateTime(DateTime.Now.Year, 1, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = styczenOD;
                        dateDO.EditValue = styczenDO;
                        break;
                    case 7:
                        DateTime lutyOD = new DateTime(DateTime.Now.Year, 2, 1);
                        lutyOD = lutyOD.AddDays(-(lutyOD.Day - 1));
                        DateTime lutyDO = (new DateTime(DateTime.Now.Year, 2, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = lutyOD;
                        dateDO.EditValue = lutyDO;
                        break;
                    case 8:
                        DateTime marzecOD = new DateTime(DateTime.Now.Year, 3, 1);
                        marzecOD = marzecOD.AddDays(-(marzecOD.Day - 1));
                        DateTime marzecDO = (new DateTime(DateTime.Now.Year, 3, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = marzecOD;
                        dateDO.EditValue = marzecDO;
                        break;
                    case 9:
                        DateTime kwiecienOD = new DateTime(DateTime.Now.Year, 4, 1);
                        kwiecienOD = kwiecienOD.AddDays(-(kwiecienOD.Day - 1));
                        DateTime kwiecienDO = (new DateTime(DateTime.Now.Year, 4, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = kwiecienOD;
                        dateDO.EditValue = kwiecienDO;
                        break;
                    case 10:
                        DateTime majOD = new DateTime(DateTime.Now.Year, 5, 1);
                        majOD = majOD.AddDays(-(majOD.Day - 1));
                        DateTime majDO = (new DateTime(DateTime.Now.Year, 5, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = majOD;
                        dateDO.EditValue = majDO;
                        break;
                    case 11:
                        DateTime czerwiecOD = new DateTime(DateTime.Now.Year, 6, 1);
                        czerwiecOD = czerwiecOD.AddDays(-(czerwiecOD.Day - 1));
                        DateTime czerwiecDO = (new DateTime(DateTime.Now.Year, 6, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = czerwiecOD;
                        dateDO.EditValue = czerwiecDO;
                        break;
                    case 12:
                        DateTime lipecOD = new DateTime(DateTime.Now.Year, 7, 1);
                        lipecOD = lipecOD.AddDays(-(lipecOD.Day - 1));
                        DateTime lipecDO = (new DateTime(DateTime.Now.Year, 7, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = lipecOD;
                        dateDO.EditValue = lipecDO;
                        break;
                    case 13:
                        DateTime sierpienOD = new DateTime(DateTime.Now.Year, 8, 1);
                        sierpienOD = sierpienOD.AddDays(-(sierpienOD.Day - 1));
                        DateTime sierpienDO = (new DateTime(DateTime.Now.Year, 8, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = sierpienOD;
                        dateDO.EditValue = sierpienDO;
                        break;
                    case 14:
                        DateTime wrzesienOD = new DateTime(DateTime.Now.Year, 9, 1);
                        wrzesienOD = wrzesienOD.AddDays(-(wrzesienOD.Day - 1));
                        DateTime wrzesienDO = (new DateTime(DateTime.Now.Year, 9, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = wrzesienOD;
                        dateDO.EditValue = wrzesienDO;
                        break;
                    case 15:
                        DateTime pazdziernikOD = new DateTime(DateTime.Now.Year, 10, 1);
                        pazdziernikOD = pazdziernikOD.AddDays(-(pazdziernikOD.Day - 1));
                        DateTime pazdziernikDO = (new DateTime(DateTime.Now.Year, 10, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = pazdziernikOD;
                        dateDO.EditValue = pazdziernikDO;
                        break;
                    case 16:
                        DateTime listopadOD = new DateTime(DateTime.Now.Year, 11, 1);
                        listopadOD = listopadOD.AddDays(-(listopadOD.Day - 1));
                        DateTime listopadDO = (new DateTime(DateTime.Now.Year, 11, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = listopadOD;
                        dateDO.EditValue = listopadDO;
                        break;
                    // For December, AddMonths(1) rolls into 1 January of the next year, and one
                    // day back is 31 December.
                    case 17:
                        DateTime grudzienOD = new DateTime(DateTime.Now.Year, 12, 1);
                        grudzienOD = grudzienOD.AddDays(-(grudzienOD.Day - 1));
                        DateTime grudzienDO = (new DateTime(DateTime.Now.Year, 12, 1)).AddMonths(1).AddDays(-1);
                        dateOD.EditValue = grudzienOD;
                        dateDO.EditValue = grudzienDO;
                        break;
                    // Quarters: quarter q starts in month 3q - 2 and ends the day before the first
                    // of month 3q + 1; for q = 1 that is 1 January to 31 March, for q = 2 it is 1
                    // April to 30 June.
                    case 18:
                        int pierwszyKwrtal = 1;
                        dataOD = new DateTime(DateTime.Now.Year, (3 * pierwszyKwrtal - 2), 1);
                        dataDO = (new DateTime(DateTime.Now.Year, 3 * pierwszyKwrtal + 1, 1)).AddDays(-1);
                        dateOD.EditValue = dataOD;
                        dateDO.EditValue = dataDO;
                        break;
                    case 19:
                        int drugiKwartal = 2;
                        dataOD = new DateTime(DateTime.Now.Year, (3 * drugiKwartal - 2), 1);
                        dataDO = (new DateTime(DateTime.Now.Year, 3 * drugiKwartal + 1, 1)).AddDays(-1);
                        dateOD.EditValue = dataOD;
                        dateDO.EditValue = dataDO;
                        break;
                    case 20:
                        int trzeciKwartal = 3;
                        dataOD = new DateTime(DateTime.Now.Year, (3 * trzeciKwartal - 2), 1);
                        dataDO = (new DateTime(DateTime.Now.Year, 3 * trzeciKwartal + 1, 1)).AddDays(-1);
                        dateOD.EditValue = dataOD;
                        dateDO.EditValue = dataDO;
                        break;
                    // The fourth quarter cannot use month 3q + 1 = 13, which the DateTime
                    // constructor rejects with ArgumentOutOfRangeException, so it adds three
                    // months to 1 October, reaching 1 January of next year, and steps back to 31
                    // December.
                    case 21:
                        int czwartyKwartal = 4;
                        dataOD = new DateTime(DateTime.Now.Year, (3 * czwartyKwartal - 2), 1);
                        dataDO = (new DateTime(DateTime.Now.Year, 3 * czwartyKwartal - 2, 1)).AddMonths(3).AddDays(-1);
                        dateOD.EditValue = dataOD;
                        dateDO.EditValue = dataDO;
                        break;
                    // Any other id leaves both editors as they were.
                    default:
                        break;
                }
            }
        }
    }
}
