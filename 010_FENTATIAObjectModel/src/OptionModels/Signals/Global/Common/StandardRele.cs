/*
 * Keeps the safe mode of a relay output as one managed integer asset and converts it to and from
 * StandardReleJson under the key "safemode". The constructor registers the asset, SafeMode fetches
 * it by name, and the two overrides copy its value.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// Relay output: safe mode.
    /// </summary>
    public class StandardRele : SignalOptionBase
    {
        public const string AssetSafeMode = "SafeMode";

        public AssetInt SafeMode => GetManagedAsset(AssetSafeMode) as AssetInt;

        /// <summary>
        /// The system name "StdRele" is what sets this option apart from the SBB relay, which
        /// registers the same SafeMode asset with the same numbers 0, 3 and 0.
        /// </summary>
        public StandardRele(int id, int ownerId) : base(id, ownerId, "StdRele", "")
        {
            AddManagedAsset(new AssetInt(AssetSafeMode, true, true, 0, 3, 0));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var json = JsonConvert.DeserializeObject<StandardReleJson>(info.SerializedContent);
            SafeMode.Value = json.SafeMode;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardReleJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SafeMode = SafeMode.Value,
            };
            return json;
        }
    }

    public class StandardReleJson : JSonParameter
    {
        public StandardReleJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("safemode")]
        public int SafeMode { get; set; }
    }
}
