/*
 * Holds a WidupDimmer's settings as fifteen managed assets: radio timing and routing, analog
 * sending, an Encrypt switch and four measure deltas. The constructor registers each asset with
 * its bounds and starting value, and each property finds its asset again through the shared name
 * constant. When the parameter is serialized, OnGetSerializedParameter copies every current value
 * into a WidupDimmerJson, then passes it with this module to GetSinJson and returns it. The first
 * seven assets and their Json keys also appear in WidupInput and WidupPushButton.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Widup
{
    /// <summary>
    /// Wireless dimmer: radio settings, analog sending and measure deltas.
    /// </summary>
    public class WidupDimmer : BaseSin.BaseSin
    {
        /// <summary>
        /// These radio names match WidupInput and WidupPushButton character for character, and so
        /// do the Json keys they map to.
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
        public const string AssetEncrypt = "Encrypt";
        public const string AssetDeltaV = "DeltaV";
        public const string AssetDeltaA = "DeltaA";
        public const string AssetDeltaKw = "DeltaKw";
        public const string AssetDeltaKwh = "DeltaKwh";

        /// <summary>
        /// Each accessor's cast type must match its registration. The deltas are AssetDouble while
        /// the rest are AssetInt or AssetBool, and `as` returns null on a mismatch.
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
        public AssetInt Encrypt => GetManagedAsset(AssetEncrypt) as AssetInt;
        public AssetDouble DeltaV => GetManagedAsset(AssetDeltaV) as AssetDouble;
        public AssetDouble DeltaA => GetManagedAsset(AssetDeltaA) as AssetDouble;
        public AssetDouble DeltaKw => GetManagedAsset(AssetDeltaKw) as AssetDouble;
        public AssetDouble DeltaKwh => GetManagedAsset(AssetDeltaKwh) as AssetDouble;

        public WidupDimmer(int id, int ownerId) : base(id, ownerId, "WidupDimmer")
        {
            // PowerTx is bounded 0..20 and starts at 2 here and in WidupInput. WidupPushButton
            // starts it at 0.
            AddManagedAsset(new AssetInt(AssetPowerTx, true, true, 0, 20, 2));
            // The four timing values, like TimeSendAnalog and AnalogAdd below, use the 16-bit
            // range 0..65535 and start at 0.
            AddManagedAsset(new AssetInt(AssetTimeHeartbeat, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeHearConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOrphan, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutConfig, true, true, 0, 65535, 0));
            // IsRouter and RouterId are separate assets. No code here links RouterId to IsRouter,
            // so both are serialized whatever their values.
            AddManagedAsset(new AssetBool(AssetIsRouter, true, true, false));
            AddManagedAsset(new AssetInt(AssetRouterId, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeSendAnalog, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetAnalogAdd, true, true, 0, 65535, 0));
            // AnalogPack is limited to a byte, unlike AnalogAdd, which has the 16-bit range.
            AddManagedAsset(new AssetInt(AssetAnalogPack, true, true, 0, 255, 0));
            // Encrypt is an integer bounded 0..1, so it is sent as the number 0 or 1 and not as a
            // Json boolean.
            AddManagedAsset(new AssetInt(AssetEncrypt, true, true, 0, 1, 0));
            // The four deltas are doubles bounded 0..1000 and starting at 0, so fractional
            // thresholds are kept.
            AddManagedAsset(new AssetDouble(AssetDeltaV, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetDouble(AssetDeltaA, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetDouble(AssetDeltaKw, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetDouble(AssetDeltaKwh, true, true, 0, 1000, 0));
        }

        /// <summary>
        /// All fifteen values are copied field by field into the Json built from the identifier and
        /// ParameterId. GetSinJson is called only after they are set, and the same object is
        /// returned.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new WidupDimmerJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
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
                Encrypt = Encrypt.Value,
                DeltaV = DeltaV.Value,
                DeltaA = DeltaA.Value,
                DeltaKw = DeltaKw.Value,
                DeltaKwh = DeltaKwh.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Keys are the lower-case asset names. Each property type mirrors its asset type, so the
    /// assignments need no conversion.
    /// </summary>
    public class WidupDimmerJson : BaseSinJson
    {
        public WidupDimmerJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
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
        /// encrypt stays an int even though its asset allows only 0 or 1.
        /// </summary>
        [JsonProperty("encrypt")]
        public int Encrypt { get; set; }

        /// <summary>
        /// The delta properties are double so fractional asset values are written as they are.
        /// </summary>
        [JsonProperty("deltav")]
        public double DeltaV { get; set; }

        [JsonProperty("deltaa")]
        public double DeltaA { get; set; }

        [JsonProperty("deltakw")]
        public double DeltaKw { get; set; }

        [JsonProperty("deltakwh")]
        public double DeltaKwh { get; set; }
    }
}
