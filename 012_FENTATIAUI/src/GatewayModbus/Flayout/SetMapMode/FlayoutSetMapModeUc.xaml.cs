/*
 * Code-behind for the set map mode flyout view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Flayout.SetMapMode;

public partial class FlayoutSetMapModeUc : UserControl
{
	public FlayoutSetMapModeUc()
	{
		InitializeComponent();
	}
}
