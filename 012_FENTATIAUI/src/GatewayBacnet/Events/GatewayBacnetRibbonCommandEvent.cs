/*
 * Event carrying a GatewayBacnetRibbonCommandEnum value fixed at construction by a private setter;
 * its Name constant repeats the string passed to the base.
 */
namespace FENTATIA.UI.GatewayBacnet.Events
{
    public class GatewayBacnetRibbonCommandEvent : FENTATIA.Events.BaseEventModel
    {

        public const string Name = "UWP.UI.GatewayBacnet.Events.ModuleManagerRibbonCommandEvent";

        public GatewayBacnetRibbonCommandEvent(GatewayBacnetRibbonCommandEnum cmd) : base("UWP.UI.GatewayBacnet.Events.ModuleManagerRibbonCommandEvent")
        {
            Command = cmd;
        }

        public GatewayBacnetRibbonCommandEnum Command { get; private set; }
    }
}
