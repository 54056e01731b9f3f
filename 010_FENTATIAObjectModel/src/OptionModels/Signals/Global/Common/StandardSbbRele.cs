/*
 * Keeps the safe mode and local timeout of an SBB module relay output as two managed integer
 * assets and converts them to and from StandardSbbReleJson. SafeMode is registered exactly as in
 * the plain relay option; LocalTimeout adds a second value, and both overrides copy the two fields
 * together.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// Relay output of an SBB module: safe mode and local timeout (s).
    /// </summary>
    public class StandardSbbRele : SignalOptionBase
    {
        public const string AssetSafeMode = "SafeMode";
        public const string AssetLocalTimeout = "LocalTimeout";

        public AssetInt SafeMode => GetManagedAsset(AssetSafeMode) as AssetInt;
        public AssetInt LocalTimeout => GetManagedAsset(AssetLocalTimeout) as AssetInt;

        /// <summary>
        /// The base receives "SbbRele" without the Std prefix used by the other options in this
        /// namespace.
        /// </summary>
        public StandardSbbRele(int id, int ownerId) : base(id, ownerId, "SbbRele", "")
        {
            AddManagedAsset(new AssetInt(AssetSafeMode, true, true, 0, 3, 0));
            // LocalTimeout uses 0 and 65535 as its numeric pair, the limits of an unsigned 16-bit
            // value, and has a last argument of 0.
            AddManagedAsset(new AssetInt(AssetLocalTimeout, true, true, 0, 65535, 0));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var json = JsonConvert.DeserializeObject<StandardSbbReleJson>(info.SerializedContent);
            SafeMode.Value = json.SafeMode;
            LocalTimeout.Value = json.LocalTimeout;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new StandardSbbReleJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SafeMode = SafeMode.Value,
                LocalTimeout = LocalTimeout.Value,
            };
            return json;
        }
    }

    public class StandardSbbReleJson : JSonParameter
    {
        public StandardSbbReleJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("safemode")]
        public int SafeMode { get; set; }

        [JsonProperty("localtimeout")]
        public int LocalTimeout { get; set; }
    }
}
