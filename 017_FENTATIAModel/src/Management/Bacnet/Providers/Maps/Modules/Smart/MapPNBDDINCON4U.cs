/*
 * Builds the set of BACnet objects for the module with four inputs and one output. After the
 * inherited setup, SetupMapRev adds eight objects with indexes 0 to 7.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the 4 inputs and 1 output module </summary>
    internal class MapPNBDDINCON4U : GenericsModuleMap<PNBDDINCON4U>
    {
        /// <summary> ctor </summary>
        public MapPNBDDINCON4U(PNBDDINCON4U module)
            : base(module)
        {
        }

        /// <summary>
        /// Calls the base setup before SetupMapRev, so the base's additions come first.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Inputs 1 to 4 take indexes 0 to 3 as binary inputs, and the single output takes index 4
        /// as a binary output.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            // The three diagnostics follow at 5 to 7, the same trailing group used by the other
            // maps here.
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
