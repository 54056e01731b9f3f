/*
 * Holds the heating or cooling control settings of a zone as fifteen managed assets and carries
 * them to and from ControlParametersJSon and a list of register tags. The constructor registers
 * each asset under a name constant, and the typed properties fetch it by that constant on every
 * access, casting with as. Serialization copies all fifteen values into the JSON object,
 * deserialization pushes each back through UpdateLiveData, and the tag list pairs each asset with
 * its bare name. A value added to the class has to appear in the constructor, in all three methods
 * and in the JSON class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// How a temperature zone controls its heating or cooling: the control mode, the hysteresis of
    /// the on/off control, the PID band, gains and output limits, the safe mode with its timers and
    /// the antifreeze temperature. Stored with the project, written to and read from the controller
    /// with short keys.
    /// </summary>
    public class ControlParameters : FunctionOptionBase
    {
        /// <summary>
        /// The constants name the assets and, because OnGetTagInfo uses them without a prefix, are
        /// also the tag names themselves.
        /// </summary>
        public const string AssetControlMode = "ControlMode";
        public const string AssetCompHys = "CompHys";
        public const string AssetUpdateTime = "UpdateTime";
        public const string AssetPidB = "PidB";
        public const string AssetPidP = "PidP";
        public const string AssetPidI = "PidI";
        public const string AssetPidMaxI = "PidMaxI";
        public const string AssetPidD = "PidD";
        public const string AssetPidOutMin = "PidOutMin";
        public const string AssetPidOutMax = "PidOutMax";
        public const string AssetPidOutDef = "PidOutDef";
        public const string AssetSafeMode = "SafeMode";
        public const string AssetSafeTimerOn = "SafeTimerOn";
        public const string AssetSafeTimerOff = "SafeTimerOff";
        public const string AssetAntiFreeze = "AntiFreeze";

        /// <summary>
        /// A property whose cast type differs from the type registered in the constructor returns
        /// null; CompHys, PidB, PidMaxI and AntiFreeze are AssetDouble and the other eleven
        /// AssetInt, matching the double and int properties of the JSON class.
        /// </summary>
        public AssetInt ControlMode => GetManagedAsset(AssetControlMode) as AssetInt;
        public AssetDouble CompHys => GetManagedAsset(AssetCompHys) as AssetDouble;
        public AssetInt UpdateTime => GetManagedAsset(AssetUpdateTime) as AssetInt;
        public AssetDouble PidB => GetManagedAsset(AssetPidB) as AssetDouble;
        public AssetInt PidP => GetManagedAsset(AssetPidP) as AssetInt;
        public AssetInt PidI => GetManagedAsset(AssetPidI) as AssetInt;
        public AssetDouble PidMaxI => GetManagedAsset(AssetPidMaxI) as AssetDouble;
        public AssetInt PidD => GetManagedAsset(AssetPidD) as AssetInt;
        public AssetInt PidOutMin => GetManagedAsset(AssetPidOutMin) as AssetInt;
        public AssetInt PidOutMax => GetManagedAsset(AssetPidOutMax) as AssetInt;
        public AssetInt PidOutDef => GetManagedAsset(AssetPidOutDef) as AssetInt;
        public AssetInt SafeMode => GetManagedAsset(AssetSafeMode) as AssetInt;
        public AssetInt SafeTimerOn => GetManagedAsset(AssetSafeTimerOn) as AssetInt;
        public AssetInt SafeTimerOff => GetManagedAsset(AssetSafeTimerOff) as AssetInt;
        public AssetDouble AntiFreeze => GetManagedAsset(AssetAntiFreeze) as AssetDouble;

        public ControlParameters(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Unlike the other option classes in this namespace, these assets get no localization
            // key; the numbers are passed as they stand, and in every call the third lies between
            // the first two, e.g. 1 between 1 and 2 for ControlMode.
            AddManagedAsset(new AssetInt(AssetControlMode, true, true, 1, 2, 1, FormatEnum.Enum));
            AddManagedAsset(new AssetDouble(AssetCompHys, true, true, 0, 10, 0.5, FormatEnum.Dp1, "EngTempC"));
            AddManagedAsset(new AssetInt(AssetUpdateTime, true, true, 1, 3600, 60, FormatEnum.EngineeringTimeSecond, "EngTimeSec"));
            AddManagedAsset(new AssetDouble(AssetPidB, true, true, 1, 10, 2, FormatEnum.Dp1, "EngTempC"));
            AddManagedAsset(new AssetInt(AssetPidP, true, true, 0, 100, 10, FormatEnum.Integer));
            // PidI is given 0, 100 and 100, so its third number equals its second, while PidD is
            // given 0, 100 and 0, so its third equals its first.
            AddManagedAsset(new AssetInt(AssetPidI, true, true, 0, 100, 100, FormatEnum.EngineeringTimeSecond, "EngTimeSec"));
            AddManagedAsset(new AssetDouble(AssetPidMaxI, true, true, 1, 10, 10, FormatEnum.Dp1, "EngPer"));
            AddManagedAsset(new AssetInt(AssetPidD, true, true, 0, 100, 0, FormatEnum.EngineeringTimeSecond, "EngTimeSec"));
            // The three output assets are all given 0 and 100 with "EngPer"; the third number is 0
            // for PidOutMin, 100 for PidOutMax and 0 for PidOutDef.
            AddManagedAsset(new AssetInt(AssetPidOutMin, true, true, 0, 100, 0, FormatEnum.Percentage, "EngPer"));
            AddManagedAsset(new AssetInt(AssetPidOutMax, true, true, 0, 100, 100, FormatEnum.Percentage, "EngPer"));
            AddManagedAsset(new AssetInt(AssetPidOutDef, true, true, 0, 100, 0, FormatEnum.Percentage, "EngPer"));
            // SafeMode is given 1, 3 and 1; both safe timers are given 1, 60 and 10 and pass
            // "EngTimeMin" where UpdateTime passes "EngTimeSec".
            AddManagedAsset(new AssetInt(AssetSafeMode, true, true, 1, 3, 1, FormatEnum.Enum));
            AddManagedAsset(new AssetInt(AssetSafeTimerOn, true, true, 1, 60, 10, FormatEnum.Integer, "EngTimeMin"));
            AddManagedAsset(new AssetInt(AssetSafeTimerOff, true, true, 1, 60, 10, FormatEnum.Integer, "EngTimeMin"));
            AddManagedAsset(new AssetDouble(AssetAntiFreeze, true, true, 1, 60, 5, FormatEnum.Dp1, "EngTempC"));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The initializer sets UpdateTime before CompHys, which differs from the constant
            // order; JSON object members are matched by key, so this order has no effect on
            // reading.
            return new ControlParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                ControlMode = ControlMode.Value,
                UpdateTime = UpdateTime.Value,
                CompHys = CompHys.Value,
                PidB = PidB.Value,
                PidP = PidP.Value,
                PidI = PidI.Value,
                PidMaxI = PidMaxI.Value,
                PidD = PidD.Value,
                PidOutMin = PidOutMin.Value,
                PidOutMax = PidOutMax.Value,
                PidOutDef = PidOutDef.Value,
                SafeMode = SafeMode.Value,
                SafeTimerOn = SafeTimerOn.Value,
                SafeTimerOff = SafeTimerOff.Value,
                AntiFreeze = AntiFreeze.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Missing keys leave their properties at 0 or 0.0, and those defaults are written into
            // the assets as if they had been sent; content that is the JSON literal null makes cp
            // null and the next line throw.
            var cp = JsonConvert.DeserializeObject<ControlParametersJSon>(info.SerializedContent);

            ControlMode.UpdateLiveData(cp.ControlMode);
            UpdateTime.UpdateLiveData(cp.UpdateTime);
            CompHys.UpdateLiveData(cp.CompHys);
            PidB.UpdateLiveData(cp.PidB);
            PidP.UpdateLiveData(cp.PidP);
            PidI.UpdateLiveData(cp.PidI);
            PidMaxI.UpdateLiveData(cp.PidMaxI);
            PidD.UpdateLiveData(cp.PidD);
            PidOutMin.UpdateLiveData(cp.PidOutMin);
            PidOutMax.UpdateLiveData(cp.PidOutMax);
            PidOutDef.UpdateLiveData(cp.PidOutDef);
            SafeMode.UpdateLiveData(cp.SafeMode);
            SafeTimerOn.UpdateLiveData(cp.SafeTimerOn);
            SafeTimerOff.UpdateLiveData(cp.SafeTimerOff);
            AntiFreeze.UpdateLiveData(cp.AntiFreeze);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // The tags are the bare constants and do not depend on customDesc, so for any prefix
            // the first tag is "ControlMode".
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetControlMode, ControlMode),
                new TagJsonInfo(AssetUpdateTime, UpdateTime),
                new TagJsonInfo(AssetCompHys, CompHys),
                new TagJsonInfo(AssetPidB, PidB),
                new TagJsonInfo(AssetPidP, PidP),
                new TagJsonInfo(AssetPidI, PidI),
                new TagJsonInfo(AssetPidMaxI, PidMaxI),
                new TagJsonInfo(AssetPidD, PidD),
                new TagJsonInfo(AssetPidOutMin, PidOutMin),
                new TagJsonInfo(AssetPidOutMax, PidOutMax),
                new TagJsonInfo(AssetPidOutDef, PidOutDef),
                new TagJsonInfo(AssetSafeMode, SafeMode),
                new TagJsonInfo(AssetSafeTimerOn, SafeTimerOn),
                new TagJsonInfo(AssetSafeTimerOff, SafeTimerOff),
                new TagJsonInfo(AssetAntiFreeze, AntiFreeze)
            };
        }
    }

    /// <summary>
    /// Json of the control parameters; the keys are the register tags of the gateways.
    /// </summary>
    public class ControlParametersJSon : JSonParameter
    {
        public ControlParametersJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Each attribute gives the JSON key of its property, and keys must be unique within this
        /// class; "hy", "son", "soff", "min" and "max" also occur in other JSON classes of this
        /// namespace without clashing, since each class is read on its own.
        /// </summary>
        [JsonProperty("m")] public int ControlMode { get; set; }
        [JsonProperty("ut")] public int UpdateTime { get; set; }
        [JsonProperty("hy")] public double CompHys { get; set; }
        [JsonProperty("pb")] public double PidB { get; set; }
        [JsonProperty("pp")] public int PidP { get; set; }
        [JsonProperty("pi")] public int PidI { get; set; }
        [JsonProperty("pim")] public double PidMaxI { get; set; }
        [JsonProperty("pd")] public int PidD { get; set; }
        [JsonProperty("min")] public int PidOutMin { get; set; }
        [JsonProperty("max")] public int PidOutMax { get; set; }
        [JsonProperty("def")] public int PidOutDef { get; set; }
        [JsonProperty("sm")] public int SafeMode { get; set; }
        [JsonProperty("son")] public int SafeTimerOn { get; set; }
        [JsonProperty("soff")] public int SafeTimerOff { get; set; }
        [JsonProperty("af")] public double AntiFreeze { get; set; }
    }
}
