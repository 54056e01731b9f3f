/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Dali2;

public partial class ModuleDataDali2Uc : UserControl
{
	public ModuleDataDali2Uc()
	{
		InitializeComponent();
	}
}
