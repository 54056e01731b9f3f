/*
 * Takes the device as a raw integer rather than a StorageType, along with a write flag, sent as
 * "d" and "w". Result under "r" stays false until it is set.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryPrepareStorageSpace : IBody
    {
        #region Body
        [JsonProperty("d")] public int Device { get; set; }
        [JsonProperty("w")] public bool WriteOnOff { get; set; }
        #endregion

        #region Response
        [JsonProperty("r")] public bool Result { get; set; }
        #endregion

        public MsgBodyDisasterRecoveryPrepareStorageSpace(int dev, bool writeOnOff)
        {
            Device = dev;
            WriteOnOff = writeOnOff;
        }
    }
}
