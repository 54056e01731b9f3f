using System.Collections.Generic;
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Status of a DALI-2 gateway: one error counter per error code (the position is the code)
    /// and the seconds left in temporary mode.
    /// </summary>
    public class MsgBodyDali2GwStatus : IBody
    {
        public MsgBodyDali2GwStatus()
        {
            Errors = new List<int>();
        }

        [JsonProperty("errs")]
        public List<int> Errors { get; set; }
        [JsonProperty("tmr")]
        public int TempraryModeTimeoutRemaining { get; set; }
    }
}
