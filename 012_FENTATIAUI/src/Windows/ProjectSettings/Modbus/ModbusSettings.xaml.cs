/*
 * Window code-behind that exposes its data context as a ModbusSettingsViewModel, or null when the
 * context is another type.
 */
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Windows.ProjectSettings.Modbus;

public partial class ModbusSettings : DXWindow
{
    public ModbusSettings()
    {
        InitializeComponent();
    }

    public ModbusSettingsViewModel ViewModel
    {
        get { return DataContext as ModbusSettingsViewModel; }
    }
}
