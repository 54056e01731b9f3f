/*
 * WPF user control whose constructor does no work beyond loading its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class PowerSupplyUc : UserControl
{
    public PowerSupplyUc()
    {
        InitializeComponent();
    }
}
