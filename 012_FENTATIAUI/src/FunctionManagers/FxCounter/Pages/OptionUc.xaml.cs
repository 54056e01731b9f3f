using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Pages;
/// <summary>
/// Interaction logic for OptionUc.xaml
/// </summary>
public partial class OptionUc : UserControl
{
    public OptionUc()
    {
        // Loads the XAML-defined layout; children are null until this runs.
        InitializeComponent();
    }
}
