/*
 * Event message carrying one GatewayModbusRibbonCommandEnum value under a constant Name; the
 * private setter fixes the command at construction.
 */
using FENTATIA.Events;

namespace FENTATIA.UI.GatewayModbus.Events;

public class GatewayModbusRibbonCommandEvent : BaseEventModel
{
    public const string Name = "UWP.UI.GatewayModbus.Events.ModuleManagerRibbonCommandEvent";

    public GatewayModbusRibbonCommandEvent(GatewayModbusRibbonCommandEnum cmd) : base(Name)
    {
        Command = cmd;
    }

    public GatewayModbusRibbonCommandEnum Command { get; private set; }
}
