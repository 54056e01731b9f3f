/*
 * Adds light-control readings to the predefined-function live signal: lux value, dimmer
 * percentage, lux offset, adjustment value, energy-save timer and the active lux interval number.
 * The dimmer, light and rollerblind signals derive from it and reach this parse through
 * base.ParseLiveInfo, so every key read here also fills their properties. Parsing follows the
 * shared pattern: base first, then each present key parsed with the invariant culture, with absent
 * or malformed keys leaving the old value.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_PirLuxFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Additional States
        public double? AddState_LuxValue { get; internal set; }
        public double? AddState_DimmerPercentage { get; internal set; }
        public double? AddState_CurrentLuxOffset { get; internal set; }
        public double? AddState_Adjustment_Value { get; internal set; }
        public double? AddState_EnergySaveTimer { get; internal set; }
        /// <summary>
        /// Kept as a plain int, whereas the rollerblind's wind and temperature interval names are
        /// cast to IntervalSystemNames.
        /// </summary>
        public int? AddState_ActiveLuxIntervalSysName { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_PirLuxFunction"/>.
        /// </summary>
        /// <param name="pirLuxFunction">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_PirLuxFunction(LiveSignalData pirLuxFunction) : base(pirLuxFunction) { }
        #endregion

        #region METHODS
        /// <summary>
        /// The predefined base must run first so the SignalInfo flags and automation timer are set
        /// before the light readings.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            if (liveData.AdditionalStrings.Keys.Contains("energy_save_timer") &&
                double.TryParse(liveData.AdditionalStrings["energy_save_timer"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleArmingTimer))
            { AddState_EnergySaveTimer = parseDoubleArmingTimer; }

            if (liveData.AdditionalStrings.Keys.Contains("lux_value") &&
                double.TryParse(liveData.AdditionalStrings["lux_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleLuxValue))
            { AddState_LuxValue = parseDoubleLuxValue; }

            // Integer style rejects a decimal point, so "2.0" fails here and leaves the interval
            // unchanged. The rollerblind's int parses use Float style instead.
            if (liveData.AdditionalStrings.Keys.Contains("lux_interval_system_name")
                && int.TryParse(liveData.AdditionalStrings["lux_interval_system_name"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parsedLuxActiveInterval))
            { AddState_ActiveLuxIntervalSysName = parsedLuxActiveInterval; }

            if (liveData.AdditionalStrings.Keys.Contains("adjustment_state") &&
                double.TryParse(liveData.AdditionalStrings["adjustment_state"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleAdjustmentState))
            { AddState_Adjustment_Value = parseDoubleAdjustmentState; }

            if (liveData.AdditionalStrings.Keys.Contains("current_lux_offset") &&
                double.TryParse(liveData.AdditionalStrings["current_lux_offset"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDoubleLuxOffset))
            { AddState_CurrentLuxOffset = parseDoubleLuxOffset; }

            // The percentage is stored as received with no clamping, so a value such as 120 passes
            // through.
            if (liveData.AdditionalStrings.Keys.Contains("dimmer_percentage") &&
                double.TryParse(liveData.AdditionalStrings["dimmer_percentage"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseDimmerPercentage))
            { AddState_DimmerPercentage = parseDimmerPercentage; }
        }
        #endregion
    }
}
