/*
 * Exposes the PNSH2D500WE230 module's eight Input signals and ten diagnostics as BACnet objects.
 * SetupMap runs the GenericsModuleMap setup first. It then passes each signal, with a running
 * index and an object type, to GetObject and adds the result with AddObject. Indexes run from 0 to
 * 17 with no gaps, in the same order as the calls, so inserting a signal means renumbering every
 * later call.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary>
    /// BACnet objects of the PNSH2D500WE230 module.
    /// </summary>
    internal class MapPNSH2D500WE230 : GenericsModuleMap<PNSH2D500WE230>
    {
        /// <summary>
        /// Only forwards the module to GenericsModuleMap; this class holds no fields of its own.
        /// </summary>
        public MapPNSH2D500WE230(PNSH2D500WE230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInput1AnalogueWh, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // All eight Input signals, at indexes 0 to 7, are analog inputs, so a client reads
            // each one as a numeric value.
            AddObject(GetObject(1, Module.SignalInput2AnalogueWdmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInput3AnalogueW, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInput4AnalogueVA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInput5AnalogueVAr, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalInput6AnalogueA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInput7AnalogueV, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalInput8AnaloguePF, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The diagnostics start at index 8, right after the eight inputs. The PNSH2D500W1230
            // map lists the same ten diagnostics starting at 0, so the index of any given
            // diagnostic differs by 8 between the two maps.
            AddObject(GetObject(8, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(11, Module.SignalDiagnostic4OverLoad, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // OverVoltage (12) and OverTemperature (13) are analog inputs, unlike the binary
            // OverLoad at 11.
            AddObject(GetObject(12, Module.SignalDiagnostic5OverVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(13, Module.SignalDiagnostic6OverTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(14, Module.SignalDiagnostic7HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(15, Module.SignalDiagnostic8OverPeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(16, Module.SignalDiagnostic9LoadNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(17, Module.SignalDiagnostic10ShortCircuit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
