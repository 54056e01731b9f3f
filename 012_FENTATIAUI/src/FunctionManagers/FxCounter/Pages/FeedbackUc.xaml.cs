using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxCounter.Pages;
/// <summary>
/// Interaction logic for FeedbackUc.xaml
/// </summary>
public partial class FeedbackUc : UserControl
{
    public FeedbackUc()
    {
        // Loads the XAML-defined layout; children are null until this runs.
        InitializeComponent();
    }
}
