/*
 * Builds the BACnet object list for a PNSHJWRE10AE230 module. After the base setup, eight measured
 * quantities are registered as analog inputs at indices 0 to 7. A single binary output follows at
 * 8. Six diagnostics close the list at 9 to 14. Two of those diagnostics, the quality index and
 * the sub-master quality index, are analog; the other four are binary.
 */
#region Using directives

using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    internal class MapPNSHJWRE10AE230 : GenericsModuleMap<PNSHJWRE10AE230>
    {
        public MapPNSHJWRE10AE230(PNSHJWRE10AE230 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs first, so the generic map content exists before these fifteen
            // objects are appended.
            base.SetupMap();

            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // All eight measurement signals are exposed as analog inputs, in a fixed order from
            // energy through reactive power.
            AddObject(GetObject(0, Module.SignalInputWh, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(1, Module.SignalInputV, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, Module.SignalInputA, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(3, Module.SignalInputW, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(4, Module.SignalInputWdmd, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalInputPF, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(6, Module.SignalInputVA, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalInputVar, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The output is the only binary-output object here and separates the measurements from
            // the diagnostics.
            AddObject(GetObject(8, Module.SignalOutput, BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT));

            // Diagnostics begin at index 9 because the measurements and output take 0 to 8.
            AddObject(GetObject(9, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(10, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(11, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The sub-master quality index is analog, like the main quality index just before it.
            AddObject(GetObject(12, Module.SignalDiagnostic4QualityIndexSubMaster, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(13, Module.SignalDiagnostic5OverLoad, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(14, Module.SignalDiagnostic6LoadNotPresent, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
        }
    }
}
