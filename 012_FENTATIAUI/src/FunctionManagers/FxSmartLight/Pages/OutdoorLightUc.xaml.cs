/*
 * WPF user control whose constructor just loads its layout from the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class OutdoorLightUc : UserControl
{
    public OutdoorLightUc()
    {
        InitializeComponent();
    }
}
