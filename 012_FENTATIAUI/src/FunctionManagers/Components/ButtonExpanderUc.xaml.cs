using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.Components;

/// <summary>
/// Interaction logic for ButtonExpanderUc.xaml
/// </summary>
public partial class ButtonExpanderUc
{
    public ButtonExpanderUc()
    {
        // Builds the controls declared in ButtonExpanderUc.xaml.
        InitializeComponent();
        
    }
}
