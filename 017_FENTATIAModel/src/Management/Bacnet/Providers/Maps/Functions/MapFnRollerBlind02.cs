/*
 * Builds the BACnet object list for an FnRollerblind002 function. After the base setup, it adds
 * eleven objects indexed 0 to 10. The four readings come before the command, and the wind and
 * cloud settings follow it as analog values.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// BACnet objects of FnRollerblind002.
    /// </summary>
    internal class MapFnRollerBlind02 : GenericsFunctionMap<FnRollerblind002>
    {
        public MapFnRollerBlind02(FnRollerblind002 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, ahead of all objects added below.
            base.SetupMap();

            // Laid out as MapFnRollerBlind01 lays out its family (state, command, then the states and settings of the Modbus map in order).
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0));
            // Wind, position, tilt-and-position and lux occupy indexes 1 to 4 as analog inputs.
            AddObject(GetObject(1, PredefinedFunction.AddStateWindmeter, PartialObjectName.Wind, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.AddStateMovementValue, PartialObjectName.Position, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(3, PredefinedFunction.AddStateMovement, PartialObjectName.TiltAndPosition, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            AddObject(GetObject(4, PredefinedFunction.AddStateLuxmeter, PartialObjectName.Lux, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // The command sits at index 5, after the readings, unlike the light and intruder maps
            // where it is at index 1, and it is an analog output.
            AddObject(GetObject(5, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 0));
            // Indexes 6 to 9 pair the strong and weak wind thresholds with their delays, in the
            // order high threshold, low threshold, high delay, low delay.
            AddObject(GetObject(6, PredefinedFunction.WindSpeed.HighSpeedLevelThreshold, PartialObjectName.WindStrong, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(7, PredefinedFunction.WindSpeed.LowSpeedLevelThreshold, PartialObjectName.WindWeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(8, PredefinedFunction.WindSpeed.HighSpeedDelay, PartialObjectName.WindStrongFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(9, PredefinedFunction.WindSpeed.LowSpeedDelay, PartialObjectName.WindWeakFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // CloudFilter is the delay of LuxOptions and closes the list at index 10.
            AddObject(GetObject(10, PredefinedFunction.LuxOptions.Delay, PartialObjectName.CloudFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
