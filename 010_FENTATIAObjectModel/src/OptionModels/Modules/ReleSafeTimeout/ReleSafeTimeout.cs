/*
 * Holds a relay's safe mode, on and off times and communication timeout code as managed integer
 * assets and writes them into its JSON parameter. The constructor registers the four assets, and
 * the properties find them by the constant names. OnGetSerializedParameter copies their values
 * into a ReleSafeTimeoutJson and passes it to GetSinJson before returning it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.ReleSafeTimeout
{
    /// <summary>
    /// Relay with a safe mode and a communication timeout, kept as its editor's code: 0 disabled,
    /// 1 to 5 for 5, 10, 20, 30 and 60 s.
    /// </summary>
    public class ReleSafeTimeout : BaseSin.BaseSin
    {
        public const string AssetSafeMode = "SafeMode";
        public const string AssetTimeOn = "TimeOn";
        public const string AssetTimeOff = "TimeOff";
        public const string AssetTimeout = "Timeout";

        public AssetInt SafeMode => GetManagedAsset(AssetSafeMode) as AssetInt;
        public AssetInt TimeOn => GetManagedAsset(AssetTimeOn) as AssetInt;
        public AssetInt TimeOff => GetManagedAsset(AssetTimeOff) as AssetInt;
        public AssetInt Timeout => GetManagedAsset(AssetTimeout) as AssetInt;

        public ReleSafeTimeout(int id, int ownerId) : base(id, ownerId, "ReleSafeTimeout")
        {
            AddManagedAsset(new AssetInt(AssetSafeMode, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetTimeOn, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOff, true, true, 0, 65535, 0));
            // Timeout holds the code, not seconds: it spans 0 to 5 and starts at 0 (disabled), and
            // code 3, for example, means 20 s.
            AddManagedAsset(new AssetInt(AssetTimeout, true, true, 0, 5, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ReleSafeTimeoutJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SafeMode = SafeMode.Value,
                TimeOn = TimeOn.Value,
                TimeOff = TimeOff.Value,
                Timeout = Timeout.Value,
            };
            // Called once the four own fields are set, on the object that is returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class ReleSafeTimeoutJson : BaseSinJson
    {
        public ReleSafeTimeoutJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("safemode")]
        public int SafeMode { get; set; }

        [JsonProperty("timeon")]
        public int TimeOn { get; set; }

        [JsonProperty("timeoff")]
        public int TimeOff { get; set; }

        /// <summary>
        /// Written as the code 0 to 5; a reader has to map it to seconds itself.
        /// </summary>
        [JsonProperty("timeout")]
        public int Timeout { get; set; }
    }
}
