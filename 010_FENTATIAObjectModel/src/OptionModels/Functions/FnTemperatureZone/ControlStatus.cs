/*
 * Holds the live status of a zone's heating or cooling control as nine read-only assets and
 * carries them between those assets, ControlStatusJSon and a list of prefixed register tags.
 * OnUpdateFromSerializedObject fills the assets from JSON, OnGetSerializedParameter writes their
 * current values back out, and OnGetTagInfo names each asset with the caller's prefix. The three
 * methods and the JSON class must list the same nine values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureZone;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// Live status of the heating or the cooling control of a zone: state, flags, selected set
    /// point, the temperature controlled with its invalid mark, the set point in force, the PID
    /// output and the safe mode timers. Read-only, read from the controller with the register tags.
    /// </summary>
    public class ControlStatus : FunctionOptionBase
    {
        /// <summary>
        /// Each constant is the name its asset is registered under and the suffix of its tag, with
        /// OnGetTagInfo putting customDesc in front of it.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetStateSp = "StateSp";
        public const string AssetTemperature = "Temperature";
        public const string AssetTemperatureInv = "TemperatureInv";
        public const string AssetSp = "Sp";
        public const string AssetPid = "Pid";
        public const string AssetSafeTimerOnLive = "SafeTimerOnLive";
        public const string AssetSafeTimerOffLive = "SafeTimerOffLive";

        /// <summary>
        /// Each property looks its asset up anew on every access and casts with as; Temperature and
        /// Sp must remain AssetDouble and TemperatureInv AssetBool, or the property returns null.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt StateSp => GetManagedAsset(AssetStateSp) as AssetInt;
        public AssetDouble Temperature => GetManagedAsset(AssetTemperature) as AssetDouble;
        public AssetBool TemperatureInv => GetManagedAsset(AssetTemperatureInv) as AssetBool;
        public AssetDouble Sp => GetManagedAsset(AssetSp) as AssetDouble;
        public AssetInt Pid => GetManagedAsset(AssetPid) as AssetInt;
        public AssetInt SafeTimerOnLive => GetManagedAsset(AssetSafeTimerOnLive) as AssetInt;
        public AssetInt SafeTimerOffLive => GetManagedAsset(AssetSafeTimerOffLive) as AssetInt;

        public ControlStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags are created with 0, 0 and 0, and they take their localization keys
            // from the generic function keys rather than the temperature zone keys; Flags is
            // formatted with FormatEnum.Hexadecimal, while State uses FormatEnum.NoFormat.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetStateSp, false, false, 0, 5, 0, FormatEnum.Enum, "", Keys.Status.StateSp));
            AddManagedAsset(new AssetDouble(AssetTemperature, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.Temperature));
            // TemperatureInv takes the localization key of Temperature.
            AddManagedAsset(new AssetBool(AssetTemperatureInv, false, false, false, Keys.Status.Temperature));
            // Sp is given the same -50, 100 and 0 with "EngTempC" as Temperature.
            AddManagedAsset(new AssetDouble(AssetSp, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.Sp));
            AddManagedAsset(new AssetInt(AssetPid, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Status.Pid));
            // Both live safe timers are given 0, 86399 and 0 with "EngTimeSec", while the matching
            // settings in ControlParameters pass 1, 60 and 10 with "EngTimeMin".
            AddManagedAsset(new AssetInt(AssetSafeTimerOnLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.SafeTimerOnLive));
            AddManagedAsset(new AssetInt(AssetSafeTimerOffLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.SafeTimerOffLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ControlStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                StateSp = StateSp.Value,
                Temperature = Temperature.Value,
                TemperatureInv = TemperatureInv.Value,
                Sp = Sp.Value,
                Pid = Pid.Value,
                SafeTimerOnLive = SafeTimerOnLive.Value,
                SafeTimerOffLive = SafeTimerOffLive.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0, 0.0 or false, and that
            // value then reaches the asset; for example, JSON holding only "s": 3 sets State to 3
            // and every other asset to its type's default.
            ControlStatusJSon js = JsonConvert.DeserializeObject<ControlStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(js.State);
            Flags.UpdateLiveData(js.Flags);
            StateSp.UpdateLiveData(js.StateSp);
            Temperature.UpdateLiveData(js.Temperature);
            TemperatureInv.UpdateLiveData(js.TemperatureInv);
            Sp.UpdateLiveData(js.Sp);
            Pid.UpdateLiveData(js.Pid);
            SafeTimerOnLive.UpdateLiveData(js.SafeTimerOnLive);
            SafeTimerOffLive.UpdateLiveData(js.SafeTimerOffLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // With customDesc "Heat" the tags run "HeatState", "HeatFlags", "HeatStateSp" and so
            // on through "HeatSafeTimerOffLive".
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetState, State),
                new TagJsonInfo(customDesc + AssetFlags, Flags),
                new TagJsonInfo(customDesc + AssetStateSp, StateSp),
                new TagJsonInfo(customDesc + AssetTemperature, Temperature),
                new TagJsonInfo(customDesc + AssetTemperatureInv, TemperatureInv),
                new TagJsonInfo(customDesc + AssetSp, Sp),
                new TagJsonInfo(customDesc + AssetPid, Pid),
                new TagJsonInfo(customDesc + AssetSafeTimerOnLive, SafeTimerOnLive),
                new TagJsonInfo(customDesc + AssetSafeTimerOffLive, SafeTimerOffLive)
            };
        }
    }

    /// <summary>
    /// Json of a control status; the keys are the register tags of the gateways.
    /// </summary>
    public class ControlStatusJSon : JSonParameter
    {
        public ControlStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("ssp")] public int StateSp { get; set; }
        [JsonProperty("tem")] public double Temperature { get; set; }
        [JsonProperty("temi")] public bool TemperatureInv { get; set; }
        [JsonProperty("sp")] public double Sp { get; set; }
        [JsonProperty("pid")] public int Pid { get; set; }
        /// <summary>
        /// "son" and "soff" are also keys of ControlParametersJSon; the two classes are read
        /// separately, so the keys do not clash.
        /// </summary>
        [JsonProperty("son")] public int SafeTimerOnLive { get; set; }
        [JsonProperty("soff")] public int SafeTimerOffLive { get; set; }
    }
}
