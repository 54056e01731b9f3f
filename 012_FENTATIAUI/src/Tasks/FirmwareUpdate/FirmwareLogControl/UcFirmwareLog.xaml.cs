/*
 * Code-behind for the firmware log grid; its filter hides every entry stamped earlier than the
 * moment this control was constructed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Data.Filtering;


namespace FENTATIA.UI.Tasks.FirmwareUpdate.FirmwareLogControl
{
    /// <summary>
    /// Interaktionslogik für UcFirmwareLog.xaml
    /// </summary>
    public partial class UcFirmwareLog : UserControl
    {
        public UcFirmwareLog()
        {
            InitializeComponent();

            this.logView.FilterCriteria = CriteriaOperator.Parse("[TickForCurrentDate] >= ?", DateTime.Now.Ticks);
        }
    }
}
