/*
 * Holds a WidupInput's settings as fifteen managed assets: the radio block shared with the other
 * Widup modules, analog sending, the pairing of inputs A and B, and a delay. The constructor
 * registers each asset with its bounds and starting value, and the properties find the assets by
 * their name constants. OnGetSerializedParameter copies every current value into a WidupInputJson,
 * then hands it with this module to GetSinJson and returns it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Widup
{
    /// <summary>
    /// Wireless input module: radio settings, analog sending and the pairing of its inputs.
    /// </summary>
    public class WidupInput : BaseSin.BaseSin
    {
        /// <summary>
        /// The first ten names match WidupDimmer exactly, so both modules serialize these values
        /// under the same Json keys.
        /// </summary>
        public const string AssetPowerTx = "PowerTx";
        public const string AssetTimeHeartbeat = "TimeHeartbeat";
        public const string AssetTimeHearConfig = "TimeHearConfig";
        public const string AssetTimeOrphan = "TimeOrphan";
        public const string AssetTimeoutConfig = "TimeoutConfig";
        public const string AssetIsRouter = "IsRouter";
        public const string AssetRouterId = "RouterId";
        public const string AssetTimeSendAnalog = "TimeSendAnalog";
        public const string AssetAnalogAdd = "AnalogAdd";
        public const string AssetAnalogPack = "AnalogPack";
        public const string AssetPairA = "PairA";
        public const string AssetPairB = "PairB";
        public const string AssetFirstA = "FirstA";
        public const string AssetFirstB = "FirstB";
        public const string AssetDelay = "Delay";

        /// <summary>
        /// Accessors cast with `as`: PairA to FirstB are AssetBool and Delay is AssetDouble, and
        /// any change to a registration type makes the matching accessor return null.
        /// </summary>
        public AssetInt PowerTx => GetManagedAsset(AssetPowerTx) as AssetInt;
        public AssetInt TimeHeartbeat => GetManagedAsset(AssetTimeHeartbeat) as AssetInt;
        public AssetInt TimeHearConfig => GetManagedAsset(AssetTimeHearConfig) as AssetInt;
        public AssetInt TimeOrphan => GetManagedAsset(AssetTimeOrphan) as AssetInt;
        public AssetInt TimeoutConfig => GetManagedAsset(AssetTimeoutConfig) as AssetInt;
        public AssetBool IsRouter => GetManagedAsset(AssetIsRouter) as AssetBool;
        public AssetInt RouterId => GetManagedAsset(AssetRouterId) as AssetInt;
        public AssetInt TimeSendAnalog => GetManagedAsset(AssetTimeSendAnalog) as AssetInt;
        public AssetInt AnalogAdd => GetManagedAsset(AssetAnalogAdd) as AssetInt;
        public AssetInt AnalogPack => GetManagedAsset(AssetAnalogPack) as AssetInt;
        public AssetBool PairA => GetManagedAsset(AssetPairA) as AssetBool;
        public AssetBool PairB => GetManagedAsset(AssetPairB) as AssetBool;
        public AssetBool FirstA => GetManagedAsset(AssetFirstA) as AssetBool;
        public AssetBool FirstB => GetManagedAsset(AssetFirstB) as AssetBool;
        public AssetDouble Delay => GetManagedAsset(AssetDelay) as AssetDouble;

        public WidupInput(int id, int ownerId) : base(id, ownerId, "WidupInput")
        {
            // PowerTx is bounded 0..20 and starts at 2, the same as WidupDimmer.
            AddManagedAsset(new AssetInt(AssetPowerTx, true, true, 0, 20, 2));
            // Timing values use the full 16-bit range and start at 0.
            AddManagedAsset(new AssetInt(AssetTimeHeartbeat, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeHearConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOrphan, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetBool(AssetIsRouter, true, true, false));
            // RouterId has byte bounds and is independent of IsRouter. No code here ties the two
            // together.
            AddManagedAsset(new AssetInt(AssetRouterId, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeSendAnalog, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetAnalogAdd, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetAnalogPack, true, true, 0, 255, 0));
            // PairA, PairB, FirstA and FirstB are separate bools that all start false. Nothing
            // here enforces a combination, so any mix of the four is serialized as it is.
            AddManagedAsset(new AssetBool(AssetPairA, true, true, false));
            AddManagedAsset(new AssetBool(AssetPairB, true, true, false));
            AddManagedAsset(new AssetBool(AssetFirstA, true, true, false));
            AddManagedAsset(new AssetBool(AssetFirstB, true, true, false));
            // Delay is a double bounded 0..60 and starting at 0, so fractional values such as 0.5
            // are kept.
            AddManagedAsset(new AssetDouble(AssetDelay, true, true, 0, 60, 0));
        }

        /// <summary>
        /// Every value is copied into the Json in declaration order. GetSinJson is called after all
        /// fifteen are set, on the object that is then returned.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new WidupInputJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                PowerTx = PowerTx.Value,
                TimeHeartbeat = TimeHeartbeat.Value,
                TimeHearConfig = TimeHearConfig.Value,
                TimeOrphan = TimeOrphan.Value,
                TimeoutConfig = TimeoutConfig.Value,
                IsRouter = IsRouter.Value,
                RouterId = RouterId.Value,
                TimeSendAnalog = TimeSendAnalog.Value,
                AnalogAdd = AnalogAdd.Value,
                AnalogPack = AnalogPack.Value,
                PairA = PairA.Value,
                PairB = PairB.Value,
                FirstA = FirstA.Value,
                FirstB = FirstB.Value,
                Delay = Delay.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Keys are the lower-case asset names. Types follow the assets: int for AssetInt, bool for the
    /// pairing flags and IsRouter, and double for Delay.
    /// </summary>
    public class WidupInputJson : BaseSinJson
    {
        public WidupInputJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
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

        [JsonProperty("timesendanalog")]
        public int TimeSendAnalog { get; set; }

        [JsonProperty("analogadd")]
        public int AnalogAdd { get; set; }

        [JsonProperty("analogpack")]
        public int AnalogPack { get; set; }

        /// <summary>
        /// The four pairing keys carry the bool asset values directly, without any combining into a
        /// bit field.
        /// </summary>
        [JsonProperty("paira")]
        public bool PairA { get; set; }

        [JsonProperty("pairb")]
        public bool PairB { get; set; }

        [JsonProperty("firsta")]
        public bool FirstA { get; set; }

        [JsonProperty("firstb")]
        public bool FirstB { get; set; }

        /// <summary>
        /// delay is a double, so a fractional Delay value is written out unrounded.
        /// </summary>
        [JsonProperty("delay")]
        public double Delay { get; set; }
    }
}
