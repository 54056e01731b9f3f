/*
 * Builds the BACnet object list for a PNBSNANEU module like the other smart-module maps do: base
 * setup first, then inputs and three diagnostics added through GetObject and AddObject with
 * consecutive indexes.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNBSNANEU : GenericsModuleMap<PNBSNANEU>
    {
        #region " Constructors "
        public MapPNBSNANEU(PNBSNANEU module) : base(module)
        {
        }
        #endregion
        #region " Overrides "
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }
        #endregion
        #region " Private Methods "
        private void SetupMapRev()
        {
            //input signals
            AddObject(GetObject(0, Module.SignalInput1Ane, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The same SignalInput1Ane signal is exposed twice, as an analog input at index 0 and
            // as a binary input at index 1. This moves the diagnostics to indexes 2 through 4.
            AddObject(GetObject(1, Module.SignalInput1Ane, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            //diagnostic signals
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
        #endregion
    }
}
