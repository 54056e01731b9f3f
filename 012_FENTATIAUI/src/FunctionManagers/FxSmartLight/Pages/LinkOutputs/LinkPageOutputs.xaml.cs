/*
 * WPF user control whose constructor does nothing beyond loading its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs;

public partial class LinkPageOutputs : UserControl
{
    public LinkPageOutputs()
    {
        InitializeComponent();
    }
}
