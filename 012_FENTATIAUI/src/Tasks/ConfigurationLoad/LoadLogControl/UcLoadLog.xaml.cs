/*
 * Records the moment the control is built and filters the log grid so that it shows only entries
 * whose TickForCurrentDate is at or after that moment.
 */
using System;
using System.Windows.Controls;
using DevExpress.Data.Filtering;

namespace FENTATIA.UI.Tasks.ConfigurationLoad.LoadLogControl
{
    #region Controls

    /// <summary>
    ///     Logica di interazione per UcLoadLog.xaml
    /// </summary>
    public partial class UcLoadLog : UserControl
    {
        #region Static Fields and Constants

        /// <summary>
        /// The field is static, so every new UcLoadLog overwrites the value for all instances.
        /// </summary>
        public static long CurrentInitLongTimeString;

        #endregion

        #region Constructors

        public UcLoadLog()
        {
            InitializeComponent();
            CurrentInitLongTimeString = DateTime.Now.Ticks;
            // Entries logged before this control was constructed fall below the threshold and stay
            // hidden.
            logView.FilterCriteria = new BinaryOperator("TickForCurrentDate", CurrentInitLongTimeString, BinaryOperatorType.GreaterOrEqual);    
        }
        #endregion
    }

    #endregion
}
