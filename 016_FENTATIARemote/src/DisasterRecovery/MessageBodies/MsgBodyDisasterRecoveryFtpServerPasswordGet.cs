/*
 * Body for reading the remote backup server settings. The parameterless constructor leaves every
 * field empty or zero until it is set, and each property is serialized under a short key.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryFtpServerPasswordGet : IBody
    {
        public static string MsgType = "DisasterRecoveryFtpServerPasswordGet";

        /// <summary>
        /// Members take implicit values in declaration order: None 0, Ftp 1, Sftp 2, SftpKey 3.
        /// Inserting or reordering members changes the number held in RemoteServer.
        /// </summary>
        public enum ResmoteServerType
        {
            None,
            Ftp,
            Sftp,
            SftpKey
        }

        #region Body
        // Remote Server Type
        [JsonProperty("rs")] public ResmoteServerType RemoteServer { get; set; }
        
        // Remote Server IP Address
        [JsonProperty("ip")] public string Ip { get; set; }

        // Remote Server Port
        [JsonProperty("po")] public int Port { get; set; }

        // Remote Server Dir
        [JsonProperty("dir")] public string Dir { get; set; }
        
        // Remote Server User Name
        [JsonProperty("usr")] public string User { get; set; }
        
        // Remote Server Password
        [JsonProperty("psw")] public string Password { get; set; }
        
        // Result
        [JsonProperty("r")] public bool Result { get; set; }
        #endregion

        public MsgBodyDisasterRecoveryFtpServerPasswordGet()
        {

        }

    }
}
