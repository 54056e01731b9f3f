/*
 * Builds the set of BACnet objects for the luxmeter: after the inherited setup, SetupMapRev adds
 * five objects indexed 0 to 4, none of them outputs.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the luxmeter </summary>
    internal class MapPNBSHLUXU : GenericsModuleMap<PNBSHLUXU>
    {
        /// <summary> ctor </summary>
        public MapPNBSHLUXU(PNBSHLUXU module)
            : base(module)
        {
        }

        /// <summary>
        /// Calls the base setup before adding the luxmeter objects.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Both module signals, Luxmeter and VBus, are analog inputs at 0 and 1. Presence and
        /// configuration follow as binary inputs, and the quality index as analog.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1Luxmeter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2VBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(4, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
