using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.LoraUwpm;

/// <summary>
/// Interaction logic for LoraUwpmUC.xaml
/// </summary>
public partial class LoraUwpmUc : UserControl
{
    /// <summary>
    /// Builds the visual tree declared in the paired XAML; no view model is assigned here, so the
    /// DataContext has to come from the parent.
    /// </summary>
    public LoraUwpmUc()
    {
        this.InitializeComponent();
    }
}
