/*
 * Publishes a PNSHPINCNT4 module as BACnet objects. The constructor passes the module to
 * GenericsModuleMap, and SetupMap runs the base setup before adding this module's objects. Each of
 * the four inputs becomes an analog input when its CurrentWorkMode is In_Real_Analogue_Pulse and a
 * binary input otherwise. The VBus signal is always an analog input at 4, and three diagnostics
 * follow at 5 to 7.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINCNT4 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINCNT4>
    {
        public MapPNSHPINCNT4(Core.Modules.Dupline.Smart.PNSHPINCNT4 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup runs before the module-specific objects are added.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The object type is chosen from the work mode read while this method runs. For
            // example, input 1 in In_Real_Analogue_Pulse mode gives an analog input at 0, and any
            // other mode gives a binary input at 0. The number does not change with the type, so
            // both branches use 0.
            AddObject(Module.SignalInput1.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse
                ? GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT)
                : GetObject(0, Module.SignalInput1, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(Module.SignalInput2.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse
                ? GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT)
                : GetObject(1, Module.SignalInput2, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(Module.SignalInput3.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse
                ? GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT)
                : GetObject(2, Module.SignalInput3, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(Module.SignalInput4.CurrentWorkMode == SignalModalities.In_Real_Analogue_Pulse
                ? GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT)
                : GetObject(3, Module.SignalInput4, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The VBus signal does not depend on a work mode and is always mapped as an analog
            // input.
            AddObject(GetObject(4, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // The diagnostic numbers do not depend on the input modes, because every branch above
            // uses the same numbers.
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            // The quality index is the only diagnostic mapped as an analog input.
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
