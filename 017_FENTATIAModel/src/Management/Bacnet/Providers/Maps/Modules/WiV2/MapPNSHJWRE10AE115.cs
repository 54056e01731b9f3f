/*
 * Builds the BACnet object list for a PNSHJWRE10AE115 module. The constructor passes the module to
 * GenericsModuleMap. SetupMap runs the base setup and then SetupMapRev, which adds fifteen objects
 * numbered 0 to 14 without gaps. These are ten analog inputs, four binary inputs and one binary
 * output.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    internal class MapPNSHJWRE10AE115 : GenericsModuleMap<PNSHJWRE10AE115>
    {
        public MapPNSHJWRE10AE115(PNSHJWRE10AE115 module) : base(module) { }

        /// <summary>
        /// The base setup runs before this module's objects are added.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        /// <summary>
        /// Each line builds one object with GetObject from its number, signal and type, and
        /// registers it with AddObject in the order written.
        /// </summary>
        private void SetupMapRev()
        {
            // The eight input signals at 0 to 7 are all analog inputs.
            AddObject(GetObject(0, Module.SignalInputWh, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInputV, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInputA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInputW, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputWdmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalInputPF, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInputVA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalInputVar, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // SignalOutput is the only output object in this map. Placing it at 8 moves the six
            // diagnostics to 9 through 14.
            AddObject(GetObject(8, Module.SignalOutput, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(11, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(12, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The overload and load-not-present diagnostics are binary inputs, like presence and
            // configuration.
            AddObject(GetObject(13, Module.SignalDiagnostic5OverLoad, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(14, Module.SignalDiagnostic6LoadNotPresent, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));

        }
    }
}
