/*
 * Publishes a PNSHPINCNTS04 module as BACnet objects. GenericsModuleMap receives the module
 * through the constructor, and SetupMap runs the base setup before adding this module's objects.
 * For each of the four inputs, the code checks CurrentWorkMode: In_Real_Analogue_Pulse gives an
 * analog input, and any other mode gives a binary input. The VBus signal follows at 4 as an analog
 * input, then the three diagnostics at 5 to 7.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Modules.Smart
{
    internal class MapPNSHPINCNTS04 : GenericsModuleMap<Core.Modules.Dupline.Smart.PNSHPINCNTS04>
    {
        public MapPNSHPINCNTS04(Core.Modules.Dupline.Smart.PNSHPINCNTS04 module) : base(module)
        {
        }

        public override void SetupMap()
        {
            // The base setup comes first, so its objects exist before this module's list is added.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // The work mode is read once, when this method runs, so the type chosen here reflects
            // the mode at setup time. For example, input 1 set to In_Real_Analogue_Pulse becomes
            // an analog input at 0; otherwise it becomes a binary input at 0.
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
            // VBus is always analog, whatever the input modes are.
            AddObject(GetObject(4, Module.SignalInputVBus, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));

            // Both branches of each input use the same number, so the diagnostics stay at 5 to 7
            // in every mode.
            AddObject(GetObject(5, Module.SignalDiagnostic1Presence, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(6, Module.SignalDiagnostic2Configuration,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT));
            AddObject(GetObject(7, Module.SignalDiagnostic3QualityIndex,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
        }
    }
}
