/*
 * Maps the PNSHJWD200WE230 signals onto BACnet objects. SetupMap runs the base setup, then adds
 * sixteen objects through GetObject and AddObject: five analog inputs followed by eleven
 * diagnostics. The signals are those of the PNSHJWD200WE115 map without its three outputs.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    /// <summary>
    /// BACnet objects of the PNSHJWD200WE230 module.
    /// </summary>
    internal class MapPNSHJWD200WE230 : GenericsModuleMap<PNSHJWD200WE230>
    {
        public MapPNSHJWD200WE230(PNSHJWD200WE230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Called first so the base class's setup precedes every object added below.
            base.SetupMap();

            // The objects follow the module's signals in order (as the Modbus map of the same module lists them).
            AddObject(GetObject(0, Module.SignalInputWh, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // With no outputs in front, Wh starts at index 0, so every signal here sits three
            // indices lower than the same signal in the PNSHJWD200WE115 map, for example quality
            // index at 7 there, 10 here… rather, 10 there and 7 here.
            AddObject(GetObject(1, Module.SignalInputV, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInputA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInputW, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputWdmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The diagnostics fill indices 5 to 15 without gaps; 7 to 9 are analog inputs and the
            // rest are binary inputs.
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(8, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic5OverLoad, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(10, Module.SignalDiagnostic6OverVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(11, Module.SignalDiagnostic7OverTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(12, Module.SignalDiagnostic8HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(13, Module.SignalDiagnostic9OverPeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(14, Module.SignalDiagnostic10LoadNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(15, Module.SignalDiagnostic11ShortCircuit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
