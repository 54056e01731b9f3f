/*
 * Extends the basic-function live signal with the readings of an analog math block: raw min and
 * max, their converted counterparts, a converted average and an A-B difference. ParseLiveInfo
 * calls the base parse first and then checks six additional-string keys in turn. Each key that
 * exists and parses as an invariant-culture float sets its nullable property. Each key that is
 * absent or malformed leaves that property untouched, so a value stays null until first received
 * and otherwise keeps its last parsed value.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction
{
    public class LiveSignalInfo_AnalogMathFunction : LiveSignalInfo_BasicFunction
    {
        public bool IsMaxInput { get; internal set; }

        #region Additional States

        /// <summary>
        /// The max value.
        /// </summary>
        public double? MaxValue { get; internal set; }
        /// <summary>
        /// The min value.
        /// </summary>
        public double? MinValue { get; internal set; }
        /// <summary>
        /// The average offset converted value.
        /// </summary>
        public double? AvgOffsetConverted { get; internal set; }
        /// <summary>
        /// The MIN_CONV value (analog value).
        /// </summary>
        public double? MinConvValue { get; internal set; }
        /// <summary>
        /// The MAX_CONV value (analog value).
        /// </summary>
        public double? MaxConvValue { get; internal set; }
        /// <summary>
        /// The curr diff a-b input value.
        /// </summary>
        public double? DiffABInput { get; internal set; }

        #endregion
        #region Nested Enum

        /// <summary>
        /// Because it is nested here, this TimerType is a separate type from the one nested in
        /// LiveSignalInfo_DigitalTimerFunction, even though the members match. Values of one cannot
        /// be assigned to the other without a cast.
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

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_AnalogMathFunction"/>.
        /// </summary>
        /// <param name="basicFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_AnalogMathFunction(LiveSignalData basicFunctionData) : base(basicFunctionData) { }
        #endregion

        #region METHODS
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            // The key check comes first, and the && short-circuits, so the indexer and the parse
            // are only reached for keys that exist.
            if (liveData.AdditionalStrings.Keys.Contains("max_value") &&
                double.TryParse(liveData.AdditionalStrings["max_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseMaxValue))
            { MaxValue = parseMaxValue; }

            if (liveData.AdditionalStrings.Keys.Contains("min_value") &&
                double.TryParse(liveData.AdditionalStrings["min_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseMinValue))
            { MinValue = parseMinValue; }

            // The key "diff_value" fills DiffABInput and "avg_conv_value" below fills
            // AvgOffsetConverted, so property names and key names do not line up one to one.
            if (liveData.AdditionalStrings.Keys.Contains("diff_value") &&
                double.TryParse(liveData.AdditionalStrings["diff_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDiffValue))
            { DiffABInput = parseDiffValue; }

            if (liveData.AdditionalStrings.Keys.Contains("avg_conv_value") &&
                double.TryParse(liveData.AdditionalStrings["avg_conv_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseAvgConvValue))
            { AvgOffsetConverted = parseAvgConvValue; }

            if (liveData.AdditionalStrings.Keys.Contains("min_conv_value") &&
                 double.TryParse(liveData.AdditionalStrings["min_conv_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseMinConvValue))
            { MinConvValue = parseMinConvValue; }

            // Each key is handled on its own, so one message may update MaxConvValue while
            // MinConvValue keeps an older value. Two properties read together need not come from
            // the same message.
            if (liveData.AdditionalStrings.Keys.Contains("max_conv_value") &&
                double.TryParse(liveData.AdditionalStrings["max_conv_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseMaxConvValue))
            { MaxConvValue = parseMaxConvValue; }
        }
        #endregion
    }
}
