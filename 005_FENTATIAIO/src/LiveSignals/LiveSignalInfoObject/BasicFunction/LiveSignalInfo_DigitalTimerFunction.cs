/*
 * Extends the basic-function live signal with three timer readings from the signal's additional
 * strings: a timer kind and the on and off delays. ParseLiveInfo lets the base class parse the
 * shared fields first. Then, for each key that is present and parses under the invariant culture,
 * it stores the value. A missing or unparsable key leaves the property as it was, so it stays null
 * until a message first carries it.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.BasicFunction
{
    public class LiveSignalInfo_DigitalTimerFunction : LiveSignalInfoObject_BasicFunction.LiveSignalInfo_BasicFunction
    {
        #region Nested Enum

        /// <summary>
        /// Enum for the containing the timerTypes.
        /// </summary>
        public enum TimerType
        {
            /// <summary>
            /// Failed to read timerType
            /// </summary>
            None = -1,
            /// <summary>
            /// Delay timer.
            /// </summary>
            Delay = 0,
            /// <summary>
            /// Interval timer.
            /// </summary>
            Interval = 1,
            /// <summary>
            /// Oscillator timer.
            /// </summary>
            Oscillator = 2,
        }
        #endregion

        #region Additional States

        /// <summary>
        /// Set from "timer_type" by a plain cast of the parsed integer with no range check. "2"
        /// gives Oscillator, while "7" is stored as an unnamed TimerType value 7 rather than None.
        /// </summary>
        public TimerType? AddState_TimerType { get; internal set; }
        public double? AddState_DelayOnTimer { get; internal set; }
        public double? AddState_DelayOffTimer { get; internal set; }


        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_DigitalTimerFunction"/>.
        /// </summary>
        /// <param name="basicFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_DigitalTimerFunction(LiveSignalData basicFunctionData) : base(basicFunctionData) { }
        #endregion

        #region METHODS
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            // The base parse runs before the timer keys, so the shared fields are filled even when
            // no timer key is present.
            base.ParseLiveInfo(liveData);

            /* Additional States */
            if (liveData.AdditionalStrings.Keys.Contains("timer_type") && int.TryParse(liveData.AdditionalStrings["timer_type"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parseIntTimerType))
            { AddState_TimerType = (TimerType)parseIntTimerType; }

            // Float style with the invariant culture means "1.5" and "1e3" parse. A comma decimal
            // such as "1,5" fails and leaves the property unchanged.
            if (liveData.AdditionalStrings.Keys.Contains("delay_on_timer") && double.TryParse(liveData.AdditionalStrings["delay_on_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleDelayOn))
            { AddState_DelayOnTimer = parseDoubleDelayOn; }

            if (liveData.AdditionalStrings.Keys.Contains("delay_off_timer") && double.TryParse(liveData.AdditionalStrings["delay_off_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleDelayOff))
            { AddState_DelayOffTimer = parseDoubleDelayOff; }
        }
        #endregion
    }
}
