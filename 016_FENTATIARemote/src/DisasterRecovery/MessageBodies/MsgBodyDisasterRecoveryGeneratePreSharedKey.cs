/*
 * Requests a pre-shared key. The constructor sets only CreateNewKey ("n"); FileName, PublicKey and
 * Result start as null or false until set.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.DisasterRecovery.MessageBodies
{
    public class MsgBodyDisasterRecoveryGeneratePreSharedKey : IBody
    {
        [JsonProperty("n")] public bool CreateNewKey { get; set; }

        [JsonProperty("f")] public string FileName { get; set; }
                
        [JsonProperty("k")] public string PublicKey { get; set; }
        
        [JsonProperty("r")] public bool Result { get; set; }

        public MsgBodyDisasterRecoveryGeneratePreSharedKey(bool newKey)
        {
            CreateNewKey = newKey;
        }
    }
}
