/*
 * Code-behind for a WPF user control whose only code runs InitializeComponent to build the control
 * from its XAML.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorBasic;

public partial class EditorBasicUc : UserControl
{
    public EditorBasicUc()
    {
        InitializeComponent();
    }
}
