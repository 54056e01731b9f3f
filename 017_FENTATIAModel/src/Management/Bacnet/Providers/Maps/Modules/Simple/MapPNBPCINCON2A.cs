/*
 * Builds the BACnet object list for a PNBPCINCON2A module. After the base setup, it adds one
 * object for each module signal, indexed 0 to 4 in call order.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    /// <summary>
    /// BACnet objects of the PNBPCINCON2A module.
    /// </summary>
    internal class MapPNBPCINCON2A : GenericsModuleMap<PNBPCINCON2A>
    {
        public MapPNBPCINCON2A(PNBPCINCON2A module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, before the signal objects below.
            base.SetupMap();

            // The objects follow the module's signals in order (inputs, outputs, diagnostics).
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The outputs follow the two binary inputs at indexes 2 to 4, and all three are binary
            // outputs.
            AddObject(GetObject(2, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(3, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(4, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
