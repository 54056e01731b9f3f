/*
 * WPF user control; construction just builds the layout declared in XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class CorridorUc : UserControl
{
    public CorridorUc()
    {
        InitializeComponent();
    }
}
