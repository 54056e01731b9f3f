/*
 * Holds a relay's safe mode and its on and off times as managed integer assets and writes them
 * into its JSON parameter, which GetSinJson fills after the relay's own fields. It registers under
 * the system name "ReleSafeMode", which differs from the class name.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.ReleSafe
{
    /// <summary>
    /// Relay with a safe mode: the mode and the on and off times (s).
    /// </summary>
    public class ReleSafe : BaseSin.BaseSin
    {
        public const string AssetSafeMode = "SafeMode";
        public const string AssetTimeOn = "TimeOn";
        public const string AssetTimeOff = "TimeOff";

        public AssetInt SafeMode => GetManagedAsset(AssetSafeMode) as AssetInt;
        public AssetInt TimeOn => GetManagedAsset(AssetTimeOn) as AssetInt;
        public AssetInt TimeOff => GetManagedAsset(AssetTimeOff) as AssetInt;

        public ReleSafe(int id, int ownerId) : base(id, ownerId, "ReleSafeMode")
        {
            // SafeMode spans 0 to 3; both times span 0 to 65535, the largest unsigned 16-bit
            // value, and all three start at 0.
            AddManagedAsset(new AssetInt(AssetSafeMode, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetTimeOn, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOff, true, true, 0, 65535, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ReleSafeJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SafeMode = SafeMode.Value,
                TimeOn = TimeOn.Value,
                TimeOff = TimeOff.Value,
            };
            // Runs after the three own fields are set; the same object is then returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class ReleSafeJson : BaseSinJson
    {
        public ReleSafeJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("safemode")]
        public int SafeMode { get; set; }

        [JsonProperty("timeon")]
        public int TimeOn { get; set; }

        [JsonProperty("timeoff")]
        public int TimeOff { get; set; }
    }
}
