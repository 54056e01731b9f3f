/*
 * Requests the recovery file list for one storage type. The constructor stores only the enum's
 * name in StorageTypeStr and starts RecoveryListMap as an empty list.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;
using System.Collections.Generic;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGetRecoveryList : IBody
    {
        public static string MsgType = "DisasterRecoveryGetRecoveryList";

        [JsonProperty("StorageTypeStr")]
        public string StorageTypeStr { get; set; }

        [JsonProperty("RecoveryListMap")]
        public List<FileInfo> RecoveryListMap { get; set; }

        [JsonProperty("Success")]
        public bool Success { get; set; }

        public MsgBodyDisasterRecoveryGetRecoveryList(StorageType storageType)
        {
            StorageType = storageType;
            RecoveryListMap = new List<FileInfo>();
        }

        /// <summary>
        /// This setter is private and has no getter, so it is not serialized. Unlike the backup
        /// execute body, it sets no numeric device field.
        /// </summary>
        private StorageType StorageType
        {
            set
            {
                StorageTypeStr = value.ToString();
            }
        }
    }
}
