using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset
{
    /// <summary>
    /// One activity of a function's local calendar: when it runs (time of day in seconds, and the
    /// day, month and week-day masks laid out as RtcHelper's maps) and what it does (an action,
    /// or a level for the calendars that set a level).
    /// </summary>
    public class Activity
    {
        public Activity()
        {
            Idx = -1;
            Level = -1;
            Description = string.Empty;
        }

        public Activity(int idx, bool enable, int time, int days, int months, int weekDays, string description,
            BaseAction action, int level = -1)
        {
            Idx = idx;
            Enable = enable;
            Time = time;
            Days = days;
            Months = months;
            WeekDays = weekDays;
            Description = description ?? string.Empty;
            Action = action;
            Level = level;
        }

        [JsonProperty("i")]
        public int Idx { get; set; }

        [JsonProperty("e")]
        public bool Enable { get; set; }

        /// <summary>
        /// Seconds from midnight.
        /// </summary>
        [JsonProperty("t")]
        public int Time { get; set; }

        [JsonProperty("d")]
        public int Days { get; set; }

        [JsonProperty("m")]
        public int Months { get; set; }

        [JsonProperty("w")]
        public int WeekDays { get; set; }

        [JsonProperty("de")]
        public string Description { get; set; }

        [JsonProperty("a")]
        public BaseAction Action { get; set; }

        [JsonProperty("l")]
        public int Level { get; set; }

        public bool ShouldSerializeAction()
        {
            return Action != null;
        }

        /// <summary>
        /// A level below 0 means the activity sets no level and is left out.
        /// </summary>
        public bool ShouldSerializeLevel()
        {
            return Level >= 0;
        }
    }
}
