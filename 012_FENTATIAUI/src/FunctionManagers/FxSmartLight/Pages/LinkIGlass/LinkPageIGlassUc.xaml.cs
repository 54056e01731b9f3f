/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkIGlass;

public partial class LinkPageIGlassUc : UserControl
{
	public LinkPageIGlassUc()
	{
		InitializeComponent();
	}
}
