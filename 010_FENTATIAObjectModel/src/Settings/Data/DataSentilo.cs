/*
 * Holds a single on/off switch, stored under the key "ena".
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.Settings.Data
{
    public class DataSentilo : BaseData
    {
        [JsonProperty("ena")] public bool Enable { get; set; }
    }
}
