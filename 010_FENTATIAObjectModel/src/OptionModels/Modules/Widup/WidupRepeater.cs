/*
 * Registers the seven radio settings of a WidupRepeater as managed assets and serializes their
 * current values into a WidupRepeaterJson. The properties look each asset up by its constant name
 * on every read. OnGetSerializedParameter copies all seven values before passing the object to
 * GetSinJson, so every asset must exist by then.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Widup
{
    /// <summary>
    /// Wireless repeater: radio settings.
    /// </summary>
    public class WidupRepeater : BaseSin.BaseSin
    {
        /// <summary>
        /// Each constant is both the registration key and the lookup key, with the same string as
        /// the relay's constant of the same name.
        /// </summary>
        public const string AssetPowerTx = "PowerTx";
        public const string AssetTimeHeartbeat = "TimeHeartbeat";
        public const string AssetTimeHearConfig = "TimeHearConfig";
        public const string AssetTimeOrphan = "TimeOrphan";
        public const string AssetTimeoutConfig = "TimeoutConfig";
        public const string AssetIsRouter = "IsRouter";
        public const string AssetRouterId = "RouterId";

        /// <summary>
        /// A property returns null if its name was never registered in the constructor or if the
        /// asset has another type; serialization then throws when it reads .Value.
        /// </summary>
        public AssetInt PowerTx => GetManagedAsset(AssetPowerTx) as AssetInt;
        public AssetInt TimeHeartbeat => GetManagedAsset(AssetTimeHeartbeat) as AssetInt;
        public AssetInt TimeHearConfig => GetManagedAsset(AssetTimeHearConfig) as AssetInt;
        public AssetInt TimeOrphan => GetManagedAsset(AssetTimeOrphan) as AssetInt;
        public AssetInt TimeoutConfig => GetManagedAsset(AssetTimeoutConfig) as AssetInt;
        public AssetBool IsRouter => GetManagedAsset(AssetIsRouter) as AssetBool;
        public AssetInt RouterId => GetManagedAsset(AssetRouterId) as AssetInt;

        public WidupRepeater(int id, int ownerId) : base(id, ownerId, "WidupRepeater")
        {
            // PowerTx is the one asset here whose last number is 2, where the other Widup classes
            // pass 0 in that place.
            AddManagedAsset(new AssetInt(AssetPowerTx, true, true, 0, 20, 2));
            AddManagedAsset(new AssetInt(AssetTimeHeartbeat, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeHearConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOrphan, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetBool(AssetIsRouter, true, true, false));
            AddManagedAsset(new AssetInt(AssetRouterId, true, true, 0, 255, 0));
        }

        /// <summary>
        /// Follows the same sequence as the other Widup modules: identifiers go into the
        /// constructor, asset values go into the initializer, and then GetSinJson receives this
        /// module and the object.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new WidupRepeaterJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                PowerTx = PowerTx.Value,
                TimeHeartbeat = TimeHeartbeat.Value,
                TimeHearConfig = TimeHearConfig.Value,
                TimeOrphan = TimeOrphan.Value,
                TimeoutConfig = TimeoutConfig.Value,
                IsRouter = IsRouter.Value,
                RouterId = RouterId.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// The keys match those of the relay's first seven fields, so both outputs carry the same names
    /// for the shared radio settings.
    /// </summary>
    public class WidupRepeaterJson : BaseSinJson
    {
        public WidupRepeaterJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("powertx")]
        public int PowerTx { get; set; }

        [JsonProperty("timeheartbeat")]
        public int TimeHeartbeat { get; set; }

        [JsonProperty("timehearconfig")]
        public int TimeHearConfig { get; set; }

        [JsonProperty("timeorphan")]
        public int TimeOrphan { get; set; }

        [JsonProperty("timeoutconfig")]
        public int TimeoutConfig { get; set; }

        [JsonProperty("isrouter")]
        public bool IsRouter { get; set; }

        [JsonProperty("routerid")]
        public int RouterId { get; set; }
    }
}
