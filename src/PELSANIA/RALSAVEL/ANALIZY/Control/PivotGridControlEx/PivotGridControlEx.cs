using DevExpress.XtraPivotGrid;

namespace PELSANIA.RALSAVEL.ANALIZY.Control.PivotGridControlEx
{
    /// <summary>
    /// Siatka przestawna analizy.
    /// </summary>
    public class PivotGridControlEx : PivotGridControl
    {
    }
}
