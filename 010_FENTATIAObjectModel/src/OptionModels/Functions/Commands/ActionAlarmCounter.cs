using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    /// <summary>
    /// Command payload of the counter alarm: the action bit mask and its warning and alarm limits
    /// (as invariant-culture text).
    /// </summary>
    public class ActionAlarmCounter : BaseAction
    {
        [JsonProperty("act")]
        public int Action { get; set; }

        [JsonProperty("cw")]
        public string CountWarning { get; set; }

        [JsonProperty("ca")]
        public string CountAlarm { get; set; }

        [JsonProperty("tw")]
        public string TimeWarning { get; set; }

        [JsonProperty("ta")]
        public string TimeAlarm { get; set; }
    }
}
