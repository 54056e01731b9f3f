/*
 * Code-behind for the Modbus settings panel; each of its three mouse handlers flips one collapse
 * flag (TCP, RTU or the whole Modbus section) on the view model bound as DataContext.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.MultiProject.Panels.Modbus
{
    /// <summary>
    /// PanelModbusUc.xaml 的互動邏輯
    /// </summary>
    public partial class PanelModbusUc : UserControl
    {
        /// <summary>
        /// The as-cast gives null when DataContext is another type, so the handlers rely on it
        /// being set before any click.
        /// </summary>
        public PanelModbusViewModel ViewModel => this.DataContext as PanelModbusViewModel;

        public PanelModbusUc()
        {
            InitializeComponent();
        }

        private void TextBlock_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.TCPSettingIsCollapsed = !ViewModel.TCPSettingIsCollapsed;
        }
        private void TextBlock_PreviewMouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            ViewModel.RTUSettingIsCollapsed = !ViewModel.RTUSettingIsCollapsed;
        }
        private void Modbus_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ViewModel.ModbusIsCollapsed = !ViewModel.ModbusIsCollapsed;
        }
    }
}
