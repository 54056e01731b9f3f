using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Components;

public partial class MinMaxUc : UserControl
{
	/// <summary>
	/// Code-behind for the bounded numeric input. Its data comes from the DataContext.
	/// </summary>
	public MinMaxUc()
	{
		InitializeComponent();
	}
}
