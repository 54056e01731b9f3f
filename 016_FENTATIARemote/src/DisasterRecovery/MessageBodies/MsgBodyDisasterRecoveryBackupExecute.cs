/*
 * Body for a backup request, either immediate or planned for a given date and time. Both
 * parameterized constructors pass the storage type through the private write-only StorageType
 * property, which keeps StorageTypeStr and Device in step.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryBackupExecute : IBody
    {
        public static string MsgType = "DisasterRecoveryBackupExecute";

        public string StorageTypeStr { get; set; }

        [JsonProperty("d")] public int Device { get; set; }
        [JsonProperty("p")] public string Password { get; set; }
        [JsonProperty("f")] public bool FastBackup { get; set; }
        [JsonProperty("r")] public bool Success { get; set; }

        /// <summary>
        /// PlannedDate and PlannedTime default to empty strings, so an immediate backup sends ""
        /// under "pd" and "pt" rather than null.
        /// </summary>
        [JsonProperty("pd")] public string PlannedDate { get; set; } = string.Empty;
        [JsonProperty("pt")] public string PlannedTime { get; set; } = string.Empty;

        public MsgBodyDisasterRecoveryBackupExecute()
        {
        }

        public MsgBodyDisasterRecoveryBackupExecute(StorageType storagetype, string password, bool fastBackup = false)
        {
            StorageType = storagetype;
            Password = password;
            FastBackup = fastBackup;
        }

        /// <summary>
        /// Chains to the immediate constructor with fastBackup set to false, so a planned backup is
        /// never a fast one.
        /// </summary>
        public MsgBodyDisasterRecoveryBackupExecute(StorageType storagetype, string planDate, string planTime, string password) : this(storagetype, password, false)
        {
            PlannedDate = planDate;
            PlannedTime = planTime;
        }

        /// <summary>
        /// The setter writes the enum's name to StorageTypeStr and its underlying integer to
        /// Device. Being private and getter-less, the property is not serialized itself.
        /// </summary>
        private StorageType StorageType
        {
            set
            {
                StorageTypeStr = value.ToString();
                Device = (int)value;
            }
        }
    }
}
