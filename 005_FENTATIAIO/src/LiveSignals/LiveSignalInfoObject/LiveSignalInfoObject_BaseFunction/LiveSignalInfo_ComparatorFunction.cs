/*
 * Extends the interval-manager signal info with comparator states. ParseLiveInfo runs the
 * inherited parsing first, then reads up to four optional entries from the signal's additional
 * strings: the on and off delay timers, the comparator type code, and an analogue input value.
 * Each entry is looked up and parsed on its own, so a bad or missing entry leaves only its own
 * property unchanged.
 */
using System;
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction
{
    public class LiveSignalInfo_ComparatorFunction : LiveSignalInfo_IntervalManager
    {
        #region LiveSignalInfo_ComparatorFunction Enums
        /// <summary>
        /// Represents what type of comparator is selected
        /// </summary>
        public enum ComparatorTypeUsed
        {
            /// <summary>
            /// The numeric values are fixed because "control_type" arrives as an integer and is
            /// cast straight to this enum.
            /// </summary>
            None = 0,
            EqualTo = 1,
            LowerThan = 2,
            HigerThan = 3,
            LowerOrEqualThan = 4,
            HigherOrEqualThan = 5,
            InsideInterval = 6,
            OutsideInterval = 7
        }
        #endregion

        #region AdditionalStates
        /// <summary>
        /// This stays null until a "control_type" entry parses as an integer.
        /// </summary>
        public ComparatorTypeUsed? AddState_ReferenceComparatorType { get; internal set; }

        public double? AddState_TimerOn { get; internal set; }

        public double? AddState_TimerOff { get; internal set; }
        #endregion

        /// <summary>
        /// This is filled from the "analogue_input_value" entry in the same way as the AddState_
        /// properties, but it has no AddState_ prefix.
        /// </summary>
        public double? AnalogInputValue { get; internal set; }


        public LiveSignalInfo_ComparatorFunction(LiveSignalData comparatorFunction) : base(comparatorFunction)
        {
        }

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            double timerLapsed;

            // Float style with the invariant culture accepts "1.5" or "1e3" with a '.' separator
            // on any machine culture. The value is stored as a double with no unit conversion.
            if (liveData.AdditionalStrings.Keys.Contains("delay_on_timer") &&
                double.TryParse(liveData.AdditionalStrings["delay_on_timer"], NumberStyles.Float, CultureInfo.InvariantCulture, out timerLapsed))
            {
                AddState_TimerOn = timerLapsed;
            }

            double waitoutput_timer;

            if (liveData.AdditionalStrings.Keys.Contains("delay_off_timer") &&
                double.TryParse(liveData.AdditionalStrings["delay_off_timer"], NumberStyles.Float, CultureInfo.InvariantCulture, out waitoutput_timer))
            {
                AddState_TimerOff = waitoutput_timer;
            }



            int internalReference;

            //Type of comparator used by comparatorFunction
            if (liveData.AdditionalStrings.Keys.Contains("control_type") &&
                int.TryParse(liveData.AdditionalStrings["control_type"], NumberStyles.Integer, CultureInfo.InvariantCulture, out internalReference))
            {
                // The cast accepts any integer, so a value such as 9 is stored even though no
                // member is named for it.
                AddState_ReferenceComparatorType = (ComparatorTypeUsed)internalReference;
            }

            double additionalInputValue;

            if(liveData.AdditionalStrings.Keys.Contains("analogue_input_value") &&
               double.TryParse(liveData.AdditionalStrings["analogue_input_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out additionalInputValue))
            {
                AnalogInputValue = additionalInputValue;
            }
        }
    }
}
