using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Pages;
/// <summary>
/// Interaction logic for InputUc.xaml
/// </summary>
public partial class InputUc : UserControl
{
    public InputUc()
    {
        // Loads the XAML-defined layout; children are null until this runs.
        InitializeComponent();
    }
}
