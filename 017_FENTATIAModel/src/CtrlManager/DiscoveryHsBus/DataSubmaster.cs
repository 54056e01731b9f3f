/*
 * Describes one submaster from a bus discovery JSON reply, including its nested device list, with
 * Json.NET binding each property to the short key in its attribute. DiscoveryHsBusHelper builds it
 * straight from a JObject.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FENTATIA.Model.CtrlManager.DiscoveryHsBus
{
    public class DataSubmaster
    {
        public DataSubmaster(){}

        /// <summary>
        /// Submaster kinds, as Type ("sty") reports them.
        /// </summary>
        public enum SubmasterTypes
        {
            SH2MCG24,
            SH2DUG24,
            SH2WBU230N,
            SBP2MCG324,
            UNIPROW_2K_6U_A,
            UNIPROW_2K_6U_B
        }

        [JsonProperty("ssi")]
        public int Sin { get; set; }

        [JsonProperty("ssa")]
        public int Slot { get; set; }

        [JsonProperty("ssl")]
        public int State { get; set; }

        /// <summary>
        /// Kept as a raw int; casting it to SubmasterTypes picks a kind by position, and the first
        /// member is 0.
        /// </summary>
        [JsonProperty("sty")]
        public int Type { get; set; }

        [JsonProperty("sfw")]
        public string Fw { get; set; }

        [JsonProperty("sco")]
        public bool Connected { get; set; }
        
        [JsonProperty("ssk")]
        public bool SynchCh { get; set; }

        /// <summary>
        /// Stays null when the JSON has no "dev" key.
        /// </summary>
        [JsonProperty("dev")]
        public IList<DataDevice> Devices { get; set; }

    }
}
