/*
 * Builds the set of BACnet objects for the four-input, four-output module. SetupMap calls the
 * inherited setup, then SetupMapRev adds eleven objects through GetObject and AddObject. Their
 * indexes run 0 to 10 in the same order as MapPNBDBIOCP8AU.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the 4 inputs and 4 outputs module </summary>
    internal class MapPNBDBIOCP8U : GenericsModuleMap<PNBDBIOCP8U>
    {
        /// <summary> ctor </summary>
        public MapPNBDBIOCP8U(PNBDBIOCP8U module)
            : base(module)
        {
        }

        /// <summary>
        /// The base setup is called first, so these objects are added after whatever it adds.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Each call gives an index, a signal of the module, a BACnet object type and a null
        /// double?.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            // Outputs 1 to 4 are binary outputs at indexes 4 to 7, directly after the four binary
            // inputs.
            AddObject(GetObject(4, Module.SignalOutput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(5, Module.SignalOutput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(6, Module.SignalOutput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalOutput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            // Presence and configuration diagnostics are binary inputs at 8 and 9, and the quality
            // index at 10 is analog.
            AddObject(GetObject(8, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(9, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(10, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
