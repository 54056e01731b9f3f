/*
 * Builds the set of BACnet objects for the relay module: SetupMap calls the inherited setup and
 * then SetupMapRev, which adds four objects indexed 0 to 3.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the relay module </summary>
    internal class MapPNBDARE13AU : GenericsModuleMap<PNBDARE13AU>
    {
        /// <summary> ctor </summary>
        public MapPNBDARE13AU(PNBDARE13AU module)
            : base(module)
        {
        }

        /// <summary>
        /// Calls the base setup before SetupMapRev, so the relay objects are added after it.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Only the output at index 0 is a binary output. The diagnostics at 1 to 3 are inputs, and
        /// of these only the quality index is analog.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
