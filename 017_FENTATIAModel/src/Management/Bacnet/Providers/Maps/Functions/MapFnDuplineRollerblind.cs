/*
 * Builds the BACnet map for a Dupline roller blind, with eleven objects added after the generic
 * setup. Index 0 is a multi-state state, indices 1 and 2 are the lux and wind readings as analog
 * inputs, and index 3 is the raw command as an analog output. Indices 4 to 10 are analog values
 * from the wind-speed and lux options. They hold strong and weak wind thresholds with their filter
 * times, high and low lux limits, and a cloud filter.
 */
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    internal class MapFnDuplineRollerblind : GenericsFunctionMap<FnRollerblind010>
    {
        public MapFnDuplineRollerblind(FnRollerblind010 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {
            // State codes 1 to 4 are off, reverse, move up and move down.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State,
                BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1: Off, 2: Reverse, 3: Move UP, 4: Move Down"));
            AddObject(GetObject(1, PredefinedFunction.AddStateLuxmeter, PartialObjectName.Lux, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.AddStateWindmeter, PartialObjectName.Wind, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // The command is an analog output, not multi-state. Its text lists 1 for up and 2 for
            // down, and it passes 1 in the numeric slot.
            AddObject(GetObject(3, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 1, "1: Move Up, 2 Move Down"));
            AddObject(GetObject(4, PredefinedFunction.WindSpeed.WindSpeedUpThreshold, PartialObjectName.WindStrong, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(5, PredefinedFunction.WindSpeed.WindSpeedDownThreshold, PartialObjectName.WindWeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The strong and weak wind filters come from the up and down cloud times, pairing with
            // the thresholds at indices 4 and 5.
            AddObject(GetObject(6, PredefinedFunction.WindSpeed.WindSpeedUpCloudTime, PartialObjectName.WindStrongFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(7, PredefinedFunction.WindSpeed.WindSpeedDownCloudTime, PartialObjectName.WindWeakFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // LuxLevelUp maps to the high limit and LuxLevelDown to the low limit.
            AddObject(GetObject(8, PredefinedFunction.LuxOptions.LuxLevelUp, PartialObjectName.LuxHighLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(9, PredefinedFunction.LuxOptions.LuxLevelDown, PartialObjectName.LuxLowLimit, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(10, PredefinedFunction.LuxOptions.CloudFilter, PartialObjectName.CloudFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
