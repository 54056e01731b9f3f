/*
 * Holds the recovery (backup) settings: where data is stored, the schedule (time of day, day of
 * week, day of month) and a remote server address, port, folder and user. With no constructor,
 * numbers default to 0 and strings to null until they are set or read from JSON.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Settings.Data
{
    public class DataRecovery : BaseData
    {
        [JsonProperty("st")]
        public int Storage { get; set; }

        [JsonProperty("sc")]
        public int Scheduler { get; set; }

        [JsonProperty("dt")]
        public int DayTime { get; set; }

        [JsonProperty("dow")]
        public int DayOfWeek { get; set; }

        [JsonProperty("dom")]
        public int DayOfMonth { get; set; }

        [JsonProperty("rs")]
        public int RemoteServer { get; set; }

        /// <summary>
        /// Null, not empty, when neither a caller nor stored JSON has set it.
        /// </summary>
        [JsonProperty("ip")]
        public string Ip { get; set; }

        [JsonProperty("po")]
        public int Port { get; set; }

        [JsonProperty("dir")]
        public string Dir { get; set; }

        [JsonProperty("us")]
        public string User { get; set; }
    }
}
