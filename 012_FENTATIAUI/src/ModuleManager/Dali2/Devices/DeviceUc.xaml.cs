/*
 * Code-behind for the device view. Each add toolbar click anchors its flyout to the bar item
 * control that was clicked. It then asks the view model to close every other flyout panel, keeping
 * the chosen one.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Editors.Flyout;

namespace FENTATIA.UI.ModuleManager.Dali2.Devices
{
    /// <summary>
    /// DeviceUc.xaml 的交互逻辑
    /// </summary>
    public partial class DeviceUc : UserControl
    {
        public DeviceUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the DataContext is not a DeviceViewModel; both handlers below dereference it
        /// directly.
        /// </summary>
        private DeviceViewModel Vm => DataContext as DeviceViewModel;

        private void OnFlyOutAddDevice(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Anchors the flyout to the bar item's visual control so the panel opens beside the
            // button that was clicked.
            FlyOutAddDevice.PlacementTarget = e.Link.LinkControl;
            Vm.CloseOtherFlyOutPanel(Vm.FlyOutAddDeviceVm);
        }

        private void OnFlyOutAddInstance(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            FlyOutAddInstance.PlacementTarget = e.Link.LinkControl;
            Vm.CloseOtherFlyOutPanel(Vm.FlyOutAddInstanceVm);
        }
    }
}
