/*
 * WPF user control whose constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class CommandUc : UserControl
{
    public CommandUc()
    {
        InitializeComponent();
    }
}
