using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    /// <summary>
    /// Tests connectivity to a remote server with the given credentials; Error holds the response
    /// text.
    /// </summary>
    public class MsgBodyDisasterRecoveryServerTest : IBody
    {
        #region Body
        // Result
        [JsonProperty("r")] public bool Result { get; set; }
        // Remote Server Type (None, Ftp, Sftp)
        [JsonProperty("se")] public int Server { get; set; }
        // Remote Server IP Address
        [JsonProperty("ip")] public string Ip { get; set; }
        // Remote Server Dir
        [JsonProperty("di")] public string Dir { get; set; }
        // Remote Server User Name
        [JsonProperty("us")] public string UserName { get; set; }
        // Remote Server Password
        [JsonProperty("psw")] public string Psw { get; set; }
        // Remote Server Error
        [JsonProperty("err")] public string Error { get; set; }
        #endregion

        /// <summary>
        /// Takes the server type as an int in the order None, Ftp, Sftp, and leaves the port unset.
        /// </summary>
        public MsgBodyDisasterRecoveryServerTest(int server, string ip, string dir, string user, string psw)
        {
            Server = server;
            Ip = ip;
            Dir = dir;
            UserName = user;
            Psw = psw;
        }
    }
}
