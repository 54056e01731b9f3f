/*
 * Code-behind for the add-device panel; its constructor only loads the control's XAML content
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using FENTATIA.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.ModuleManager.Dali2.Devices;
using FENTATIA.UI.ModuleManager.Dali2.Devices.Items;
using FENTATIA.UI.ModuleManager.Dali2.Gears;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.Dali2.FlyOut.AddDevice
{
  public partial class AddDeviceUc : UserControl
  {
    public AddDeviceUc()
    {
      InitializeComponent();
    }
  }
}
