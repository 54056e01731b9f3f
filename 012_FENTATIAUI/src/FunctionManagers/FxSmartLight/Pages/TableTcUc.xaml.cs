/*
 * WPF user control; the constructor only loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class TableTcUc : UserControl
{
    public TableTcUc()
    {
        InitializeComponent();
    }
}
