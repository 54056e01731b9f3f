/*
 * WPF user control whose constructor loads its XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class CalendarUc : UserControl
{
    public CalendarUc()
    {
        InitializeComponent();
    }
}
