/*
 * Serialized shape of the multistate settings, using the short JSON keys "f" for Flags, "r" for
 * the label dictionary and "df" for DefaultForce; the base class takes the system name, owner id
 * and parameter id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    public class DctOutputMultistateSettingsJSon : JSonParameter
    {
        public DctOutputMultistateSettingsJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }
        [JsonProperty(PropertyName = "f")]
        public int Flags { get; set; }
        [JsonProperty(PropertyName = "r")]
        public IDictionary<int, string> Labels { get; set; }
        [JsonProperty(PropertyName = "df")]
        public int DefaultForce { get; set; }
    }
}
