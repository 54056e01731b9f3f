/*
 * Has only a parameterless constructor, so every value arrives through setters or deserialization.
 * Sizes and times come in pairs for background and fast backups, together with the next schedule,
 * the planned date and time, and status flags.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGetBackupEstimation : IBody
    {
        public static string MsgType = "DisasterRecoveryGetBackupEstimation";

        [JsonProperty("nu")] public int NextScheduledUtc { get; set; }

        [JsonProperty("s")] public int BackgroudSize { get; set; }
        [JsonProperty("t")] public int BackgroudTime { get; set; }

        [JsonProperty("fs")] public int FastSize { get; set; }
        [JsonProperty("ft")] public int FastTime { get; set; }

        /// <summary>
        /// Uses the same "pd" and "pt" keys as the backup execute body.
        /// </summary>
        [JsonProperty("pd")] public string PlannedDate { get; set; }
        [JsonProperty("pt")] public string PlannedTime { get; set; }

        [JsonProperty("pe")] public bool PlannedExecuted { get; set; }

        [JsonProperty("st")] public int ScheduleType { get; set; }

        [JsonProperty("re")] public bool RemoteEnabled { get; set; }

        [JsonProperty("r")] public bool Result { get; set; }

        public MsgBodyDisasterRecoveryGetBackupEstimation()
        {
        }
    }
}
