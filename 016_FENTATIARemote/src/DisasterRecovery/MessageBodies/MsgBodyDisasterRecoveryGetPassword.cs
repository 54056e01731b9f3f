using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    /// <summary>
    /// Reads the disaster recovery password tied to a device serial number.
    /// </summary>
    public class MsgBodyDisasterRecoveryGetPassword : IBody
    {
        /// <summary>
        /// Message type
        /// </summary>
        public static string MsgType = "DisasterRecoveryGetPassword";

        /// <summary>
        /// Default constructor
        /// </summary>
        public MsgBodyDisasterRecoveryGetPassword()
        {
        }

        /// <summary>
        /// Serial Number
        /// </summary>
        [JsonProperty("s")]
        public string SerialNumber { get; set; }

        /// <summary>
        /// Password
        /// </summary>
        [JsonProperty("p")]
        public string Password { get; set; }

        /// <summary>
        /// Result
        /// </summary>
        [JsonProperty("r")]
        public bool Result { get; set; }
    }
}
