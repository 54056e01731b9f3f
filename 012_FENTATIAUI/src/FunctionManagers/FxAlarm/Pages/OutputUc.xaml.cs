using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Pages;

/// <summary>
/// Interaction logic for OutputUc.xaml
/// </summary>
public partial class OutputUc
{
    /// <summary>
    /// Builds the controls declared in OutputUc.xaml.
    /// </summary>
    public OutputUc()
    {
        InitializeComponent();
    }
}
