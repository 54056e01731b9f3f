using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc.SpecificAsset;
using ResourceLoader.Keys;
using RtcKeys = FENTATIA.Localization.Keys.Rtc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc
{
    /// <summary>
    /// Maps of the calendar masks (bit value to label) and the reading of a local calendar sent by
    /// the controller. Masks: week day n (Sunday = 0) is bit n, day n of the month is bit n-1,
    /// January is bit 0.
    /// </summary>
    public static class RtcHelper
    {
        /// <summary>
        /// The command each function runs its local calendar's activities with.
        /// </summary>
        public enum CmdEnum
        {
            RTC_CMD_NONE = 0,
            Set,
            Write,
            SET_WITH_LINKS,
            ModeOn,
            Calendar,
            Comparator,
            Subnet,
            TemperatureZone,
            FxMotor,
            FxControlDigital,
            FxControlRegular,
            ING_DCT_OUTPUT_MS_PROPERTIES,
            SetTimeValueRtcActivitiesSmartLight
        }

        public static IDictionary<int, string> GetWeekDaysMap()
        {
            string[] days =
            {
                RtcKeys.Day.Sunday, RtcKeys.Day.Monday, RtcKeys.Day.Tuesday, RtcKeys.Day.Wednesday,
                RtcKeys.Day.Thursday, RtcKeys.Day.Friday, RtcKeys.Day.Saturday
            };
            return ToMap(days);
        }

        public static IDictionary<int, string> GetDaysMap()
        {
            var days = new List<string>();
            for (int d = 1; d <= 31; d++)
                days.Add((Key)typeof(RtcKeys.Num).GetField("Day" + d.ToString("00")).GetValue(null));
            return ToMap(days);
        }

        public static IDictionary<int, string> GetMonthsMap()
        {
            string[] months =
            {
                RtcKeys.Mon.January, RtcKeys.Mon.February, RtcKeys.Mon.March, RtcKeys.Mon.April, RtcKeys.Mon.May,
                RtcKeys.Mon.June, RtcKeys.Mon.July, RtcKeys.Mon.August, RtcKeys.Mon.September,
                RtcKeys.Mon.October, RtcKeys.Mon.November, RtcKeys.Mon.December
            };
            return ToMap(months);
        }

        private static IDictionary<int, string> ToMap(IEnumerable<string> labels)
        {
            var map = new Dictionary<int, string>();
            int bit = 1;
            foreach (string label in labels)
            {
                map.Add(bit, label);
                bit <<= 1;
            }
            return map;
        }

        /// <summary>
        /// Replaces the activities of the calendar with those of the controller's text (an array of
        /// activities, or the body {"s": start-up, "r": activities} of 017's ApiNotes) and records
        /// the command the function runs them with. The text carries no action types: an activity
        /// keeps the action of the activity of the same index it replaces. Text that holds no
        /// activity list changes nothing.
        /// </summary>
        public static void UpdaleLocalCalendar(RtcActivities rtc, string json, CmdEnum cmd = CmdEnum.RTC_CMD_NONE)
        {
            if (rtc == null || string.IsNullOrEmpty(json))
                return;

            JToken tk = JToken.Parse(json);
            JArray acts = tk as JArray ?? (tk as JObject)?["r"] as JArray;
            if (acts == null)
                return;
            if ((tk as JObject)?["s"] is JValue startUp)
                rtc.StartUp.Value = (bool)startUp;

            IList<Activity> old = rtc.Acts.RtcList.ToList();
            rtc.Acts.RtcList.Clear();
            foreach (JObject ja in acts.OfType<JObject>())
            {
                JObject times = (JObject)ja.DeepClone();
                times.Remove("a");
                Activity act = JsonConvert.DeserializeObject<Activity>(times.ToString());
                act.Action = old.FirstOrDefault(o => o.Idx == act.Idx)?.Action;
                rtc.Acts.RtcList.Add(act);
            }

            rtc.Cmd.Value = (int)cmd;
        }
    }
}
