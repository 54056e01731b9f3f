/*
 * Keeps the contact type and input filter of a switch input as two managed integer assets and
 * converts them to and from StandardSwitchJson. The constructor registers both, the properties
 * fetch them by name, and the overrides copy both values under the same keys the switch-push and
 * counter options use.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// Switch input: normally open or closed and input filter.
    /// </summary>
    public class StandardSwitch : SignalOptionBase
    {
        public const string AssetNoNc = "NoNc";
        public const string AssetFilter = "Filter";

        public AssetInt NoNc => GetManagedAsset(AssetNoNc) as AssetInt;
        public AssetInt Filter => GetManagedAsset(AssetFilter) as AssetInt;

        public StandardSwitch(int id, int ownerId) : base(id, ownerId, "StdSwitch", "")
        {
            // NoNc is registered with the numeric pair 0 and 1, so it holds a two-way choice;
            // Filter uses 0 and 255, the limits of a byte.
            AddManagedAsset(new AssetInt(AssetNoNc, true, true, 0, 1, 0));
            AddManagedAsset(new AssetInt(AssetFilter, true, true, 0, 255, 0));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Absent keys read as 0, which matches the last argument of both registrations.
            var json = JsonConvert.DeserializeObject<StandardSwitchJson>(info.SerializedContent);
            NoNc.Value = json.NoNc;
            Filter.Value = json.Filter;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardSwitchJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                NoNc = NoNc.Value,
                Filter = Filter.Value,
            };
            return json;
        }
    }

    public class StandardSwitchJson : JSonParameter
    {
        public StandardSwitchJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("nonc")]
        public int NoNc { get; set; }

        [JsonProperty("filter")]
        public int Filter { get; set; }
    }
}
