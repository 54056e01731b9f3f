/*
 * Holds the lux automation settings as nullable ints, split into a day half and a night half. Each
 * half has on and off actions (level, colour, option, enable) plus on and off thresholds,
 * hysteresis values and delays. Nothing in the class checks or links these values, and any of them
 * can stay null.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    /// <summary>
    /// No class-level tag is declared, unlike FCAdditionalOutput or FCEepromTable.
    /// </summary>
    internal class FCAutomationLuxActions : FCSerializableBase
    {
        /// <summary>
        /// The constructor sets nothing, so a new instance starts with every property null.
        /// </summary>
        public FCAutomationLuxActions()
        {
        }

        /// <summary>
        /// This is the day on action: level, colour, option and enable follow in that order. The
        /// day off, night on and night off groups repeat the same four fields with matching tags.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.day_time_on_level)]
        public int? DayTimeOnLevel { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_time_on_colour)]
        public int? DayTimeOnColour { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_time_on_option)]
        public int? DayTimeOnOption { get; set; }

        /// <summary>
        /// Enable is an int rather than a bool, so it accepts any integer; the class does not limit
        /// it to 0 and 1.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.day_time_on_enable)]
        public int? DayTimeOnEnable { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_time_off_level)]
        public int? DayTimeOffLevel { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_time_off_colour)]
        public int? DayTimeOffColour { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_time_off_option)]
        public int? DayTimeOffOption { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_time_off_enable)]
        public int? DayTimeOffEnable { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_on_level)]
        public int? NightTimeOnLevel { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_on_colour)]
        public int? NightTimeOnColour { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_on_option)]
        public int? NightTimeOnOption { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_on_enable)]
        public int? NightTimeOnEnable { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_off_level)]
        public int? NightTimeOffLevel { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_off_colour)]
        public int? NightTimeOffColour { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_off_option)]
        public int? NightTimeOffOption { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_time_off_enable)]
        public int? NightTimeOffEnable { get; set; }

        /// <summary>
        /// Thresholds, hysteresis values and delays each come as a set of four (day on, day off,
        /// night on, night off), kept separate from the action fields above.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.day_on_threshold)]
        public int? DayOnThreshold { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_off_threshold)]
        public int? DayOffThreshold { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_on_threshold)]
        public int? NightOnThreshold { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_off_threshold)]
        public int? NightOffThreshold { get; set; }

        /// <summary>
        /// Hysteresis has its own value for each of the four cases, so the on and off bands for day
        /// and night can differ.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.day_on_hysteresis)]
        public int? DayOnHysteresis { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_off_hysteresis)]
        public int? DayOffHysteresis { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_on_hysteresis)]
        public int? NightOnHysteresis { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_off_hysteresis)]
        public int? NightOffHysteresis { get; set; }

        /// <summary>
        /// Delays are plain ints; the class fixes no unit or range for them.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.day_on_delay)]
        public int? DayOnDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.day_off_delay)]
        public int? DayOffDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_on_delay)]
        public int? NightOnDelay { get; set; }

        [SerializationTag(FunctionConfigurationTags.night_off_delay)]
        public int? NightOffDelay { get; set; }
    }
}
