/*
 * Carries connection and hardware status readings as one message body. Every property is mapped to
 * a short JSON key through JsonProperty, so the keys, not the C# names, define the wire format.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;

namespace FENTATIA.Remote.Live.MessageBodies
{
    public class MsgBodyLiveConnectionInfo : IBody   
    {
        public MsgBodyLiveConnectionInfo()
        {
            // TaskFlags is set to 0 explicitly. Every other property keeps its type default until
            // the JSON supplies a value.
            this.TaskFlags = 0;
        }

        [JsonProperty("tf")]
        public int TaskFlags { get; set; }

        [JsonProperty("fw")]
        public string FwRev { get; set; }

        [JsonProperty("un")]
        public int TimeUtcSdsOn { get; set; }

        [JsonProperty("uf")]
        public int TimeUtcSdsOff { get; set; }

        [JsonProperty("uc")]
        public int TimeUtcConfigOn { get; set; }

        [JsonProperty("eb")]
        public int ErrBus { get; set; }

        /// <summary>
        /// The voltages are typed as strings, not numbers, so whatever text the payload holds is
        /// kept as it is.
        /// </summary>
        [JsonProperty("v24")]
        public string Volt24 { get; set; }

        [JsonProperty("v5")]
        public string Volt5 { get; set; }

        [JsonProperty("v3")]
        public string Volt3 { get; set; }

        [JsonProperty("va")]
        public string VoltRs485A { get; set; }

        [JsonProperty("vb")]
        public string VoltRs485B { get; set; }

        [JsonProperty("a8")]
        public bool AuxPin8	{ get; set; }

        [JsonProperty("a9")]
        public bool AuxPin9	{ get; set; }

        [JsonProperty("ht")]
        public bool HsBusTermination { get; set; }

        /// <summary>
        /// Changing any JsonProperty key here changes the wire format, while renaming a property
        /// does not.
        /// </summary>
        [JsonProperty("t")]
        public int Temperature { get; set; }
    }
}
