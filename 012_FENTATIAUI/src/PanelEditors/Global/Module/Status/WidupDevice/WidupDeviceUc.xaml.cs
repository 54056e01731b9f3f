/*
 * Code-behind whose constructor only loads the control's XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.WidupDevice;

public partial class WidupDeviceUc : UserControl
{
    public WidupDeviceUc()
    {
        InitializeComponent();
    }
}
