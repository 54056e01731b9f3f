/*
 * Builds the BACnet object list for a PNSBB4I module. After the base setup, the four inputs are
 * registered as binary inputs at indices 0 to 3. Presence, configuration and quality-index
 * diagnostics follow at indices 4 to 6.
 */
#region Using directives

using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSBB4I : GenericsModuleMap<PNSBB4I>
    {
        public MapPNSBB4I(PNSBB4I module) : base(module)
        {
        }

        #region Inherited methods

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        #endregion

        #region Map methods

        private void SetupMapRev()
        {
            // Inputs come first, so the diagnostics start at index 4 here, not at 2 as in the
            // two-input map.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalInput3, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalInput4, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(4, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(5, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is analog while the other two diagnostics are binary.
            AddObject(GetObject(6, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
