/*
 * Holds the configurable settings of a WidupRelay module as named managed assets and turns them
 * into a JSON parameter object. The constructor registers nineteen assets under the string
 * constants, and each typed property fetches its asset back by that name. OnGetSerializedParameter
 * reads every property's Value into a WidupRelayJson and then hands the object to GetSinJson.
 * Because the properties look assets up on every read, the constant, the name used in the
 * constructor and the cast type of each property must stay in step.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Widup
{
    /// <summary>
    /// Wireless relay: radio settings, analog sending, measure deltas and the fail state.
    /// </summary>
    public class WidupRelay : BaseSin.BaseSin
    {
        /// <summary>
        /// Asset keys: the same string registers the asset in the constructor and fetches it in the
        /// matching property, so changing one constant changes both sides together. The strings
        /// equal those of the same-named constants in the other Widup classes.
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
        public const string AssetTimeFailState = "TimeFailState";
        public const string AssetFailStateMode = "FailStateMode";
        public const string AssetFailStateTon = "FailStateTon";
        public const string AssetFailStateToff = "FailStateToff";

        /// <summary>
        /// Each property does a fresh lookup and an as-cast on every read. It returns null if no
        /// asset was registered under the name or if the registered asset has another type; for
        /// example, registering IsRouter as AssetInt would make IsRouter null.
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
        public AssetInt TimeFailState => GetManagedAsset(AssetTimeFailState) as AssetInt;
        public AssetInt FailStateMode => GetManagedAsset(AssetFailStateMode) as AssetInt;
        public AssetInt FailStateTon => GetManagedAsset(AssetFailStateTon) as AssetInt;
        public AssetInt FailStateToff => GetManagedAsset(AssetFailStateToff) as AssetInt;

        /// <summary>
        /// Every asset must be added here, because the serializer below reads .Value from all
        /// nineteen properties and a missing one throws NullReferenceException. The string given to
        /// the base equals the class name.
        /// </summary>
        public WidupRelay(int id, int ownerId) : base(id, ownerId, "WidupRelay")
        {
            // Each asset gets two true flags and three numbers. Here PowerTx takes 0, 20, 0, while
            // WidupRepeater passes 2 as the final number for the same asset.
            AddManagedAsset(new AssetInt(AssetPowerTx, true, true, 0, 20, 0));
            AddManagedAsset(new AssetInt(AssetTimeHeartbeat, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeHearConfig, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeOrphan, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetTimeoutConfig, true, true, 0, 65535, 0));
            // IsRouter is the only boolean asset, so its property casts to AssetBool and its JSON
            // field is bool.
            AddManagedAsset(new AssetBool(AssetIsRouter, true, true, false));
            AddManagedAsset(new AssetInt(AssetRouterId, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetTimeSendAnalog, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetAnalogAdd, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetAnalogPack, true, true, 0, 255, 0));
            AddManagedAsset(new AssetInt(AssetEncrypt, true, true, 0, 1, 0));
            // The four Delta assets are AssetDouble with the numbers 0, 1000, 0, and they are
            // copied into double fields of WidupRelayJson.
            AddManagedAsset(new AssetDouble(AssetDeltaV, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetDouble(AssetDeltaA, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetDouble(AssetDeltaKw, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetDouble(AssetDeltaKwh, true, true, 0, 1000, 0));
            AddManagedAsset(new AssetInt(AssetTimeFailState, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetFailStateMode, true, true, 0, 3, 0));
            AddManagedAsset(new AssetInt(AssetFailStateTon, true, true, 0, 65535, 0));
            AddManagedAsset(new AssetInt(AssetFailStateToff, true, true, 0, 65535, 0));
        }

        /// <summary>
        /// Builds the outgoing parameter in two steps. The identifiers from Identifier and
        /// ParameterId go to the constructor, and the initializer copies the current value of each
        /// asset into the field of the same name.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new WidupRelayJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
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
                TimeFailState = TimeFailState.Value,
                FailStateMode = FailStateMode.Value,
                FailStateTon = FailStateTon.Value,
                FailStateToff = FailStateToff.Value,
            };
            // GetSinJson runs only after every relay field is set; it receives both this module
            // and the filled object, and that same object is then returned.
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// Data shape written by Newtonsoft.Json for a relay. Each JsonProperty attribute fixes the
    /// lowercase key, so renaming a C# property leaves the output key unchanged, while editing an
    /// attribute string changes it.
    /// </summary>
    public class WidupRelayJson : BaseSinJson
    {
        /// <summary>
        /// Only forwards the system name, owner id and uId to BaseSinJson. All relay fields keep
        /// their type defaults until the initializer in OnGetSerializedParameter sets them.
        /// </summary>
        public WidupRelayJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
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

        [JsonProperty("encrypt")]
        public int Encrypt { get; set; }

        /// <summary>
        /// The Delta fields are double to match their AssetDouble sources; declared as int, the
        /// assignments in OnGetSerializedParameter would not compile without a cast.
        /// </summary>
        [JsonProperty("deltav")]
        public double DeltaV { get; set; }

        [JsonProperty("deltaa")]
        public double DeltaA { get; set; }

        [JsonProperty("deltakw")]
        public double DeltaKw { get; set; }

        [JsonProperty("deltakwh")]
        public double DeltaKwh { get; set; }

        [JsonProperty("timefailstate")]
        public int TimeFailState { get; set; }

        [JsonProperty("failstatemode")]
        public int FailStateMode { get; set; }

        [JsonProperty("failstateton")]
        public int FailStateTon { get; set; }

        [JsonProperty("failstatetoff")]
        public int FailStateToff { get; set; }
    }
}
