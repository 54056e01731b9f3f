using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Runs one DALI action on an address of the gateway GwSin: the value, fade time and timeout
    /// go with it.
    /// </summary>
    public class MsgBodyLiveDali2Action : IBody
    {
        public MsgBodyLiveDali2Action(int gwSin, int act, int addr, int val, int tc, int tout)
        {
            GwSin = gwSin;
            Action = act;
            Address = addr;
            Value = val;
            Tc = tc;
            Timeout = tout;
        }

        [JsonProperty("gs")]
        public int GwSin { get; set; }
        [JsonProperty("act")]
        public int Action { get; set; }
        [JsonProperty("addr")]
        public int Address { get; set; }
        [JsonProperty("val")]
        public int Value { get; set; }
        [JsonProperty("tc")]
        public int Tc { get; set; }
        [JsonProperty("tout")]
        public int Timeout { get; set; }
    }
}
