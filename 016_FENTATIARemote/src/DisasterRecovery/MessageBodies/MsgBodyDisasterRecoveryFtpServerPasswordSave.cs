/*
 * Sends a password under key "p" and carries the result under "r". The only constructor requires
 * the password, so the body cannot be built empty.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryFtpServerPasswordSave : IBody
    {
        public static string MsgType = "DisasterRecoveryFtpServerPasswordSave";

        [JsonProperty("p")] public string Password { get; set; }

        #region Response
        [JsonProperty("r")] public bool Result { get; set; }
        #endregion

        public MsgBodyDisasterRecoveryFtpServerPasswordSave(string password)
        {
            Password = password;
        }
    }
}
