/*
 * Extends the PIR/lux live signal with blind readings: a combined movement and tilt position,
 * separate movement and tilt positions, wind and temperature values with their active interval
 * names, a rain sensor bit, and up and down events. ParseLiveInfo runs the PIR/lux parse first,
 * which in turn runs the predefined parse, so lux, dimmer and flag fields are filled before the
 * blind keys are read. Each key is optional and handled on its own; a missing or unparsable one
 * leaves its property unchanged.
 */
using System;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_RollerblindFunction : LiveSignalInfo_PirLuxFunction
    {
        #region Additional States
        public bool IsRunning { get; private set; }
        /// <summary>
        /// Unlike the other states, this one has a public setter, so any caller can change it.
        /// </summary>
        public bool IsRaining { get; set; }
        /// <summary>
        /// Private setters mean only this class's ParseLiveInfo writes these readings.
        /// </summary>
        public double? AddState_WindValue { get; private set; }
        /// <summary>
        /// Non-nullable, so it reads false both before any "rain_sensor" key arrives and when the
        /// sensor bit is clear. The two cases cannot be told apart.
        /// </summary>
        public bool AddState_RainSensor { get; private set; }
        public IntervalSystemNames? AddState_ActiveWindIntervalSysName { get; private set; }
        public double? AddState_TemperatureValue { get; private set; }
        public IntervalSystemNames? AddState_ActiveTemperatureIntervalSysName { get; private set; }
        public double? AddState_MovementAndTiltPosition { get; private set; }
        public double? AddState_PositionTilt { get; private set; }
        public double? AddState_PositionMovement { get; private set; }

        /// <summary>
        /// The on up.
        /// </summary>
        public bool? AddState_OnUp { get; internal set; }
        /// <summary>
        /// The on down.
        /// </summary>
        public bool? AddState_OnDown { get; internal set; }
        #endregion

        #region CTOR
        /// <summary>
        /// Constructor for the <see cref="LiveSignalInfo_RollerblindFunction"/>.
        /// </summary>
        /// <param name="rollerFunction">The raw <see cref="LiveSignalData"/> from the SignalStream.</param>
        public LiveSignalInfo_RollerblindFunction(LiveSignalData rollerFunction) : base(rollerFunction) { }
        #endregion

        #region METHODS

        /// <summary>
        /// Base first matters: the PIR/lux parse, and beneath it the predefined parse, decode the
        /// SignalInfo flags and lux keys before these blind keys.
        /// </summary>
        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);

            #region Additional States

            // The key "movement_value" fills AddState_MovementAndTiltPosition, separately from the
            // "position_movement" and "position_tilt" keys that follow.
            if (liveData.AdditionalStrings.Keys.Contains("movement_value") &&
                double.TryParse(liveData.AdditionalStrings["movement_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parsedMovementValue))
            { AddState_MovementAndTiltPosition = parsedMovementValue; }

            if (liveData.AdditionalStrings.Keys.Contains("position_movement") &&
                double.TryParse(liveData.AdditionalStrings["position_movement"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double posMovement))
            { AddState_PositionMovement = posMovement; }

            if (liveData.AdditionalStrings.Keys.Contains("position_tilt") &&
                double.TryParse(liveData.AdditionalStrings["position_tilt"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double posTilt))
            { AddState_PositionTilt = posTilt; }

            // The parsed number is cast to IntervalSystemNames with no range check, so an unnamed
            // number is stored as is. Float style accepts "3.0" as 3 but rejects "3.5".
            if (liveData.AdditionalStrings.Keys.Contains("wind_interval_system_name")
                && int.TryParse(liveData.AdditionalStrings["wind_interval_system_name"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parsedWindActiveInterval))
            { AddState_ActiveWindIntervalSysName = (IntervalSystemNames)parsedWindActiveInterval; }

            if (liveData.AdditionalStrings.Keys.Contains("wind_value") &&
                double.TryParse(liveData.AdditionalStrings["wind_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseWindValue))
            { AddState_WindValue = parseWindValue; }

            // Only the lowest bit counts: "1" and "3" give true, and "0" and "2" give false.
            if (liveData.AdditionalStrings.Keys.Contains("rain_sensor")
                && int.TryParse(liveData.AdditionalStrings["rain_sensor"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parsedRainValue))
            { AddState_RainSensor = (parsedRainValue & 1) == 1; }

            if (liveData.AdditionalStrings.Keys.Contains("temp_interval_system_name")
                && int.TryParse(liveData.AdditionalStrings["temp_interval_system_name"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parsedTempActiveInterval))
            { AddState_ActiveTemperatureIntervalSysName = (IntervalSystemNames)parsedTempActiveInterval; }

            if (liveData.AdditionalStrings.Keys.Contains("temp_value") &&
                double.TryParse(liveData.AdditionalStrings["temp_value"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double parseTempValue))
            { AddState_TemperatureValue = parseTempValue; }

            // On up and on down use the same low-bit rule. Unlike the rain flag, they stay null
            // until their keys first arrive.
            if (liveData.AdditionalStrings.Keys.Contains("on_up") &&
                int.TryParse(liveData.AdditionalStrings["on_up"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parseOnUp))
            { AddState_OnUp = (parseOnUp & 1) == 1; }

            if (liveData.AdditionalStrings.Keys.Contains("on_down") &&
                int.TryParse(liveData.AdditionalStrings["on_down"], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out int parseOnDown))
            { AddState_OnDown = (parseOnDown & 1) == 1; }
            #endregion
        }
        #endregion
    }
}
