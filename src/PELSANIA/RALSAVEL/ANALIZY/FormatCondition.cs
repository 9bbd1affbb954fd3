/*
 * Wraps a pivot grid's style format condition so it can be listed under a readable label. ToString
 * chooses the label by case: a null condition, a condition set to None (shown by its position in
 * the pivot's condition list), a Between or NotBetween range, or a single-value comparison. The
 * operator text comes from funkcje.ReturnAZFormatConditionEnum.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraPivotGrid;
using System;

namespace PELSANIA.RALSAVEL.ANALIZY {
    /// <summary>
    /// Kojarzy klasę StyleCondition z formatowaniem warunkowym pivota
    /// </summary>
    public class FormatCondition {
        private PivotGridStyleFormatCondition fCondition;
        public FormatCondition(PivotGridStyleFormatCondition fCondition) {
            this.fCondition = fCondition;
        }
        /// <summary>
        /// Warunek formatowania warunkowego dla pivota
        /// </summary>
        public PivotGridStyleFormatCondition StyleCondition { get { return fCondition; } }
        /// <summary>
        /// Tekstowa reprezentacja klasy FormatCondition
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            if (StyleCondition == null)
                return "Pusty warunek";
            if (!Object.Equals(StyleCondition.Condition, FormatConditionEnum.None)) {
                if (StyleCondition.Condition == FormatConditionEnum.Between || StyleCondition.Condition == FormatConditionEnum.NotBetween) {
                    // Range bounds are shown shifted inward by one, so Value1 10 and Value2 20
                    // display as 11 and 19 in number format; a null bound is passed through and
                    // prints empty.
                    return String.Format("{0} {1:n}, {2:n}", funkcje.ReturnAZFormatConditionEnum(StyleCondition.Condition), StyleCondition.Value1 == null ? StyleCondition.Value1 : Convert.ToDecimal(StyleCondition.Value1) + Convert.ToDecimal(1), StyleCondition.Value2 == null ? StyleCondition.Value2 : Convert.ToDecimal(StyleCondition.Value2) - Convert.ToDecimal(1));
                } else
                    return String.Format("{0} {1:n}", funkcje.ReturnAZFormatConditionEnum(StyleCondition.Condition), StyleCondition.Value1);
            } else
                return String.Format("Warunek - {0}", Index);
        }
        /// <summary>
        /// Index warunku w kolekcji warunków pivota
        /// </summary>
        public int Index {
            // ToString reads this only after its null check, because it dereferences
            // StyleCondition.
            get { return StyleCondition.PivotGrid.FormatConditions.IndexOf(StyleCondition); }
        }
    }
}
