/*
 * WPF user control; the constructor only loads its XAML-declared content.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class OutputUc : UserControl
{
    public OutputUc()
    {
        InitializeComponent();
    }
}
