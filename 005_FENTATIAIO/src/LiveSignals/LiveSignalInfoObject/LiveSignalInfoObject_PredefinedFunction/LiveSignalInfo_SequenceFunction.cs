/*
 * Extends the predefined-function live signal with a sequence's active step and countdown timer.
 * The playback signal derives from it and reads these same keys through its base call.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_SequenceFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Additional States
        public int? AddState_ActiveOutput { get; internal set; }
        public double? AddState_CountdownTimer { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_SequenceFunction"/>.
        /// </summary>
        /// <param name="sequenceFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_SequenceFunction(LiveSignalData sequenceFunctionData) : base(sequenceFunctionData) { }
        #endregion

        #region Methods

        /// <summary>
        /// The predefined parse runs first, so the SignalInfo flags are set whether or not any
        /// sequence key is present.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            #region Additional States

            // Parsed with Integer style, so "4" is stored, but "4.0" or "4.5" fail and the
            // previous active output stays.
            if (liveData.AdditionalStrings.Keys.Contains("active_step") &&
                int.TryParse(liveData.AdditionalStrings["active_step"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parseIntValue))
            { AddState_ActiveOutput = parseIntValue; }

            // Math.Round uses to-even rounding for midpoints: 1.5 gives 2, 2.5 gives 2, and 2.6
            // gives 3.
            if (liveData.AdditionalStrings.Keys.Contains("countdown_timer") &&
                double.TryParse(liveData.AdditionalStrings["countdown_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleValue))
            { AddState_CountdownTimer = Math.Round(parseDoubleValue); }
            #endregion
        }
        #endregion
    }
}
