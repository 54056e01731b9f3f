/*
 * Code-behind for the filter flyout view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Flayout.Filter;

public partial class FlayoutFilterUc : UserControl
{
	public FlayoutFilterUc()
	{
		InitializeComponent();
	}
}
