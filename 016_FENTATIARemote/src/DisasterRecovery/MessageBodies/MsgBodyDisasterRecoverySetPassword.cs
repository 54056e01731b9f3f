/*
 * Body for setting a password. The constructor fills only Password, so SerialNumber stays null
 * unless set afterwards and Result stays false. Keys "s", "p" and "r" match those of the get
 * password body.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoverySetPassword : IBody
    {
        public static string MsgType = "DisasterRecoverySetPassword";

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

        public MsgBodyDisasterRecoverySetPassword(string password)
        {
            Password = password;
        }
    }
}
