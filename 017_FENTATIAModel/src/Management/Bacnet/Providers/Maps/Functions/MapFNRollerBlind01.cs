/*
 * Builds the BACnet object map for the roller blind function, revision F01 v1.x. The generic base
 * setup runs first, and then twelve objects numbered 0 to 11 are registered in order. Together
 * they expose the blind's state, its sensor and position readings, one command output, and the
 * wind and cloud settings. Each entry links a member of the predefined function to a name part and
 * a BACnet object type.
 */
using FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Management.Bacnet.Providers.Maps.Functions
{
    /// <summary>
    /// FN 300.61 Rollerblind F01 V1.x
    /// </summary>
    /// <seealso cref="UWP.Model.Management.Bacnet.Providers.Maps.Functions.GenericsFunctionMap{UWP.Model.PredefinedFunctions.FnRollerblind001}" />
    internal class MapFnRollerBlind01 : GenericsFunctionMap<FnRollerblind001>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapFnRollerBlind01"/> class.
        /// </summary>
        /// <param name="function">The function.</param>
        public MapFnRollerBlind01(FnRollerblind001 function) : base(function)
        {
        }

        /// <summary>
        /// The base setup must run before the revision objects, so they are added after anything
        /// the base registers.
        /// </summary>
        public override void SetupMap()
        {
            base.SetupMap();
            SetupMapRev();
        }

        /// <summary>
        /// Setups the map for revision F01 v1.x.
        /// </summary>
        private void SetupMapRev()
        {
            // The state is a multi-state input, and its text lists eight states numbered from 1,
            // Stop, to 8, Reset down.
            AddObject(GetObject(0, PredefinedFunction.SignalStatus, PartialObjectName.State, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT, 0, null, "1:Stop, 2:Moving, 3:Moving up, 4:Moving down, 5:Moving clock,6:Moving anticlock, 7:Reset up, 8:Reset down"));
            AddObject(GetObject(1, PredefinedFunction.AddStateWindmeter, PartialObjectName.Wind, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(2, PredefinedFunction.AddStateMovementValue, PartialObjectName.Position, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, 1));
            AddObject(GetObject(3, PredefinedFunction.AddStateTiltValue, PartialObjectName.Tilt, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // Movement state is a single analog input that carries both tilt and position, in
            // addition to the separate readings at 2 and 3.
            AddObject(GetObject(4, PredefinedFunction.AddStateMovement, PartialObjectName.TiltAndPosition, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            AddObject(GetObject(5, PredefinedFunction.AddStateLuxmeter, PartialObjectName.Lux, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT));
            // The command is an analog output driven by the raw function. Its text describes a
            // pair XX,YY, each from 0 to 100, and any part above 100 causes no action.
            AddObject(GetObject(6, PredefinedFunction.RawFunction, PartialObjectName.Cmd, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT, 1, "XX,YY: (XX = 0 to 100 and YY = 0 to 100) no action for XX / YY > 100"));
            // The wind and cloud thresholds and filters are analog values, so the network can
            // write them.
            AddObject(GetObject(7, PredefinedFunction.WindSpeed.HighSpeedLevelThreshold, PartialObjectName.WindStrong, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(8, PredefinedFunction.WindSpeed.LowSpeedLevelThreshold, PartialObjectName.WindWeak, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(9, PredefinedFunction.WindSpeed.HighSpeedDelay, PartialObjectName.WindStrongFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            AddObject(GetObject(10, PredefinedFunction.WindSpeed.LowSpeedDelay, PartialObjectName.WindWeakFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
            // The cloud filter comes from the lux option delay, not from a wind setting.
            AddObject(GetObject(11, PredefinedFunction.LuxOptions.Delay, PartialObjectName.CloudFilter, BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE, 0));
        }
    }
}
