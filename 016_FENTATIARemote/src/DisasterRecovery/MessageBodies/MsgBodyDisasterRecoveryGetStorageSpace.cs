/*
 * Carries storage figures for two devices. For SD and for USB it holds a presence flag plus total,
 * used and available integers, with Result under "r". The constructor sets nothing, so every field
 * starts at zero or false.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGetStorageSpace : IBody
    {
        #region Response
        [JsonProperty("r")] public bool Result { get; set; }
        [JsonProperty("s")] public bool Sd { get; set; }
        [JsonProperty("st")] public int SdTotal { get; set; }
        [JsonProperty("su")] public int SdUsed { get; set; }
        [JsonProperty("sa")] public int SdAvailable { get; set; }
        [JsonProperty("u")] public bool Usb { get; set; }
        [JsonProperty("ut")] public int UsbTotal { get; set; }
        [JsonProperty("uu")] public int UsbUsed { get; set; }
        [JsonProperty("ua")] public int UsbAvailable { get; set; }
        #endregion

        public MsgBodyDisasterRecoveryGetStorageSpace()
        {

        }
    }
}
