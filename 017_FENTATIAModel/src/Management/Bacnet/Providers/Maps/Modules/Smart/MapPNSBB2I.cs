/*
 * Builds the BACnet object list for a PNSBB2I module. After the base setup, the two inputs become
 * binary inputs at indices 0 and 1. The three standard diagnostics follow at indices 2 to 4.
 */
#region Using directives

using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

#endregion

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSBB2I : GenericsModuleMap<PNSBB2I>
    {
        public MapPNSBB2I(PNSBB2I module) : base(module)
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
            // Indices are literals, so inserting a signal does not move the numbers of the lines
            // after it.
            AddObject(GetObject(0, Module.SignalInput1, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(1, Module.SignalInput2, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only analog object in this map.
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }

        #endregion
    }
}
