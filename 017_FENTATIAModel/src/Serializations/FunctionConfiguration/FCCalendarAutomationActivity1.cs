/*
 * Holds the settings of the first calendar automation activity as properties on an
 * FCSerializableBase subclass, each tagged with the FunctionConfigurationTags constant that names
 * it. Level, colour, option and enable values come in raise and fall pairs, alongside a begin and
 * end date, a start time, a duration and a day string.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCCalendarAutomationActivity1 : FCSerializableBase
    {
        /// <summary>
        /// The constructor sets nothing, so every int? property and Days1 start as null while
        /// Duration1 starts at 0.
        /// </summary>
        public FCCalendarAutomationActivity1()
        {
        }
        [SerializationTagAttribute(FunctionConfigurationTags.cal_level_raise_1)]
        public int? CalLevelRaise1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_level_fall_1)]
        public int? CalLevelFall1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_colour_raise_1)]
        public int? CalColourRaise1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_colour_fall_1)]
        public int? CalColourFall1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_option_raise_1)]
        public int? CalOptionRaise1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_option_fall_1)]
        public int? CalOptionFall1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_enable_raise_1)]
        public int? CalEnableRaise1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_enable_fall_1)]
        public int? CalEnableFall1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.begin_date_1)]
        public int? BeginDate1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.end_date_1)]
        public int? EndDate1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.start_time_1)]
        public int? StartTime1 { get; set; }

        /// <summary>
        /// Unlike the other numeric properties this is a non-nullable long, so it can never be null
        /// and reads as 0 until it is set.
        /// </summary>
        [SerializationTagAttribute(FunctionConfigurationTags.duration_1)]
        public long Duration1 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.days_1)]
        public string Days1 { get; set; }
    }
}
