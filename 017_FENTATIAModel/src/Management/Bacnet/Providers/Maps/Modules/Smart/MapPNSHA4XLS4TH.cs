/*
 * Exposes the PNSHA4XLS4TH module as thirteen BACnet objects. Unlike most maps here, the outputs
 * come first: four binary outputs at 0 to 3. They are followed by four binary inputs, the Humidity
 * and Temperature analog inputs, and three diagnostics at 10 to 12. SetupMap runs the
 * GenericsModuleMap setup before adding the objects that GetObject builds from each index, signal
 * and type.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSHA4XLS4TH module.
    /// </summary>
    internal class MapPNSHA4XLS4TH : GenericsModuleMap<PNSHA4XLS4TH>
    {
        public MapPNSHA4XLS4TH(PNSHA4XLS4TH module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(1, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(2, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(3, Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            // Inputs 1 to 4 take indexes 4 to 7 as binary inputs.
            AddObject(GetObject(4, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Humidity (8) and Temperature (9) are the analog inputs; the Input5 and Input6
            // numbering continues after the four binary inputs.
            AddObject(GetObject(8, Module.SignalInput5Humidity, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(9, Module.SignalInput6Temperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The diagnostics come last in this map, at 10 to 12.
            AddObject(GetObject(10, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(11, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(12, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
