/*
 * Code-behind for the publish flyout view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Flayout.Publish;

public partial class FlayoutPublishUc : UserControl
{
	public FlayoutPublishUc()
	{
		InitializeComponent();
	}
}
