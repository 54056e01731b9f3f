/*
 * Event message with no payload, identified by the constant Name passed to the base.
 */
using FENTATIA.Events;

namespace FENTATIA.UI.GatewayModbus.Events;

public class GatewayModbusCloseDoneEvent : BaseEventModel
{
    public const string Name = "UWP.UI.ModbusGateway.Events.ModuleManagerCloseDoneEvent";

    public GatewayModbusCloseDoneEvent() : base(Name)
    {
    }
}
