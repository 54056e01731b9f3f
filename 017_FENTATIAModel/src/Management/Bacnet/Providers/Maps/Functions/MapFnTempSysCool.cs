/*
 * Builds the BACnet object list for an FnTemperatureSystemCool001 function. After the base setup,
 * it adds five objects, indexed 0 to 4, in the same layout as the heat and intruder main maps.
 */
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// BACnet objects of FnTemperatureSystemCool001.
    /// </summary>
    internal class MapFnTempSysCool : GenericsFunctionMap<FnTemperatureSystemCool001>
    {
        public MapFnTempSysCool(FnTemperatureSystemCool001 function) : base(function)
        {
        }

        public override void SetupMap()
        {
            // Base setup runs first, so its part of the map comes before these objects.
            base.SetupMap();

            // Laid out as MapFnWaterAlarm lays out its family (state, command, then the states and settings of the Modbus map in order).
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0));
            // The command is a multi-state output, not the analog output the light maps use.
            AddObject(GetObject(1, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT, 0));
            AddObject(GetObject(2, PredefinedFunction.AddStateDiagnosticFalgs, PartialObjectName.Diagnostic, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE, 0));
            AddObject(GetObject(3, PredefinedFunction.AddStateAutogalroTianableTimer, PartialObjectName.AutogalroTianableTimer, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0));
            // DisableAutomationDelay closes the list at index 4, and inserting an object earlier
            // shifts the indexes of all later ones.
            AddObject(GetObject(4, PredefinedFunction.StopAutomation.RangeOne, PartialObjectName.DisableAutomationDelay, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
