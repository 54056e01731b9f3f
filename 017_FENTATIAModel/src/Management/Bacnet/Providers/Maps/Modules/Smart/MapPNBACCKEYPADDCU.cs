/*
 * Builds the set of BACnet objects for the keypad module. SetupMap runs the inherited setup, then
 * SetupMapRev appends eight objects with indexes 0 to 7. Each object is made by GetObject from an
 * index, a module signal and a BACnet object type, then passed to AddObject.
 */
using FENTATIA.Model.Core.Modules.Dupline.Smart;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    /// <summary> BACnet map of the keypad for access and intrusion </summary>
    internal class MapPNBACCKEYPADDCU : GenericsModuleMap<PNBACCKEYPADDCU>
    {
        /// <summary> ctor </summary>
        public MapPNBACCKEYPADDCU(PNBACCKEYPADDCU module)
            : base(module)
        {
        }

        /// <summary>
        /// The base setup runs first, so anything it adds comes before the keypad's own objects.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Bell and lock become binary inputs, and the two LEDs and the buzzer become binary
        /// outputs. The quality index is the only analog object.
        /// </summary>
        private void SetupMapRev()
        {
            AddObject(GetObject(0, Module.SignalInput1Bell, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(1, Module.SignalInput2Lock, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(2, Module.SignalOutput1Led, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(3, Module.SignalOutput2Led, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(4, Module.SignalOutput3Buzzer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT, default(double?)));
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT, default(double?)));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, default(double?)));
        }
    }
}
