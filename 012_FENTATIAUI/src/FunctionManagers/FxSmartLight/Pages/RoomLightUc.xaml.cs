/*
 * WPF user control; construction only loads the layout declared in its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class RoomLightUc : UserControl
{
    public RoomLightUc()
    {
        InitializeComponent();
    }
}
