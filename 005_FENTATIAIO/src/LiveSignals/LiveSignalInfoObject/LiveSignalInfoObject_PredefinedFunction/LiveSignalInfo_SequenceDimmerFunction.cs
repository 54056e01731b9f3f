/*
 * Extends the predefined-function live signal with a sequence dimmer's active step and countdown
 * timer, read from additional strings after the base parse.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_SequenceDimmerFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Additional States
        public int? AddState_ActiveOutput { get; internal set; }
        /// <summary>
        /// Holds a whole number after rounding, and stays null until a "countdown_timer" key first
        /// parses.
        /// </summary>
        public double? AddState_CountdownTimer { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_SequenceDimmerFunction"/>.
        /// </summary>
        /// <param name="sequenceFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_SequenceDimmerFunction(LiveSignalData sequenceFunctionData) : base(sequenceFunctionData) { }
        #endregion

        #region Methods

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            #region Additional States

            // The key "active_step" fills AddState_ActiveOutput. Integer style rejects "2.0",
            // which leaves the previous value in place.
            if (liveData.AdditionalStrings.Keys.Contains("active_step") &&
                int.TryParse(liveData.AdditionalStrings["active_step"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parseIntValue))
            { AddState_ActiveOutput = parseIntValue; }

            // The countdown is rounded with Math.Round's default to-even rule, so 2.4 becomes 2,
            // 2.5 becomes 2 and 3.5 becomes 4.
            if (liveData.AdditionalStrings.Keys.Contains("countdown_timer") &&
                double.TryParse(liveData.AdditionalStrings["countdown_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleValue))
            { AddState_CountdownTimer = Math.Round(parseDoubleValue); }
            #endregion
        }
        #endregion
    }
}
