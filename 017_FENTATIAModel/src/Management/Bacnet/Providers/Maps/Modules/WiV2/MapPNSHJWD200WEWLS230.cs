/*
 * Builds the BACnet object list for a PNSHJWD200WEWLS230 module by pairing each of its signals
 * with a number and a BACnet object type. The constructor passes the module to GenericsModuleMap.
 * SetupMap calls the base setup before SetupMapRev adds eighteen objects. The numbers, signals and
 * types here match the PNSHJWD200WEBLS230 map entry for entry: ten binary inputs and eight analog
 * inputs, with the overload diagnostic as an analog input.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    internal class MapPNSHJWD200WEWLS230 : GenericsModuleMap<PNSHJWD200WEWLS230>
    {
        public MapPNSHJWD200WEWLS230(PNSHJWD200WEWLS230 module) : base(module) { }

        /// <summary>
        /// Keeps the base setup ahead of this module's objects, so they are added only after it has
        /// run.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        /// <summary>
        /// GetObject builds an object from its number, signal and type, and AddObject registers it.
        /// The calls run top to bottom.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // From 2 to 10 the number grows by two per signal, leaving 3, 5, 7 and 9 unused. After
            // 10 it grows by one.
            AddObject(GetObject(2, Module.SignalInputWh, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputV, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInputA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(8, Module.SignalInputW, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(10, Module.SignalInputWdmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Diagnostics 1 to 11 use numbers 11 to 21 in sequence.
            AddObject(GetObject(11, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(12, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(13, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(14, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(15, Module.SignalDiagnostic5OverLoad, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(16, Module.SignalDiagnostic6OverVoltage, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(17, Module.SignalDiagnostic7OverTemperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(18, Module.SignalDiagnostic8HwError, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(19, Module.SignalDiagnostic9OverPeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(20, Module.SignalDiagnostic10LoadNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(21, Module.SignalDiagnostic11ShortCircuit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
