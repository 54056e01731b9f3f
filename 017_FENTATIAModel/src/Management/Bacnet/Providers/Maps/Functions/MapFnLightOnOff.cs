/*
 * Builds the BACnet object list for an FnLight002 function. After the base setup, it adds eleven
 * objects, indexed 0 to 10 in call order: state, command, diagnostics, three analog-input readings
 * and then five analog-value settings.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// BACnet objects of FnLight002.
    /// </summary>
    internal class MapFnLightOnOff : GenericsFunctionMap<FnLight002>
    {
        public MapFnLightOnOff(FnLight002 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, so its part of the map is in place before these objects.
            base.SetupMap();

            // Laid out as MapFnLightConst lays out its family (state, command, then the states and settings of the Modbus map in order).
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0));
            // The command is an analog output, the same type the dimmable light map uses.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.AddStateDiagnosticFalgs, PartialObjectName.Diagnostic, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE, 0));
            AddObject(GetObject(3, PredefinedFunction.AddStateAutogalroTianableTimer, PartialObjectName.AutogalroTianableTimer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(4, PredefinedFunction.AddStateEnergySaveTimer, PartialObjectName.EnergySaveTimer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(5, PredefinedFunction.AddStateLuxmeter, PartialObjectName.LuxRead, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // Here the energy-save delay comes from EnergySaveTimeout.RangeOne, while
            // MapFnLightDimmable uses EnergySaveTimeoutWithEvents.DelayTimeSpan.
            AddObject(GetObject(6, PredefinedFunction.EnergySaveTimeout.RangeOne, PartialObjectName.EnergySave_Delay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(7, PredefinedFunction.Luxmeter.NightLevelThreshold, PartialObjectName.Lux_Threshold, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // Luxmeter.DelayOn at index 8 has no counterpart in the dimmable map, so
            // DisableAutomationDelay falls to 9 here instead of 8.
            AddObject(GetObject(8, PredefinedFunction.Luxmeter.DelayOn, PartialObjectName.DelayON, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(9, PredefinedFunction.StopAutomation.RangeOne, PartialObjectName.DisableAutomationDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // PirAction is bound to AllowPirToSwitchOn here, while the dimmable map binds it to
            // EventOnAllDay.
            AddObject(GetObject(10, PredefinedFunction.MotionDetection.AllowPirToSwitchOn, PartialObjectName.PirAction, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
