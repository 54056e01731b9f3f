/*
 * Event message identified by a constant Name, carrying a Save flag given at construction that
 * stays publicly settable.
 */
using FENTATIA.Events;

namespace FENTATIA.UI.GatewayModbus.Events;

public class GatewayModbusCloseRequestEvent : BaseEventModel
{
    public const string Name = "UWP.UI.GatewayModbus.Events.ModbusGatewayCloseRequestEvent";

    public GatewayModbusCloseRequestEvent(bool save) : base(Name)
    {
        Save = save;
    }
    public bool Save { get; set; }
}
