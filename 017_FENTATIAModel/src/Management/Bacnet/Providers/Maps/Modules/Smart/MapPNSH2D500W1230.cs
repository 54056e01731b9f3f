/*
 * Exposes the signals of a PNSH2D500W1230 module as BACnet objects. SetupMap lets
 * GenericsModuleMap run its own setup first. It then builds ten objects with GetObject, each from
 * a running index, one module signal and a BACnet object type, and hands each one to AddObject in
 * index order. The class keeps no state of its own.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSH2D500W1230 module.
    /// </summary>
    internal class MapPNSH2D500W1230 : GenericsModuleMap<PNSH2D500W1230>
    {
        public MapPNSH2D500W1230(PNSH2D500W1230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Runs before any object is added here, so whatever the base sets up comes ahead of
            // these ten.
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // QualityIndex is an analog input, so a client reads it as a number rather than an
            // on/off flag.
            AddObject(GetObject(2, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic4OverLoad, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // OverVoltage and OverTemperature, at indexes 4 and 5, are analog inputs, whereas
            // OverLoad at 3 is binary.
            AddObject(GetObject(4, Module.SignalDiagnostic5OverVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic6OverTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic7HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic8OverPeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(8, Module.SignalDiagnostic9LoadNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The last index is 9, one less than the ten objects added, so a further signal would
            // take index 10.
            AddObject(GetObject(9, Module.SignalDiagnostic10ShortCircuit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
