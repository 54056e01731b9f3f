using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.SmartDevice;

/// <summary>
/// Interaction logic for SmartDeviceUC.xaml
/// </summary>
public partial class SmartDeviceUc : UserControl
{
    /// <summary>
    /// Builds the visual tree declared in the paired XAML; the DataContext is expected from the
    /// parent.
    /// </summary>
    public SmartDeviceUc()
    {
        this.InitializeComponent();
    }
}
