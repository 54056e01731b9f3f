/*
 * Exposes the PNSHA4XLS2TEMDISU module as eleven BACnet objects, with the same signals, indexes
 * and object types as the PNSHA4XLS2TEMDIS map. SetupMap runs the GenericsModuleMap setup first.
 * It then builds each object with GetObject from a running index, a signal and a BACnet type and
 * registers it with AddObject, so the call order fixes the index order.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSHA4XLS2TEMDISU module.
    /// </summary>
    internal class MapPNSHA4XLS2TEMDISU : GenericsModuleMap<PNSHA4XLS2TEMDISU>
    {
        public MapPNSHA4XLS2TEMDISU(PNSHA4XLS2TEMDISU module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Runs first so that the base setup comes before the objects added here.
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1TRoom, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // TRoom and TSystem, at 0 and 1, are analog inputs.
            AddObject(GetObject(1, Module.SignalInput1TSystem, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The buttons at 5 and 6 are binary inputs; the four LEDs that follow, at 7 to 10, are
            // binary outputs.
            AddObject(GetObject(5, Module.SignalButton1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalButton2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalLed1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(8, Module.SignalLed2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(9, Module.SignalLed3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(10, Module.SignalLed4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
        }
    }
}
