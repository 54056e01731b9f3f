/*
 * Exposes a temperature regulation function as BACnet objects. After the base map's setup it adds
 * an on/off state, room and floor temperature readings, and a command output that selects a
 * temperature set. It then adds status inputs for the active set, heating and cooling, and four
 * analog setpoint values. Each object is built by GetObject from a number, a function property, a
 * name part, an object type, a further number and an optional note, then registered with
 * AddObject.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers.Maps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;
using static FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    class MapFnDuplineTemperatureRegulation : GenericsFunctionMap<FnTemperatureRegulation010>
    {
        public MapFnDuplineTemperatureRegulation(FnTemperatureRegulation010 function) : base(function)
        {
        }
        public override void SetupMap()
        {
            // The base setup runs first, so anything it registers comes before the objects added
            // below.
            base.SetupMap();
            SetupMapRev();
        }

        private void SetupMapRev()
        {

            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note:"1: Off, 2: On" ));


            AddObject(GetObject(1, PredefinedFunction.AddStateRoomTemperature, PartialObjectName.Temperature_room, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));


            AddObject(GetObject(2, PredefinedFunction.AddStateFloorTemperature, PartialObjectName.Temperature_floor, BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));

            // The command and the active set input at 4 share the same five codes starting at 1,
            // as BACnet multi-state values do; the command passes 2 as its further number where
            // the inputs pass 0.
            AddObject(GetObject(3, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 2,"1 = Setpoint heat, 2 = Setpoint cool, 3 = Energy save heat, 4 = Energy save cool, 5 = Antifreeze"));
 
            AddObject(GetObject(4, PredefinedFunction.AddStateActiveTemperatureSet, PartialObjectName.Active_temperature_set, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note: "1 = Setpoint heat, 2 = Setpoint cool, 3 = Energy save heat, 4 = Energy save cool, 5 = Antifreeze"));

            AddObject(GetObject(5, PredefinedFunction.AddStateHeatingStatus, PartialObjectName.Heating_value, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note: "1: Off, 2: On"));

            AddObject(GetObject(6, PredefinedFunction.AddStateCoolingStatus, PartialObjectName.Cooling_value, BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, note: "1: Off, 2: On"));

            // The setpoints are analog values, so clients see plain numbers: cooling comes at 7
            // and 8 and heating at 9 and 10, each normal first and energy-save second.
            AddObject(GetObject(7, PredefinedFunction.CoolingOptions.TemperatureSetpoint, PartialObjectName.Cooling_Setpoint, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(8, PredefinedFunction.CoolingOptions.EnergySaveTemperatureSetpoint, PartialObjectName.Cooling_Ensave_Set, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(9, PredefinedFunction.HeatingOptions.TemperatureSetpoint, PartialObjectName.Heating_Setpoint, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));

            AddObject(GetObject(10, PredefinedFunction.HeatingOptions.EnergySaveTemperatureSetpoint, PartialObjectName.Heating_Ensave_Set, BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
