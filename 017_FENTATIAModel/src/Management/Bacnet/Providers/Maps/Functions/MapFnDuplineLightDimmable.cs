/*
 * Builds the BACnet map for a dimmable Dupline light. After the generic setup it adds a
 * multi-state off/on state, a multi-state command, an energy-save delay, and low and high lux
 * limits as analog values.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnDuplineLightDimmable : GenericsFunctionMap<FnLight014>
    {
        public MapFnDuplineLightDimmable(FnLight014 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: Off, 2: On"));
            // Command codes 1 to 10 cover off, six scenarios, toggle, on and full on, and the
            // numeric argument passed with them is 2.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2, "1: Off, 2: Scenario_1, 3: Scenario_2, 4: Scenario_3, 5: Scenario_4, 6: Scenario_5, 7: Scenario_6, 8: Toggle, 9: On, 10: Full_on"));
            AddObject(GetObject(2, PredefinedFunction.EnergySave.RangeOne, PartialObjectName.EnergySave_Delay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The lux limits come from the luxmeter's first and second ranges, with range one as
            // the low limit and range two as the high limit.
            AddObject(GetObject(3, PredefinedFunction.Luxmeter.RangeOne, PartialObjectName.LuxLowLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(4, PredefinedFunction.Luxmeter.RangeTwo, PartialObjectName.LuxHighLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
