/*
 * Builds a restore request from a storage type, file path, password and server flag. The only
 * constructor needs all four. The storage type goes out only as the integer Device under "d".
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;
using static FENTATIA.Remote.DisasterRecovery.MessageBodies.Common.Enum;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryRestoreExecute : IBody
    {
        public static string MsgType = "DisasterRecoveryRestoreExecute";

        [JsonProperty("d")] public int Device { get; set; }
        [JsonProperty("p")] public string Password { get; set; }
        [JsonProperty("f")] public string FilePath { get; set; }
        [JsonProperty("s")] public bool Server { get; set; }
        [JsonProperty("r")] public bool Result { get; set; }


        public MsgBodyDisasterRecoveryRestoreExecute(StorageType storagetype, string filename, string password, bool server)
        {
            FilePath = filename;
            Password = password;
            Server = server;
            StorageType = storagetype;
        }

        /// <summary>
        /// This setter is private and has no getter, so it is not serialized. It casts the enum to
        /// its underlying integer and stores that in Device.
        /// </summary>
        private StorageType StorageType
        {
            set
            {
                Device = (int)value;
            }
        }
    }
}
