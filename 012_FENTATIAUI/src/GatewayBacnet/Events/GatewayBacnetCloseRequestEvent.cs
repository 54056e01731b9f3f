/*
 * Event carrying one Save flag, set from the constructor argument; its Name constant repeats the
 * string given to the base model.
 */
namespace FENTATIA.UI.GatewayBacnet.Events
{
    public class GatewayBacnetCloseRequestEvent : FENTATIA.Events.BaseEventModel
    {

        // name
        public const string Name = "UWP.UI.GatewayBacnet.Events.ModbusGatewayCloseRequestEvent";

        public GatewayBacnetCloseRequestEvent(bool save) : base("UWP.UI.GatewayBacnet.Events.ModbusGatewayCloseRequestEvent")
        {
            Save = save;
        }

        // save
        public bool Save { get; set; } = false;

    }

}
