/*
 * Code-behind for the set data type flyout view; it only loads its markup.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.GatewayModbus.Flayout.SetDataType;

public partial class FlayoutSetDataTypeUc : UserControl
{
	public FlayoutSetDataTypeUc()
	{
		InitializeComponent();
	}
}
