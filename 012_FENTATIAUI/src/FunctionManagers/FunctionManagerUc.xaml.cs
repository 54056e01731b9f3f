using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers;

/// <summary>
/// The frame every function manager's root view shows (pages, signals, location, note, save and
/// return), over the manager's FunctionManagerBaseViewModel.
/// </summary>
public partial class FunctionManagerUc : UserControl
{
    public FunctionManagerUc() => InitializeComponent();
}
