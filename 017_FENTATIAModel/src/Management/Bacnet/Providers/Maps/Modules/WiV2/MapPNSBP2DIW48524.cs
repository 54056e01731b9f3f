/*
 * Builds the BACnet objects of one wireless module type by running the base setup and then adding
 * five diagnostic objects. The numbering starts at 1, so number 0 is never assigned here. The
 * connection and configuration states become binary inputs, and both quality indexes become analog
 * inputs.
 */
using FENTATIA.Model.Core.Modules.Dupline.WiV2;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.WiV2
{
    /// <summary>
    /// BACnet objects of the PNSBP2DIW48524 module: the diagnostics of the wired display interface
    /// (SBP2DI48524) at 1 to 4, then the sub-master quality index at 5.
    /// </summary>
    internal class MapPNSBP2DIW48524 : GenericsModuleMap<PNSBP2DIW48524>
    {
        public MapPNSBP2DIW48524(PNSBP2DIW48524 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // Runs first, so the objects below are added to the base part of the map.
            base.SetupMap();

            AddObject(GetObject(1, Module.SignalDiagnosticDisplayIsConnected, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnosticDisplayIsCorrect, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnosticConfigurationOk, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // Quality indexes are values rather than on/off states, so they are mapped as analog
            // inputs.
            AddObject(GetObject(4, Module.SignalDiagnosticQualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnosticQualityIndexSubMaster, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
