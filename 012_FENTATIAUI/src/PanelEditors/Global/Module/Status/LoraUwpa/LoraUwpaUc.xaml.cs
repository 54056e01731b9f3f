using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditors.Global.Module.Status.LoraUwpa;

/// <summary>
/// Interaction logic for LoraUwpaUC.xaml
/// </summary>
public partial class LoraUwpaUc : UserControl
{
	/// <summary>
	/// Builds the visual tree declared in the paired XAML; no view model is assigned here, so the
	/// DataContext has to come from the parent.
	/// </summary>
	public LoraUwpaUc()
	{
		this.InitializeComponent();
	}
}
