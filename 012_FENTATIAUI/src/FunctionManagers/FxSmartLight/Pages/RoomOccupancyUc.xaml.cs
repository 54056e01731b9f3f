/*
 * WPF user control whose constructor just builds the visual tree from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class RoomOccupancyUc : UserControl
{
    public RoomOccupancyUc()
    {
        InitializeComponent();
    }
}
