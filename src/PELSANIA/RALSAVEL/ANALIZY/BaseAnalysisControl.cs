using DevExpress.XtraEditors;
using System.Linq;
using System.Windows.Forms;
using PELSANIA.RALSAVEL.ANALIZY;
using PELSANIA.RALSAVEL.ANALIZY.Common;

namespace PELSANIA.RALSAVEL.ANALIZY {
    /// <summary>
    /// Klasa bazowa analiz, potomek klasy <c>XtraUserControl</c>.
    /// </summary>
    /// <seealso cref="DevExpress.XtraEditors.XtraUserControl" />
    public partial class BaseAnalysisControl : XtraUserControl {
        /// <summary>
        /// Gets the analiza.
        /// </summary>
        public BI_UZYTK_ANALIZA Analiza { get; private set; }

        /// <summary>
        /// Prevents a default instance of the <see cref="BaseAnalysisControl"/> class from being created.
        /// </summary>
        private BaseAnalysisControl() {
            // Only reachable through the public constructor, so the designer layout is built
            // before Analiza is set.
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseAnalysisControl"/> class.
        /// </summary>
        /// <param name="analiza">The analiza.</param>
        public BaseAnalysisControl(BI_UZYTK_ANALIZA analiza) :this() {
            // Stored as given, with null not rejected. It cannot be changed after construction.
            Analiza = analiza;
        }
        
    }
}
