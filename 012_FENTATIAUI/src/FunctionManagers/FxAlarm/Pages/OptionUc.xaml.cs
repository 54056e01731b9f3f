using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Pages;

/// <summary>
/// Interaction logic for OptionUc.xaml
/// </summary>
public partial class OptionUc
{
    /// <summary>
    /// Builds the controls declared in OptionUc.xaml.
    /// </summary>
    public OptionUc()
    {
        InitializeComponent();
    }
}
