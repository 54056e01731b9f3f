using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    /// <summary>
    /// Live state for a temperature zone. The override flags come from the top four bits of
    /// SignalInfo, and the other values come from optional additional strings.
    /// </summary>
    public class LiveSignalInfo_TemperatureZoneFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Nested Enums

        /// <summary>Enum representing the zone thresholds.</summary>
        public enum Thresholds
        {
            /// <summary>
            /// Zone threshold off.
            /// </summary>
            TOff = 0,
            /// <summary>
            /// First threshold point.
            /// </summary>
            T1 = 1,
            /// <summary>
            /// Second threshold point.
            /// </summary>
            T2 = 2,
            /// <summary>
            /// Third threshold point.
            /// </summary>
            T3 = 3,
            /// <summary>
            /// A zone threshold's value.
            /// </summary>
            TManual = 4,
        }
        #endregion

        #region Additional States

        /// <summary>
        /// The Room Temperature value.
        /// The actual temperature in the zone.
        /// </summary>
        public double? AddState_TRoom { get; internal set; }
        /// <summary>
        /// The Heating Set Point value.
        /// The temperature value that the zone should be heated to.
        /// </summary>
        public double? AddState_SetpointValueHeating { get; internal set; }
        /// <summary>
        /// The Cooling Set Point value.
        /// The temperature value that the zone should be cooled to.
        /// </summary>
        public double? AddState_SetpointValueCooling { get; internal set; }
        /// <summary>
        /// The active heating set point.
        /// </summary>
        public double? AddState_OnHeatActiveSetpoint { get; internal set; }
        /// <summary>
        /// The active cooling set point.
        /// </summary>
        public double? AddState_OnCooltActiveSetpoint { get; internal set; }
        /// <summary>
        /// The system temperature.
        /// </summary>
        public double? AddState_TSystem { get; internal set; }
        /// <summary>
        /// The value of the temperature of the external temperature sensor.
        /// </summary>
        public double? AddState_TExternal { get; internal set; }
        /// <summary>
        /// Can be (TOff, T1, T2, T3, TManual), indicates the heating threshold that is currently active.
        /// </summary>
        public Thresholds? AddState_HeatTxActive { get; internal set; }
        /// <summary>
        /// Can be (TOff, T1, T2, T3, TManual), indicates the cooling threshold that is currently active.
        /// </summary>
        public Thresholds? AddState_CoolTxActive { get; internal set; }
        /// <summary>
        /// Indicator of the CoolOn Override flag.
        /// </summary>
        public bool IsOverride_CoolOn { get; internal set; }
        /// <summary>
        /// Indicator of the HeatOn Override flag.
        /// </summary>
        public bool IsOverride_HeatOn { get; internal set; }
        /// <summary>
        /// Indicator of the CoolOff Override flag.
        /// </summary>
        public bool IsOverride_CoolOff { get; internal set; }
        /// <summary>
        /// Indicator of the HeatOff Override flag.
        /// </summary>
        public bool IsOverride_HeatOff { get; internal set; }
        /// <summary>
        /// heating analog output value.
        /// </summary>
        public double? AnalogueOutHeatingValue { get; internal set; }
        /// <summary>
        /// cooling analog output value.
        /// </summary>
        public double? AnalogueOutCoolingValue { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_TemperatureZoneFunction"/>.
        /// </summary>
        /// <param name="temperatureZoneFunctionData">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_TemperatureZoneFunction(LiveSignalData temperatureZoneFunctionData) : base(temperatureZoneFunctionData) { }
        #endregion

        #region Methods
        /// <summary>
        /// The base parse runs first, so the shared flags are set before the zone-specific values
        /// are read.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            #region HVAC
            // These bits match the OverrideHigh/OverrideLow heating and cooling masks in the base
            // enum. For example, SignalInfo 0xC000 sets both CoolOn and HeatOn.
            IsOverride_CoolOn = (liveData.SignalInfo & 32768) == 32768;
            IsOverride_HeatOn = (liveData.SignalInfo & 16384) == 16384;
            IsOverride_CoolOff = (liveData.SignalInfo & 8192) == 8192;
            IsOverride_HeatOff = (liveData.SignalInfo & 4096) == 4096;
            #endregion

            #region AdditionalStrings
            // Every value is parsed with the invariant culture, so "21.5" reads as 21.5 whatever
            // the device locale is.
            if (liveData.AdditionalStrings.Keys.Contains("troom_value") &&
                double.TryParse(liveData.AdditionalStrings["troom_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseValue))
            { AddState_TRoom = parseValue; }

            // This key fills the active heating setpoint, not AddState_SetpointValueHeating, which
            // this method never assigns.
            if (liveData.AdditionalStrings.Keys.Contains("setpoint_value_heating") &&
                double.TryParse(liveData.AdditionalStrings["setpoint_value_heating"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseOnHeatActive))
            { AddState_OnHeatActiveSetpoint = parseOnHeatActive; }

            // This key fills the active cooling setpoint, not AddState_SetpointValueCooling.
            if (liveData.AdditionalStrings.Keys.Contains("setpoint_value_cooling") &&
                double.TryParse(liveData.AdditionalStrings["setpoint_value_cooling"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseOnCooltActive))
            { AddState_OnCooltActiveSetpoint = parseOnCooltActive; }

            if (liveData.AdditionalStrings.Keys.Contains("tsystem_value") &&
                double.TryParse(liveData.AdditionalStrings["tsystem_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseTsystemValue))
            { AddState_TSystem = parseTsystemValue; }

            if (liveData.AdditionalStrings.Keys.Contains("texternal_value") &&
                double.TryParse(liveData.AdditionalStrings["texternal_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseTexternalValue))
            { AddState_TExternal = parseTexternalValue; }

            // The integer is cast straight to Thresholds with no range check, so a value such as 7
            // gives an unnamed enum value.
            if (liveData.AdditionalStrings.Keys.Contains("heat_threshold_active") &&
                int.TryParse(liveData.AdditionalStrings["heat_threshold_active"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parseIntegerThresholdHeat))
            { AddState_HeatTxActive = (Thresholds)parseIntegerThresholdHeat; }

            if (liveData.AdditionalStrings.Keys.Contains("cool_threshold_active") &&
                int.TryParse(liveData.AdditionalStrings["cool_threshold_active"], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parseIntegerThresholdCool))
            { AddState_CoolTxActive = (Thresholds)parseIntegerThresholdCool; }

            // A missing or unparsable output value keeps whatever was stored before.
            if (liveData.AdditionalStrings.Keys.Contains("heat_out_value") &&
                double.TryParse(liveData.AdditionalStrings["heat_out_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double outHeatParse))
            { AnalogueOutHeatingValue = outHeatParse; }
            if (liveData.AdditionalStrings.Keys.Contains("cool_out_value") &&
                double.TryParse(liveData.AdditionalStrings["cool_out_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double outCoolParse))
            { AnalogueOutCoolingValue = outCoolParse; }
            #endregion
        }
        #endregion
    }
}
