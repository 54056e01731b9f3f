/*
 * Builds the BACnet object list for a PNSB2REP230 module. After the base setup, it adds eleven
 * objects, indexed 0 to 10 in call order. Three inputs come first, then eight diagnostic signals.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSB2REP230 module.
    /// </summary>
    internal class MapPNSB2REP230 : GenericsModuleMap<PNSB2REP230>
    {
        public MapPNSB2REP230(PNSB2REP230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, before the signal objects below.
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInputDiagnostic, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The repeated current and voltage at indexes 1 and 2 are analog inputs, placed after
            // SignalInputDiagnostic, which is a binary input at index 0.
            AddObject(GetObject(1, Module.SignalInput2CurrentRepeated, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInput3VoltageRepeated, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index at 5 is the only analog diagnostic, and the other seven
            // diagnostics are binary inputs.
            AddObject(GetObject(5, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic4WrongConnection, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic5ShortCircuit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(8, Module.SignalDiagnostic6OverloadWarning, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic7OverloadProtection, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The list ends at index 10 with the peak-over-supply diagnostic, and this module has
            // no output objects.
            AddObject(GetObject(10, Module.SignalDiagnostic8PeakOverSupply, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
