/*
 * Extends the predefined-function live signal with a counter's feedback value and its rollover and
 * reset events. These are parsed from additional strings after the base class has decoded the
 * shared flags and automation timer. Keys that are missing or fail to parse leave their property
 * as before.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_CounterFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Additional States
        /// <summary>
        /// Parsed from "feedback_status" as a float rather than a bool, so it holds whatever number
        /// arrives.
        /// </summary>
        public double? FeedbackStatus { get; internal set; }
        public bool? AddState_OnRollover { get; internal set; }
        public bool? AddState_OnReset { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_CounterFunction"/>.
        /// </summary>
        /// <param name="counterFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_CounterFunction(LiveSignalData counterFunctionData) : base(counterFunctionData) { }
        #endregion

        #region METHODS
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            #region Additional States

            if (liveData.AdditionalStrings.Keys.Contains("feedback_status") &&
                double.TryParse(liveData.AdditionalStrings["feedback_status"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleValue))
            { FeedbackStatus = parseDoubleValue; }

            // The event is parsed as an int with Float style, so "1.0" is accepted as 1 but "1.5"
            // fails. Only the lowest bit is tested, so "3" gives true and "2" gives false.
            if (liveData.AdditionalStrings.Keys.Contains("rollover_event") &&
                int.TryParse(liveData.AdditionalStrings["rollover_event"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parseIntValue))
            { AddState_OnRollover = (parseIntValue & 1) == 1; }

            if (liveData.AdditionalStrings.Keys.Contains("reset_event") &&
                int.TryParse(liveData.AdditionalStrings["reset_event"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parseIntValue2))
            { AddState_OnReset = (parseIntValue2 & 1) == 1; }
            #endregion
        }
        #endregion
    }
}
