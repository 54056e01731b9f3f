/*
 * Holds the second calendar automation activity with the same members as the first, each ending in
 * 2 and tagged with the matching FunctionConfigurationTags constant. The values are raise and fall
 * pairs for level, colour, option and enable, plus a date range, a start time, a duration and a
 * day string.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCCalendarAutomationActivity2 : FCSerializableBase
    {
        /// <summary>
        /// Nothing is assigned here, so the nullable ints and Days2 begin as null and Duration2
        /// begins as 0.
        /// </summary>
        public FCCalendarAutomationActivity2()
        {
        }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_level_raise_2)]
        public int? CalLevelRaise2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_level_fall_2)]
        public int? CalLevelFall2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_colour_raise_2)]
        public int? CalColourRaise2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_colour_fall_2)]
        public int? CalColourFall2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_option_raise_2)]
        public int? CalOptionRaise2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_option_fall_2)]
        public int? CalOptionFall2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_enable_raise_2)]
        public int? CalEnableRaise2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.cal_enable_fall_2)]
        public int? CalEnableFall2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.begin_date_2)]
        public int? BeginDate2 { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.end_date_2)]
        public int? EndDate2 { get; set; }
        [SerializationTagAttribute(FunctionConfigurationTags.start_time_2)]
        public int? StartTime2 { get; set; }
        /// <summary>
        /// Duration2 is a long rather than an int?, so it has no null state and an unset duration
        /// is indistinguishable from 0.
        /// </summary>
        [SerializationTagAttribute(FunctionConfigurationTags.duration_2)]
        public long Duration2 { get; set; }

        [SerializationTagAttribute(FunctionConfigurationTags.days_2)]
        public string Days2 { get; set; }
    }
}
