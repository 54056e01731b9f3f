/*
 * Code-behind that only loads the add-device flyout's XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddDevice
{
    public partial class AddDeviceUc : UserControl
    {
        public AddDeviceUc()
        {
            InitializeComponent();
        }
    }
}
