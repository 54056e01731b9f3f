/*
 * Carries the smart-light module settings in the form written to JSON.
 * ModuleInfo.OnGetSerializedParameter fills one instance from its assets, and Newtonsoft.Json
 * writes each property under the short name in its JsonProperty attribute. The system name, owner
 * id and id go to the JSonParameter base through the constructor.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Holds plain values with no checks, so whatever ModuleInfo copies in is what gets written.
    /// </summary>
    public class ModuleInfoJSon : JSonParameter
    {
        public ModuleInfoJSon(string sysName, int ownerId, int uId)
        : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The attribute string, not the property name, is the key in the JSON text. Renaming a
        /// property leaves the output unchanged, while editing a string changes the key that any
        /// reader of this JSON must expect.
        /// </summary>
        [JsonProperty("m")]
        public string Module { get; set; }

        [JsonProperty("lt")]
        public int LoadType { get; set; }

        [JsonProperty("lm")]
        public int LoadMode { get; set; }

        [JsonProperty("fs")]
        public int FailState { get; set; }

        [JsonProperty("fst")]
        public int FailStateTimeout { get; set; }

        [JsonProperty("rt")]
        public int RampTime { get; set; }

        [JsonProperty("ss")]
        public int SoftStart { get; set; }

        [JsonProperty("st")]
        public int SoftStop { get; set; }

        //  protection HW or SW
        [JsonProperty("sp")]
        public bool ProtectionHw { get; set; }

        [JsonProperty("sw")]
        public bool ProtectionSw { get; set; }

        [JsonProperty("dmin")]
        public int DaliMin { get; set; }

        [JsonProperty("dmax")]
        public int DaliMax { get; set; }

        [JsonProperty("tmin")]
        public int TcMin { get; set; }

        [JsonProperty("tmax")]
        public int TcMax { get; set; }

        /// <summary>
        /// AdjRate and AdjTime are written as "fr" and "ft", keys that do not follow their property
        /// names. Search for these strings when matching the JSON to its properties.
        /// </summary>
        [JsonProperty("fr")]
        public int AdjRate { get; set; }

        [JsonProperty("ft")]
        public int AdjTime { get; set; }

        //  Determine which modules [module instances by list ID]
        [JsonProperty("nm")]
        public bool NeedMain { get; set; }

        [JsonProperty("ns1")]
        public bool NeedSlave1 { get; set; }

        [JsonProperty("ns2")]
        public bool NeedSlave2 { get; set; }

        [JsonProperty("gm")]
        public int GroupMain { get; set; }

        [JsonProperty("gs1")]
        public int GroupSlave1 { get; set; }

        [JsonProperty("gs2")]
        public int GroupSlave2 { get; set; }

        [JsonProperty("fon")]
        public int FastOutputs { get; set; }

        [JsonProperty("fo0")]
        public int FastOutput0 { get; set; }

        [JsonProperty("fo1")]
        public int FastOutput1 { get; set; }

        [JsonProperty("fo2")]
        public int FastOutput2 { get; set; }

        [JsonProperty("fo3")]
        public int FastOutput3 { get; set; }

        [JsonProperty("fo4")]
        public int FastOutput4 { get; set; }

        [JsonProperty("fi0")]
        public int FastInput0 { get; set; }

        [JsonProperty("lim")]
        public int LightIdMain { get; set; }

        [JsonProperty("lis1")]
        public int LightIdSlave1 { get; set; }

        [JsonProperty("lis2")]
        public int LightIdSlave2 { get; set; }

        /// <summary>
        /// LightSaMain and its two slave companions receive the values of ModuleInfo's SaDali
        /// properties.
        /// </summary>
        [JsonProperty("lsm")]
        public int LightSaMain { get; set; }

        [JsonProperty("lss1")]
        public int LightSaSlave1 { get; set; }

        [JsonProperty("lss2")]
        public int LightSaSlave2 { get; set; }        
    }
}
