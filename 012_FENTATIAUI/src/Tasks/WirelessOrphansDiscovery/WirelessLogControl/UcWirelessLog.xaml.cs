/*
 * Sets the wireless log grid's filter so it shows only entries whose TickForCurrentDate is at or
 * after the moment the control was constructed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;

using FENTATIA.UI.Common;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery.WirelessLogControl
{
    public partial class UcWirelessLog : UserControl
    {
        public UcWirelessLog()
        {
            InitializeComponent();
            logView.FilterCriteria = CriteriaOperator.Parse($"[{nameof(ConfigurationWireless.WirelessLogControl.UcWirelessLogEventInfoViewModel.TickForCurrentDate)}] >= ?", DateTime.Now.Ticks);
        }
    }
}
