/*
 * Registers a WidupSubmaster's eight settings as managed integer assets and serializes them into a
 * WidupSubmasterJson. These cover the channel, radio power, encryption, retries and timeouts.
 * Properties fetch assets by constant name on every read, so the constructor must add all eight
 * before OnGetSerializedParameter copies their values and calls GetSinJson.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Widup
{
    /// <summary>
    /// Wireless submaster: channel, radio power, encryption, retries and timeouts.
    /// </summary>
    public class WidupSubmaster : BaseSin.BaseSin
    {
        /// <summary>
        /// Unlike the relay and the sensors, the timeout keys here are TimeoutHeartbeat and
        /// TimeoutOrphan rather than TimeHeartbeat and TimeOrphan. Code that looks up a submaster's
        /// assets by name must use these constants.
        /// </summary>
        public const string AssetWorkCh = "WorkCh";
        public const string AssetPowerTx = "PowerTx";
        public const string AssetEncrypt = "Encrypt";
        public const string AssetConfigRetry = "ConfigRetry";
        public const string AssetRefreshFastOutput = "RefreshFastOutput";
        public const string AssetTimeoutConfig = "TimeoutConfig";
        public const string AssetTimeoutHeartbeat = "TimeoutHeartbeat";
        public const string AssetTimeoutOrphan = "TimeoutOrphan";

        /// <summary>
        /// Each read repeats the lookup and as-cast, so a missing or differently typed asset comes
        /// back as null.
        /// </summary>
        public AssetInt WorkCh => GetManagedAsset(AssetWorkCh) as AssetInt;
        public AssetInt PowerTx => GetManagedAsset(AssetPowerTx) as AssetInt;
        public AssetInt Encrypt => GetManagedAsset(AssetEncrypt) as AssetInt;
        public AssetInt ConfigRetry => GetManagedAsset(AssetConfigRetry) as AssetInt;
        public AssetInt RefreshFastOutput => GetManagedAsset(AssetRefreshFastOutput) as AssetInt;
        public AssetInt TimeoutConfig => GetManagedAsset(AssetTimeoutConfig) as AssetInt;
        public AssetInt TimeoutHeartbeat => GetManagedAsset(AssetTimeoutHeartbeat) as AssetInt;
        public AssetInt TimeoutOrphan => GetManagedAsset(AssetTimeoutOrphan) as AssetInt;

        public WidupSubmaster(int id, int ownerId) : base(id, ownerId, "WidupSubmaster")
        {
            // WorkCh is the only asset whose numbers do not start at 0: it takes 11, 26 and 20,
            // with 20 lying between the other two.
            AddManagedAsset(new AssetInt(AssetWorkCh, true, true, 11, 26, 20));
            AddManagedAsset(new AssetInt(AssetPowerTx, true, true, 0, 20, 0));
            // Encrypt takes 0, 1, 0, the same numbers as on the relay.
            AddManagedAsset(new AssetInt(AssetEncrypt, true, true, 0, 1, 0));
            AddManagedAsset(new AssetInt(AssetConfigRetry, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetRefreshFastOutput, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutHeartbeat, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutOrphan, true, true, 0, 65535, 0));
        }

        /// <summary>
        /// Copies the eight values into the JSON object by name, then hands it to GetSinJson before
        /// returning it. All eight assets are read, so none may be absent.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new WidupSubmasterJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                WorkCh = WorkCh.Value,
                PowerTx = PowerTx.Value,
                Encrypt = Encrypt.Value,
                ConfigRetry = ConfigRetry.Value,
                RefreshFastOutput = RefreshFastOutput.Value,
                TimeoutConfig = TimeoutConfig.Value,
                TimeoutHeartbeat = TimeoutHeartbeat.Value,
                TimeoutOrphan = TimeoutOrphan.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Every field is int, and each JsonProperty string is the lowercase asset name, for example
    /// workch and timeoutorphan.
    /// </summary>
    public class WidupSubmasterJson : BaseSinJson
    {
        public WidupSubmasterJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("workch")]
        public int WorkCh { get; set; }

        [JsonProperty("powertx")]
        public int PowerTx { get; set; }

        [JsonProperty("encrypt")]
        public int Encrypt { get; set; }

        [JsonProperty("configretry")]
        public int ConfigRetry { get; set; }

        [JsonProperty("refreshfastoutput")]
        public int RefreshFastOutput { get; set; }

        [JsonProperty("timeoutconfig")]
        public int TimeoutConfig { get; set; }

        [JsonProperty("timeoutheartbeat")]
        public int TimeoutHeartbeat { get; set; }

        [JsonProperty("timeoutorphan")]
        public int TimeoutOrphan { get; set; }
    }
}
