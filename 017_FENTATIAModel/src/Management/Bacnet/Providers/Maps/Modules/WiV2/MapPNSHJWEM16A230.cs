/*
 * Builds the BACnet object list for a PNSHJWEM16A230 module. The constructor hands the module to
 * GenericsModuleMap. SetupMap calls the base setup and then SetupMapRev, which adds twelve objects
 * numbered 0 to 11 in sequence. The pairs match the PNSHJWEM16A115 map entry for entry.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    internal class MapPNSHJWEM16A230 : GenericsModuleMap<PNSHJWEM16A230>
    {
        public MapPNSHJWEM16A230(PNSHJWEM16A230 module) : base(module) { }

        /// <summary>
        /// Keeps the base setup ahead of the module-specific objects added by SetupMapRev.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();

            SetupMapRev();
        }

        /// <summary>
        /// GetObject turns each number, signal and type into an object. AddObject registers it, top
        /// to bottom.
        /// </summary>
        private void SetupMapRev()
        {
            // Numbers 0 to 7 hold the eight input signals, all as analog inputs.
            AddObject(GetObject(0, Module.SignalInputWh, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInputV, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInputA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInputW, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputWdmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalInputPF, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInputVA, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalInputVar, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Presence and configuration at 8 and 9 are binary inputs. The quality indexes at 10
            // and 11 are analog inputs.
            AddObject(GetObject(8, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(11, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

        }
    }
}
