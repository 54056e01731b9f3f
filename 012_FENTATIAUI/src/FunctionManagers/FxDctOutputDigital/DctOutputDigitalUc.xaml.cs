/*
 * Code-behind for a WPF user control that does nothing beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputDigital;

public partial class DctOutputDigitalUc : UserControl
{
    public DctOutputDigitalUc()
    {
        InitializeComponent();
    }
}
