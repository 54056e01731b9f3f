/*
 * Exposes a window control function as BACnet objects. After the base map's setup it adds a
 * movement state, temperature and wind readings and a command output. It then adds analog values
 * for the wind and temperature limits and their filter times. Each object comes from GetObject
 * with a number, a function property, a name part, an object type, a further number and an
 * optional note, and is then passed to AddObject.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    class MapFnDuplineWindowControl : GenericsFunctionMap<FnWindowControl010>
    {
        public MapFnDuplineWindowControl(FnWindowControl010 function) : base(function)
        {
        }
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {

            // Four states numbered from 1, as BACnet multi-state values are; the command at 3 uses
            // its own codes, not these.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note:"1: Off, 2: Reverse, 3: Move UP, 4: Move Down" ));


            AddObject(GetObject(1, PredefinedFunction.AddStateTemperature, PartialObjectName.Temperature, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));

            AddObject(GetObject(2, PredefinedFunction.AddStateWindmeter, PartialObjectName.Wind, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));

            // Unlike the start/stop commands in the other maps, this command is an analog output,
            // so its note lists the numeric codes 1 and 2 that a client writes, and its further
            // number is 1 rather than 2.
            AddObject(GetObject(3, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 1,"1: Move Up, 2 Move Down"));

            AddObject(GetObject(4, PredefinedFunction.WindSpeed.WindSpeedDownThreshold, PartialObjectName.WindStrong, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(5, PredefinedFunction.WindSpeed.WindSpeedUpThreshold, PartialObjectName.WindWeak, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(6, PredefinedFunction.WindSpeed.WindSpeedDownCloudTime, PartialObjectName.WindStrongFilter, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(7, PredefinedFunction.WindSpeed.WindSpeedUpCloudTime, PartialObjectName.WindWeakFilter, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(8, PredefinedFunction.TemperatureOptions.TemperatureClose, PartialObjectName.TempLowLimit, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(9, PredefinedFunction.TemperatureOptions.TemperatureOpen, PartialObjectName.TempHighLimit, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(10, PredefinedFunction.TemperatureOptions.CloudFilter, PartialObjectName.CloudFilter, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
