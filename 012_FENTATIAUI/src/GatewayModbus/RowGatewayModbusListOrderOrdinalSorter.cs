/*
 * Orders GatewayModbusRowViewModel rows ascending by ModuleNetworkOrder; both arguments must be
 * such rows with that value set.
 */
using System.Collections;

namespace FENTATIA.UI.GatewayModbus;

public class RowGatewayModbusListOrderOrdinalSorter : IComparer
{
	public int Compare(object? x, object? y)
	{
		var gatewayModbusRowViewModel = x as GatewayModbusRowViewModel;
		var gatewayModbusRowViewModel2 = y as GatewayModbusRowViewModel;
		return gatewayModbusRowViewModel!.ModuleNetworkOrder!.CompareTo(gatewayModbusRowViewModel2!.ModuleNetworkOrder);
	}
}
