using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.Components;

/// <summary>
/// Interaction logic for AuxiliaryUc.xaml
/// </summary>
public partial class AuxiliaryUc : UserControl
{
    /// <summary>
    /// Builds the controls declared in AuxiliaryUc.xaml.
    /// </summary>
    public AuxiliaryUc()
    {
        InitializeComponent();
    }
}
