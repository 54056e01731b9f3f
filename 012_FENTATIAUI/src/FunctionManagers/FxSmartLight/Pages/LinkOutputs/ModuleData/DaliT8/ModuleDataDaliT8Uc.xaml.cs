/*
 * Code-behind for a WPF user control that only loads its XAML layout when constructed.
 */
using System.Windows.Controls;
using System.Windows;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.DaliT8
{
	public partial class ModuleDataDaliT8Uc : UserControl
	{
		public ModuleDataDaliT8Uc()
		{
			InitializeComponent();
		}
	}
}
