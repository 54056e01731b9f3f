/*
 * Carries temperature-regulation readings: room and floor temperature, the active set point, and
 * cooling and heating status. After base parsing, the keys "troom_value", "tfloor_value",
 * "cooling_status", "heating_status" and "active_set" are each read as invariant-culture doubles.
 * Each property changes only when its key exists and parses.
 */
using System.Globalization;
using System.Linq;

namespace FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction
{
    public class LiveSignalInfo_DuplineTemperatureRegulationFunction : LiveSignalInfo_PredefinedFunction
    {
        #region Constructors

        public LiveSignalInfo_DuplineTemperatureRegulationFunction(LiveSignalData comWindowControl) : base(comWindowControl)
        {
        }

        #endregion Constructors

        #region Properties 

        /// <summary>
        /// All five properties start as null, which marks a reading that has not yet been parsed
        /// rather than a zero temperature.
        /// </summary>
        public double? AddState_RoomTemperature { get; internal set; } = null;

        public double? AddState_FloorTemperature { get; internal set; } = null;

        public double? AddState_ActiveTemperatureSet { get; internal set; } = null;

        /// <summary>
        /// Cooling and heating status are kept as doubles, not flags, so callers see the reported
        /// number unchanged.
        /// </summary>
        public double? AddState_CoolingStatus { get; internal set; } = null;

        public double? AddState_HeatingStatus { get; internal set; } = null;

        #endregion Properties

        #region Info Parsing

        protected override void ParseLiveInfo(LiveSignalData liveData)
        {
            base.ParseLiveInfo(liveData);
            // The five keys are parsed in a fixed order but independently, so a bad room value
            // does not stop the floor value from updating.
            if (liveData.AdditionalStrings.Keys.Contains("troom_value"))
            {
                if (double.TryParse(liveData.AdditionalStrings["troom_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out double addState_RoomTemp))
                {
                    AddState_RoomTemperature = addState_RoomTemp;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("tfloor_value"))
            {
                // For example, "-3.5" parses to -3.5, because Float style allows a leading sign.
                if (double.TryParse(liveData.AdditionalStrings["tfloor_value"], NumberStyles.Float, CultureInfo.InvariantCulture, out double addState_FloorTemp))
                {
                    AddState_FloorTemperature = addState_FloorTemp;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("cooling_status"))
            {
                if (double.TryParse(liveData.AdditionalStrings["cooling_status"], NumberStyles.Float, CultureInfo.InvariantCulture, out double addState_CoolingStatus))
                {
                    AddState_CoolingStatus = addState_CoolingStatus;
                }
            }
            if (liveData.AdditionalStrings.Keys.Contains("heating_status"))
            {
                if (double.TryParse(liveData.AdditionalStrings["heating_status"], NumberStyles.Float, CultureInfo.InvariantCulture, out double addState_HeatingStatus))
                {
                    AddState_HeatingStatus = addState_HeatingStatus;
                }
            }
            // The active set point is parsed last although its property is declared third. The
            // order does not matter, since no value depends on another.
            if (liveData.AdditionalStrings.Keys.Contains("active_set"))
            {
                if (double.TryParse(liveData.AdditionalStrings["active_set"], NumberStyles.Float, CultureInfo.InvariantCulture, out double addState_ActiveSetStatus))
                {
                    AddState_ActiveTemperatureSet = addState_ActiveSetStatus;
                }
            }
        }
        #endregion Info Parsing
    }
}
