/*
 * Declares frmMain's RodzajForm enum, whose explicit values 1 to 5 give each kind of view a fixed
 * integer.
 */
using System.Windows.Forms;

using System.Data.SqlClient;
using DevExpress.XtraEditors;
using OlapBrowser_v2;
using DevExpress.XtraBars.Ribbon;

namespace OlapBrowser_v2
{
    public partial class frmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        public enum RodzajForm
        {
            grid = 1,
            pivot = 2,
            chart = 3,
            dock = 4,
            AnalysisServices = 5
        }
    }
}
