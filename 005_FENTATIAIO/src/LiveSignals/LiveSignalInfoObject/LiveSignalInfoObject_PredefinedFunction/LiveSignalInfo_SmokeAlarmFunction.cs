using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// Live state for a smoke or water alarm function, with the alarm state taken from an
    /// additional string.
    /// </summary>
    public class LiveSignalInfo_SmokeAlarmFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Nested ENUMS
        /// <summary>
        /// Smokealarm AlarmStates. 
        /// </summary>
        public enum AlarmState
        {
            /// <summary>
            ///  The specific alarm function is in a ready state.
            /// </summary>
            Armed = 0,
            /// <summary>
            /// One of the sensors within the alarm function is in alarm state.
            /// </summary>
            Active = 1,
            /// <summary>
            /// The alarm function has been disarmed from UCM.
            /// </summary>
            Disabled = 2,
            // The names the water alarm's label generator gives the same states.
            SmokeAlarmArmed = Armed, SmokeAlarmActive = Active, SmokeAlarmDisabled = Disabled,
            // The names the functions view's live rows give: an active alarm, and the high and warning
            // levels, which had no code here (numbered after the others).
            Alarm = Active, High = 3, Warning = 4,
        }
        #endregion

        /// <summary>
        /// This stays null until a "smoke_water_alarm_state" value parses.
        /// </summary>
        public AlarmState? AddState_FunctionAlarmState { get; internal set; }

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_SmokeAlarmFunction"/>.
        /// </summary>
        /// <param name="smokeFunction">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_SmokeAlarmFunction(LiveSignalData smokeFunction) : base(smokeFunction) { }
        #endregion

        #region METHODS

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            // The integer is cast to AlarmState without a range check, so values outside 0 to 2
            // give unnamed enum members.
            if (liveData.AdditionalStrings.Keys.Contains("smoke_water_alarm_state") &&
                int.TryParse(liveData.AdditionalStrings["smoke_water_alarm_state"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parsedValue))
            { AddState_FunctionAlarmState = (AlarmState)parsedValue; }
        }
        #endregion
    }
}
