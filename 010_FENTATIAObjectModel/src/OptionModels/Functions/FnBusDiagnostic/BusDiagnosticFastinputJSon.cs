/*
 * Defines the JSON layout of the eight bus diagnostic fast inputs as integer properties, each
 * bound to an explicit key by JsonProperty, with identity handled by JSonParameter.
 * BusDiagnosticFastinput writes and reads these properties one to one.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic
{
    public class BusDiagnosticFastinputJSon : JSonParameter
    {
        public BusDiagnosticFastinputJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        { }
        
        #region Serialization Input Private
        [JsonProperty("fastinput0")]
        public int Fastinput0 { get; set; }

        [JsonProperty("fastinput1")]
        public int Fastinput1 { get; set; }

        [JsonProperty("fastinput2")]
        public int Fastinput2 { get; set; }

        [JsonProperty("fastinput3")]
        public int Fastinput3 { get; set; }

        [JsonProperty("fastinput4")]
        public int Fastinput4 { get; set; }

        [JsonProperty("fastinput5")]
        public int Fastinput5 { get; set; }

        [JsonProperty("fastinput6")]
        public int Fastinput6 { get; set; }

        /// <summary>
        /// The key bound here is fastinput70, so JSON must use that name for Fastinput7 to be read
        /// or written.
        /// </summary>
        [JsonProperty("fastinput70")]
        public int Fastinput7 { get; set; }
        #endregion
    }
}
