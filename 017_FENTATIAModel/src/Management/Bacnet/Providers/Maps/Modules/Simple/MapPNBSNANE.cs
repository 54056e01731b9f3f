/*
 * Builds the BACnet object list for a PNBSNANE module. After the base setup, it adds eight
 * objects, one for each module signal, indexed 0 to 7 in call order.
 */
using FENTATIA.Model.Core.Modules.Dupline.Simple;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Simple
{
    /// <summary>
    /// BACnet objects of the PNBSNANE module.
    /// </summary>
    internal class MapPNBSNANE : GenericsModuleMap<PNBSNANE>
    {
        public MapPNBSNANE(PNBSNANE module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, before the signal objects below.
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1Ane, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Index 0 above, SignalInput1Ane, is the only analog input, and indexes 1 to 7 take
            // SignalInput2 to SignalInput8 as binary inputs.
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalInput5, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalInput6, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalInput7, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The list ends at index 7 with SignalInput8.
            AddObject(GetObject(7, Module.SignalInput8, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
