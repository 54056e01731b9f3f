/*
 * WPF user control; the constructor only loads the XAML-defined layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class GlassUc : UserControl
{
    public GlassUc()
    {
        InitializeComponent();
    }
}
