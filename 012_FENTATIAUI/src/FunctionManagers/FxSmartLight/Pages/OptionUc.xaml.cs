/*
 * WPF user control; construction only builds the visual tree from XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class OptionUc : UserControl
{
    public OptionUc()
    {
        InitializeComponent();
    }
}
