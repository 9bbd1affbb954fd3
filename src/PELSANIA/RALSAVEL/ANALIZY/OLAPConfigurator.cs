/*
 * Rebuilds a pivot grid's fields from its data source inside one BeginUpdate/EndUpdate pair, then
 * sets each field's sorting and each KPI field's caption and number format.
 */
using DevExpress.XtraPivotGrid;

namespace PELSANIA.RALSAVEL.ANALIZY
{
    public class OLAPConfigurator
    {
        public static void RetrieveFields(PivotGridControl pivot)
        {
            pivot.BeginUpdate();
            // Fields are created in the filter area and not made visible.
            pivot.RetrieveFields(PivotArea.FilterArea, false);
            for (int i = 0; i < pivot.Fields.Count; i++)
            {

                // Date fields sort by their key values, and every other field is left unsorted.
                if (pivot.Fields[i].ActualDataType == typeof(System.DateTime))
                {
                    pivot.Fields[i].SortMode = PivotSortMode.Key;
                }
                else
                {
                    pivot.Fields[i].SortMode = PivotSortMode.None;
                }

                // KPI fields take their caption from oper.GetKpiCaption and show two decimals with
                // grouping, so 1234.5 displays as 1,234.50 in an English culture.
                if (pivot.Fields[i].KPIType != PivotKPIType.None)
                {
                    string kpiName = oper.GetKpiCaption(pivot.Fields[i].FieldName);
                    pivot.Fields[i].Caption = kpiName;
                    pivot.Fields[i].CellFormat.FormatType = DevExpress.Utils.FormatType.Custom;
                    pivot.Fields[i].CellFormat.FormatString = "#,##0.00";
                }
            }
             pivot.EndUpdate();
        }
    }
}
