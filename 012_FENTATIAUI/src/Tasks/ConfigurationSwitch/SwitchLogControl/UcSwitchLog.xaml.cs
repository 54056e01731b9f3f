/*
 * Log control whose grid shows only entries timestamped at or after the moment the control was
 * built.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;

namespace FENTATIA.UI.Tasks.ConfigurationSwitch.SwitchLogControl
{
    public partial class UcSwitchLog : UserControl
    {
        #region Variables
        public static long CurrentInitLongTimeString;
        #endregion


        #region Constructor
        public UcSwitchLog()
        {
            InitializeComponent();
            // The field is static, so each new instance overwrites the shared start time.
            CurrentInitLongTimeString = System.DateTime.Now.Ticks;
            // Filters rows on TickForCurrentDate, which each row view model fills from its log
            // event's timestamp ticks.
            logView.FilterCriteria = new BinaryOperator("TickForCurrentDate", CurrentInitLongTimeString, BinaryOperatorType.GreaterOrEqual);
        }
        #endregion
    }
}
