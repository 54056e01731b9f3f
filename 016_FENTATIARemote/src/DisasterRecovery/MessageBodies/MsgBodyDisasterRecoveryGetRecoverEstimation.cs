using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    /// <summary>
    /// Asks how long restoring the named file would take.
    /// </summary>
    public class MsgBodyDisasterRecoveryGetRecoverEstimation : IBody
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public MsgBodyDisasterRecoveryGetRecoverEstimation()
        {
        }

        /// <summary>
        /// File
        /// </summary>
        [JsonProperty("f")]
        public string FileName { get; set; }

        /// <summary>
        /// Time in minutes
        /// </summary>
        [JsonProperty("m")]
        public int TimeMinute { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [JsonProperty("r")]
        public bool Result { get; set; }
    }
}
