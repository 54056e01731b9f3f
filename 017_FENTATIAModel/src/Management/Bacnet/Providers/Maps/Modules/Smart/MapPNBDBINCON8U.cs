/*
 * Builds the set of BACnet objects for the eight-contact input module. SetupMap runs the inherited
 * setup and then SetupMapRev, which adds eleven objects through GetObject and AddObject with
 * indexes 0 to 10.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the 8 input contacts module </summary>
    internal class MapPNBDBINCON8U : GenericsModuleMap<PNBDBINCON8U>
    {
        /// <summary> ctor </summary>
        public MapPNBDBINCON8U(PNBDBINCON8U module)
            : base(module)
        {
        }

        /// <summary>
        /// Calls the base setup first, so its additions, if any, come before the eleven objects
        /// below.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// The eight contacts map to binary inputs at indexes 0 to 7, in the order Input1 to
        /// Input8. Every call passes a null double? as its last argument.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(4, Module.SignalInput5, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(5, Module.SignalInput6, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(6, Module.SignalInput7, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalInput8, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            // The diagnostics follow at 8, 9 and 10, with the quality index as the only analog
            // input.
            AddObject(GetObject(8, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(9, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(10, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
