
/*
 * Pairs a ModbusInfoProvider with a settable virtual status; the provider is set by the
 * constructor and can be replaced only from inside the assembly.
 */
namespace FENTATIA.Model.GatewayModbus
{
    //////////////////////
    //               ////
    //  MapVirtual   ////
    //               ////
    //////////////////////  
    public class MapVirtual
    {
        public MapVirtual(ModbusInfoProvider provider)
        {
            Provider = provider;
        }
        public ModbusInfoProvider Provider { get; internal set; }

        public VirtualStatus StatusMap { get; set; }
    }
}
