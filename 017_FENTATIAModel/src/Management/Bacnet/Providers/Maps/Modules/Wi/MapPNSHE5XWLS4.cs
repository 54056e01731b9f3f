/*
 * Maps a module's four inputs and six diagnostics to BACnet objects after the base setup. Inputs
 * 1–4 become binary inputs 0–3; diagnostics follow at 4–9, with presence, configuration and
 * battery-low as binary inputs and the two quality indexes and battery level as analog inputs.
 */
using FENTATIA.Model.Core.Modules.Dupline.Wi;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Wi
{
    internal class MapPNSHE5XWLS4 : GenericsModuleMap<PNSHE5XWLS4>
    {
        public MapPNSHE5XWLS4(PNSHE5XWLS4 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// See the product documentation for index description values
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));

            // Diagnostic indexes carry on from 4 rather than restarting at 0, which keeps every
            // index in this method distinct: binary inputs take 0–5 and 8, analog inputs take 6, 7
            // and 9.
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic4QualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(8, Module.SignalDiagnostic5BatteryLow, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(9, Module.SignalDiagnostic6BatteryLevel, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
