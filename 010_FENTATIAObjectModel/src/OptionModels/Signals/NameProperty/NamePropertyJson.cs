/*
 * Gives the compact JSON keys of the name option. NameProperty writes its saved content through
 * this class and reads it back by the same keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SpecificAsset;

namespace FENTATIA.ObjectModel.OptionModels.Signals.NameProperty
{
    /// <summary>
    /// Json form of an element's name option, written into the element's "PropertyName". The keys
    /// are chosen: no file names them.
    /// </summary>
    public class NamePropertyJson : JSonParameter
    {
        public NamePropertyJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("nm")]
        public string Name { get; set; }
        [JsonProperty("dn")]
        public string DefName { get; set; }
        [JsonProperty("nt")]
        public string Note { get; set; }
        /// <summary>
        /// Here df is the default flag. In Dali2InstanceJson the same key holds the data format,
        /// which works because keys only need to be unique within one class.
        /// </summary>
        [JsonProperty("df")]
        public bool IsDefault { get; set; }
        [JsonProperty("pn")]
        public string PartNumber { get; set; }
        [JsonProperty("pl")]
        public int ParentLocId { get; set; }
        [JsonProperty("pm")]
        public int ParentModId { get; set; }
        [JsonProperty("pv")]
        public int ProviderId { get; set; }
        /// <summary>
        /// These lists may be null on read, and NameProperty replaces a null list with an empty
        /// one.
        /// </summary>
        [JsonProperty("st")]
        public List<MultistateItem> States { get; set; }
        [JsonProperty("bt")]
        public List<BitItem> Bits { get; set; }
    }
}
