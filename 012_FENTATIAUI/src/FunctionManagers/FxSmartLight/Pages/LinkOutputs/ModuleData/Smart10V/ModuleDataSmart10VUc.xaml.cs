/*
 * Code-behind for a WPF user control; constructing it only loads its XAML layout.
 */
using System.Windows.Controls;
using System.Windows;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Smart10V
{
	public partial class ModuleDataSmart10VUc : UserControl
	{
		public ModuleDataSmart10VUc()
		{
			InitializeComponent();
		}
	}
}
