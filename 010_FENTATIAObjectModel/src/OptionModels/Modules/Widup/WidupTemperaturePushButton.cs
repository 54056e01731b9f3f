/*
 * Registers sixteen settings of a WidupTemperaturePushButton as managed assets and serializes them
 * into a WidupTemperaturePushButtonJson. The first seven match the repeater's radio settings and
 * the next six match the window sensor's, followed by TimePressed, TimeSendAnalog and AnalogAdd.
 * Properties look assets up by constant name on each read and the constructor adds them all.
 * OnGetSerializedParameter copies every value before calling GetSinJson.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Widup
{
    /// <summary>
    /// Wireless push button with temperature (battery): radio settings, battery, sleep and press times and the analog sending.
    /// </summary>
    public class WidupTemperaturePushButton : BaseSin.BaseSin
    {
        /// <summary>
        /// Each constant is both the registration key and the lookup key, and its string is the
        /// same as the identically named constant in the other Widup classes.
        /// </summary>
        public const string AssetPowerTx = "PowerTx";
        public const string AssetTimeHeartbeat = "TimeHeartbeat";
        public const string AssetTimeHearConfig = "TimeHearConfig";
        public const string AssetTimeOrphan = "TimeOrphan";
        public const string AssetTimeoutConfig = "TimeoutConfig";
        public const string AssetIsRouter = "IsRouter";
        public const string AssetRouterId = "RouterId";
        public const string AssetBatteryWarningLevel = "BatteryWarningLevel";
        public const string AssetBlinkLinked = "BlinkLinked";
        public const string AssetBlinkOrphan = "BlinkOrphan";
        public const string AssetOptionFlags = "OptionFlags";
        public const string AssetTimeSleep = "TimeSleep";
        public const string AssetTimeSleepOn = "TimeSleepOn";
        public const string AssetTimePressed = "TimePressed";
        public const string AssetTimeSendAnalog = "TimeSendAnalog";
        public const string AssetAnalogAdd = "AnalogAdd";

        /// <summary>
        /// Lookups use an as-cast, so a name that is unregistered, or registered with another asset
        /// type, gives null here and a NullReferenceException once serialization reads .Value.
        /// </summary>
        public AssetInt PowerTx => GetManagedAsset(AssetPowerTx) as AssetInt;
        public AssetInt TimeHeartbeat => GetManagedAsset(AssetTimeHeartbeat) as AssetInt;
        public AssetInt TimeHearConfig => GetManagedAsset(AssetTimeHearConfig) as AssetInt;
        public AssetInt TimeOrphan => GetManagedAsset(AssetTimeOrphan) as AssetInt;
        public AssetInt TimeoutConfig => GetManagedAsset(AssetTimeoutConfig) as AssetInt;
        public AssetBool IsRouter => GetManagedAsset(AssetIsRouter) as AssetBool;
        public AssetInt RouterId => GetManagedAsset(AssetRouterId) as AssetInt;
        /// <summary>
        /// BatteryWarningLevel is the only double among these properties. It must stay AssetDouble
        /// to match how the constructor registers it, or the cast yields null.
        /// </summary>
        public AssetDouble BatteryWarningLevel => GetManagedAsset(AssetBatteryWarningLevel) as AssetDouble;
        public AssetInt BlinkLinked => GetManagedAsset(AssetBlinkLinked) as AssetInt;
        public AssetInt BlinkOrphan => GetManagedAsset(AssetBlinkOrphan) as AssetInt;
        public AssetInt OptionFlags => GetManagedAsset(AssetOptionFlags) as AssetInt;
        public AssetInt TimeSleep => GetManagedAsset(AssetTimeSleep) as AssetInt;
        public AssetInt TimeSleepOn => GetManagedAsset(AssetTimeSleepOn) as AssetInt;
        public AssetInt TimePressed => GetManagedAsset(AssetTimePressed) as AssetInt;
        public AssetInt TimeSendAnalog => GetManagedAsset(AssetTimeSendAnalog) as AssetInt;
        public AssetInt AnalogAdd => GetManagedAsset(AssetAnalogAdd) as AssetInt;

        /// <summary>
        /// All sixteen assets are added here and nowhere else in this class. A property added
        /// without a matching AddManagedAsset call stays null.
        /// </summary>
        public WidupTemperaturePushButton(int id, int ownerId) : base(id, ownerId, "WidupTemperaturePushButton")
        {
            AddManagedAsset(new AssetInt(AssetPowerTx, true, true, 0, 20, 0));
            AddManagedAsset(new AssetInt(AssetTimeHeartbeat, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeHearConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOrphan, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetBool(AssetIsRouter, true, true, false));
            AddManagedAsset(new AssetInt(AssetRouterId, true, true, 0, 255, 0));
            // BatteryWarningLevel takes the numbers 0, 10 and 0 and is the only AssetDouble in
            // this module.
            AddManagedAsset(new AssetDouble(AssetBatteryWarningLevel, true, true, 0, 10, 0));
            AddManagedAsset(new AssetInt(AssetBlinkLinked, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetBlinkOrphan, true, true, 0, 255, 0));
            // OptionFlags is a single integer asset with the numbers 0, 255, 0; this class holds
            // it as one value and does not split it into separate flags.
            AddManagedAsset(new AssetInt(AssetOptionFlags, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeSleep, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeSleepOn, true, true, 0, 65535, 0));
            // TimePressed, TimeSendAnalog and AnalogAdd are what set this module apart from the
            // window sensor. TimeSendAnalog and AnalogAdd also appear on the relay with the same
            // numbers.
            AddManagedAsset(new AssetInt(AssetTimePressed, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeSendAnalog, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetAnalogAdd, true, true, 0, 65535, 0));
        }

        /// <summary>
        /// Builds the JSON object from Identifier.SystemName, Identifier.OwnerId and
        /// ParameterId.Value and copies all sixteen asset values in. It then passes the object to
        /// GetSinJson and returns it.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new WidupTemperaturePushButtonJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                PowerTx = PowerTx.Value,
                TimeHeartbeat = TimeHeartbeat.Value,
                TimeHearConfig = TimeHearConfig.Value,
                TimeOrphan = TimeOrphan.Value,
                TimeoutConfig = TimeoutConfig.Value,
                IsRouter = IsRouter.Value,
                RouterId = RouterId.Value,
                BatteryWarningLevel = BatteryWarningLevel.Value,
                BlinkLinked = BlinkLinked.Value,
                BlinkOrphan = BlinkOrphan.Value,
                OptionFlags = OptionFlags.Value,
                TimeSleep = TimeSleep.Value,
                TimeSleepOn = TimeSleepOn.Value,
                TimePressed = TimePressed.Value,
                TimeSendAnalog = TimeSendAnalog.Value,
                AnalogAdd = AnalogAdd.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Field-for-field mirror of the module's assets, with each key fixed by JsonProperty to the
    /// lowercased asset name. BatteryWarningLevel is double and IsRouter is bool; the rest are int.
    /// </summary>
    public class WidupTemperaturePushButtonJson : BaseSinJson
    {
        public WidupTemperaturePushButtonJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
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

        /// <summary>
        /// Declared double so the AssetDouble value assigns without a cast.
        /// </summary>
        [JsonProperty("batterywarninglevel")]
        public double BatteryWarningLevel { get; set; }

        [JsonProperty("blinklinked")]
        public int BlinkLinked { get; set; }

        [JsonProperty("blinkorphan")]
        public int BlinkOrphan { get; set; }

        [JsonProperty("optionflags")]
        public int OptionFlags { get; set; }

        [JsonProperty("timesleep")]
        public int TimeSleep { get; set; }

        [JsonProperty("timesleepon")]
        public int TimeSleepOn { get; set; }

        [JsonProperty("timepressed")]
        public int TimePressed { get; set; }

        [JsonProperty("timesendanalog")]
        public int TimeSendAnalog { get; set; }

        [JsonProperty("analogadd")]
        public int AnalogAdd { get; set; }
    }
}
