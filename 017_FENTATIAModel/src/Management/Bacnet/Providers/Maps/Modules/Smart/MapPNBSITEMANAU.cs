/*
 * Registers the BACnet objects for a PNBSITEMANAU module: after the generic map's own setup, it
 * adds one analog input for the measured signal and three diagnostic objects. GetObject builds
 * each object from a running index, a module signal and a BACnet object type.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNBSITEMANAU : GenericsModuleMap<PNBSITEMANAU>
    {
        #region " Constructors "
        public MapPNBSITEMANAU(PNBSITEMANAU module) : base(module)
        {
        }
        #endregion
        #region " Overrides "
        public override void SetupMap()
        {
            // The base setup runs first, so these entries come after anything the generic map
            // registers.
            base.SetupMap();
            SetupMapRev();
        }
        #endregion
        #region " Private Methods "
        private void SetupMapRev()
        {
            //input signals
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            //diagnostic signals
            AddObject(GetObject(1, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(2, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The indexes run 0 to 3 in call order. Only the quality index is analog; presence and
            // configuration are binary.
            AddObject(GetObject(3, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
        #endregion
    }
}
