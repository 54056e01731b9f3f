/*
 * Code-behind for the copy-send configuration log view. Its constructor limits the grid to log
 * rows whose TickForCurrentDate is at or after the moment the control was built, so earlier
 * entries stay hidden. ViewModel returns the DataContext as the log view model, or null if it is
 * another type.
 */
using FENTATIA.UI.Extensions;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using FENTATIA.UI.Logs;
using DevExpress.Data.Filtering;

namespace FENTATIA.UI.Controls.CpySendConfiguration.LogControl
{
    /// <summary>
    /// Interaction logic for UcCpySendConfigurationLog.xaml
    /// </summary>
    public partial class UcCpySendConfigurationLog : UserControl
    {
        #region Constructor(s)

        public UcCpySendConfigurationLog()
        {
            InitializeComponent();
            logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
        }



        #endregion

        #region Properties

        public UcCpySendConfigurationLogViewModel ViewModel
        {
            get { return DataContext as UcCpySendConfigurationLogViewModel; }
        }


        #endregion

    }

}
