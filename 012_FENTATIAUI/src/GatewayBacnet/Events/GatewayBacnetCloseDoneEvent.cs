/*
 * Event with no payload; its Name constant repeats the string passed to the base, for matching by
 * name.
 */
namespace FENTATIA.UI.GatewayBacnet.Events
{
    public class GatewayBacnetCloseDoneEvent: FENTATIA.Events.BaseEventModel
    {

        public const string Name = "UWP.UI.GatewayBacnet.Events.ModuleManagerCloseDoneEvent";

        public GatewayBacnetCloseDoneEvent() : base("UWP.UI.GatewayBacnet.Events.ModuleManagerCloseDoneEvent")
        {
        }

    }
}
