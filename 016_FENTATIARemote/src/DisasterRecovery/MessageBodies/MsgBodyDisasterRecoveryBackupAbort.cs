/*
 * Body with a single Success flag serialized under key "r". The parameterless constructor leaves
 * it false until it is set or deserialized.
 */
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryBackupAbort : Dispatcher.Library.Json.Messages.IBody
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MsgBodyDisasterRecoveryBackupAbort()
        {
        }

        /// <summary>
        /// Success
        /// </summary>
        [JsonProperty("r")]
        public bool Success { get; set; }
    }
}
