/*
 * Keeps the push button's four settings as managed assets and copies them into a ShgPushJson when
 * serialized. The constructor must register each asset, because the properties only look them up
 * by name.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SHG
{
    /// <summary>
    /// Glass push button: sensitivity, buzzer and timeout.
    /// </summary>
    public class ShgPush : BaseSin.BaseSin
    {
        public const string AssetSensitivity = "Sensitivity";
        public const string AssetBuzzer = "Buzzer";
        public const string AssetTimeout = "Timeout";
        public const string AssetTimeoutMode = "TimeoutMode";

        public AssetInt Sensitivity => GetManagedAsset(AssetSensitivity) as AssetInt;
        /// <summary>
        /// Buzzer is the only bool here: it is stored as an AssetBool and written to JSON as true
        /// or false, while the other three are integers.
        /// </summary>
        public AssetBool Buzzer => GetManagedAsset(AssetBuzzer) as AssetBool;
        public AssetInt Timeout => GetManagedAsset(AssetTimeout) as AssetInt;
        public AssetInt TimeoutMode => GetManagedAsset(AssetTimeoutMode) as AssetInt;

        public ShgPush(int id, int ownerId) : base(id, ownerId, "SHGpush")
        {
            AddManagedAsset(new AssetInt(AssetSensitivity, true, true, 0, 255, 0));
            AddManagedAsset(new AssetBool(AssetBuzzer, true, true, false));
            AddManagedAsset(new AssetInt(AssetTimeout, true, true, 0, 255, 0));
            // TimeoutMode passes 0, 3, 0 where the other two integer assets pass 0, 255, 0.
            AddManagedAsset(new AssetInt(AssetTimeoutMode, true, true, 0, 3, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new ShgPushJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Sensitivity = Sensitivity.Value,
                Buzzer = Buzzer.Value,
                Timeout = Timeout.Value,
                TimeoutMode = TimeoutMode.Value,
            };
            // GetSinJson gets the object after the four values are set, and that same instance is
            // returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class ShgPushJson : BaseSinJson
    {
        public ShgPushJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The keys are fixed by JsonProperty, so they stay the same if the C# names change.
        /// </summary>
        [JsonProperty("sensitivity")]
        public int Sensitivity { get; set; }

        [JsonProperty("buzzer")]
        public bool Buzzer { get; set; }

        [JsonProperty("timeout")]
        public int Timeout { get; set; }

        [JsonProperty("timeoutmode")]
        public int TimeoutMode { get; set; }
    }
}
