/*
 * Builds the BACnet objects for a FnWindowControl001 function. After the base setup, it adds
 * objects at indices 0 to 9: a multi-state status input; four analog inputs for position, wind,
 * tilt-and-position and temperature; an analog output for the command; and four analog values
 * holding the strong and weak wind thresholds and their delays.
 */
namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Common.Bacnet;
    using FENTATIA.Model.PredefinedFunctions;

    internal class MapFnWindowControl : GenericsFunctionMap<FnWindowControl001>
    {
        public MapFnWindowControl(FnWindowControl001 function) :
            base(function)
        {
        }

        public override void SetupMap()
        {
            base.SetupMap();

            this.SetupMapRev();
        }

        private void SetupMapRev()
        {
            // Status values are 1-based: 1 is stopped, 2 moving, 3 open and 4 closed.
            this.AddObject(this.GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1:Stop, 2:Moving, 3:Open, 4:Close"));
            this.AddObject(this.GetObject(1, PredefinedFunction.AddStateMovementValue, PartialObjectName.Position, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));
            this.AddObject(this.GetObject(2, PredefinedFunction.AddStateWindmeter, PartialObjectName.Wind, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));
            this.AddObject(this.GetObject(3, PredefinedFunction.AddStateMovement, PartialObjectName.TiltAndPosition, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));
            this.AddObject(this.GetObject(4, PredefinedFunction.AddStateTemperature, PartialObjectName.Temperature, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 0, null, ""));
            // Unlike the other maps here, the command is an analog output read as a percentage, so
            // writing 50 corresponds to 50%.
            this.AddObject(this.GetObject(5, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 1, "0=0%, 100=100%"));
            // High members of PredefinedFunction.WindSpeed map to the strong names and Low members
            // to the weak names; the filter objects carry the HighSpeedDelay and LowSpeedDelay
            // values.
            this.AddObject(this.GetObject(6, PredefinedFunction.WindSpeed.HighSpeedLevelThreshold, PartialObjectName.WindStrong, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(7, PredefinedFunction.WindSpeed.LowSpeedLevelThreshold, PartialObjectName.WindWeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(8, PredefinedFunction.WindSpeed.HighSpeedDelay, PartialObjectName.WindStrongFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
            this.AddObject(this.GetObject(9, PredefinedFunction.WindSpeed.LowSpeedDelay, PartialObjectName.WindWeakFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0, null, ""));
        }
    }
}
