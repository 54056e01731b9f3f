using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Tasks.ModulesDiscovery.DiscoveryLogControl
{
    /// <summary>
    /// Interaction logic for UcDiscoveryLog.xaml
    /// </summary>
    public partial class UcDiscoveryLog : UserControl
    {
        #region Constructors
        public UcDiscoveryLog()
        {
            this.InitializeComponent();
            // Hide events logged before the control was created
            this.logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)",new object[] { DateTime.Now.Ticks });
        }
        #endregion
    }
}
