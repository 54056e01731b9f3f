/*
 * Maps one device entry of a bus discovery JSON reply, with Json.NET binding each integer property
 * to its short key.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.CtrlManager.DiscoveryHsBus
{
    public class DataDevice
    {
        [JsonProperty("dsi")]
        public int Sin { get; set; }

        [JsonProperty("dfa")]
        public int Family { get; set; }

        [JsonProperty("dsf")]
        public int SubFamily { get; set; }

        [JsonProperty("dfw")]
        public int Fw { get; set; }

        public DataDevice(){}
    }
}
