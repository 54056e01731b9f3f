using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using StatusKeys = FENTATIA.Localization.Keys.Function.Light.SmartLight.Parameter.Status;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Live, read-only general status of the smart light: state, flags, disable flags, levels and
    /// the running timers, read from the controller with short keys.
    /// </summary>
    public class SmartLightStatus : FunctionOptionBase
    {
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetFlagsDis = "FlagsDis";
        public const string AssetLevel = "Level";
        public const string AssetLevelOn = "LevelOn";
        public const string AssetLevelManual = "LevelManual";
        public const string AssetLastLevelBeforeForce = "LastLevelBeforeForce";
        public const string AssetTimerDisableLive = "TimerDisableLive";
        public const string AssetTimerRefreshLive = "TimerRefreshLive";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt FlagsDis => GetManagedAsset(AssetFlagsDis) as AssetInt;
        public AssetInt Level => GetManagedAsset(AssetLevel) as AssetInt;
        public AssetInt LevelOn => GetManagedAsset(AssetLevelOn) as AssetInt;
        public AssetInt LevelManual => GetManagedAsset(AssetLevelManual) as AssetInt;
        public AssetInt LastLevelBeforeForce => GetManagedAsset(AssetLastLevelBeforeForce) as AssetInt;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;
        public AssetInt TimerRefreshLive => GetManagedAsset(AssetTimerRefreshLive) as AssetInt;

        public SmartLightStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetFlagsDis, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetLevel, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(AssetLevelOn, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(AssetLevelManual, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.SetDimmer));
            AddManagedAsset(new AssetInt(AssetLastLevelBeforeForce, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerDisable));
            AddManagedAsset(new AssetInt(AssetTimerRefreshLive, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerRefresh));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SmartLightStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                FlagsDis = FlagsDis.Value,
                Level = Level.Value,
                LevelOn = LevelOn.Value,
                LevelManual = LevelManual.Value,
                LastLevelBeforeForce = LastLevelBeforeForce.Value,
                TimerDisableLive = TimerDisableLive.Value,
                TimerRefreshLive = TimerRefreshLive.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            SmartLightStatusJson st = JsonConvert.DeserializeObject<SmartLightStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            FlagsDis.UpdateLiveData(st.FlagsDis);
            Level.UpdateLiveData(st.Level);
            LevelOn.UpdateLiveData(st.LevelOn);
            LevelManual.UpdateLiveData(st.LevelManual);
            LastLevelBeforeForce.UpdateLiveData(st.LastLevelBeforeForce);
            TimerDisableLive.UpdateLiveData(st.TimerDisableLive);
            TimerRefreshLive.UpdateLiveData(st.TimerRefreshLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetFlagsDis, FlagsDis),
                new TagJsonInfo(AssetLevel, Level),
                new TagJsonInfo(AssetLevelOn, LevelOn),
                new TagJsonInfo(AssetLevelManual, LevelManual),
                new TagJsonInfo(AssetLastLevelBeforeForce, LastLevelBeforeForce),
                new TagJsonInfo(AssetTimerDisableLive, TimerDisableLive),
                new TagJsonInfo(AssetTimerRefreshLive, TimerRefreshLive)
            };
        }
    }

    /// <summary>
    /// Json of the smart light status; the keys are the register tags of the gateways.
    /// </summary>
    public class SmartLightStatusJson : JSonParameter
    {
        public SmartLightStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("fd")] public int FlagsDis { get; set; }
        [JsonProperty("l")] public int Level { get; set; }
        [JsonProperty("lo")] public int LevelOn { get; set; }
        [JsonProperty("lm")] public int LevelManual { get; set; }
        [JsonProperty("lsbf")] public int LastLevelBeforeForce { get; set; }
        [JsonProperty("td")] public int TimerDisableLive { get; set; }
        [JsonProperty("tr")] public int TimerRefreshLive { get; set; }
    }
}
