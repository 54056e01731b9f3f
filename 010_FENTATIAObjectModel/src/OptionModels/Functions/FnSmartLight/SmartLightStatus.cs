/*
 * Holds the live smart light status as two sets of assets and moves them to and from a compact
 * Json. Nine current values, named by the Asset constants, are always written and always read;
 * seventeen first-generation values are only ever read, and each only when its key is in the Json.
 * On reading, OnUpdateFromSerializedObject deserializes a SmartLightStatusJson and pushes each
 * value into its asset with UpdateLiveData. On writing, OnGetSerializedParameter fills only the
 * nine current fields and leaves the nullable ones null, so Json.NET drops their keys.
 * OnGetTagInfo lists the same nine assets under the same constant names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using StatusKeys = FENTATIA.Localization.Keys.Function.Light.SmartLight.Parameter.Status;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Live, read-only general status of the smart light: state, flags, disable flags, levels and
    /// the running timers, read from the controller with short keys. The first generation's
    /// status (working and automation bit arrays, set points, levels, lux and timers) travels under
    /// keys of its own and is read only where the Json carries them.
    /// </summary>
    public class SmartLightStatus : FunctionOptionBase
    {
        /// <summary>
        /// Working status bits of the first generation, in the order of the live panel's tooltips
        /// (chosen: no file gives the bits).
        /// </summary>
        [Flags]
        public enum WorkingStatusEnum
        {
            None = 0,
            PowerLine = 1 << 0,
            ConstantMode = 1 << 1,
            ManualTc = 1 << 2,
            CalibrationMode = 1 << 3,
            SequenceA = 1 << 4,
            SequenceB = 1 << 5,
            VirtualOff = 1 << 6,
            NearPresence = 1 << 7,
            Playback = 1 << 8,
            ForceOn = 1 << 9,
            ForceOff = 1 << 10,
            StressTesting = 1 << 11,
            StressTestingFlash = 1 << 12,
            SafeModeConstant = 1 << 13,
            DeviceError = 1 << 14,
        }

        /// <summary>
        /// Automation status bits of the first generation: which automation last switched the light
        /// and whether the automations are disabled.
        /// </summary>
        [Flags]
        public enum AutomationStatusEnum
        {
            None = 0,
            DisableDayTime = 1 << 0,
            PresenceOn = 1 << 1,
            PresenceOff = 1 << 2,
            DayOn = 1 << 3,
            DayOff = 1 << 4,
            NightOn = 1 << 5,
            NightOff = 1 << 6,
            RtcOn = 1 << 7,
            RtcOff = 1 << 8,
        }

        /// <summary>
        /// The constructor, the getters and OnGetTagInfo all use these names, so changing a
        /// constant changes all three together; the first-generation assets use nameof instead.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetFlagsDis = "FlagsDis";
        public const string AssetLevel = "Level";
        public const string AssetLevelOn = "LevelOn";
        public const string AssetLevelManual = "LevelManual";
        public const string AssetLastLevelBeforeForce = "LastLevelBeforeForce";
        public const string AssetTimerDisableLive = "TimerDisableLive";
        public const string AssetTimerRefreshLive = "TimerRefreshLive";

        /// <summary>
        /// Each lookup is by name with an as cast, so a name registered with another asset type
        /// reads as null, and the next .Value or UpdateLiveData call on it throws
        /// NullReferenceException.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt FlagsDis => GetManagedAsset(AssetFlagsDis) as AssetInt;
        public AssetInt Level => GetManagedAsset(AssetLevel) as AssetInt;
        public AssetInt LevelOn => GetManagedAsset(AssetLevelOn) as AssetInt;
        public AssetInt LevelManual => GetManagedAsset(AssetLevelManual) as AssetInt;
        public AssetInt LastLevelBeforeForce => GetManagedAsset(AssetLastLevelBeforeForce) as AssetInt;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;
        public AssetInt TimerRefreshLive => GetManagedAsset(AssetTimerRefreshLive) as AssetInt;

        /// <summary>
        /// These getters use nameof, so renaming one of these properties also renames the asset it
        /// looks up.
        /// </summary>
        public AssetEnum<WorkingStatusEnum> WorkingStatus => GetManagedAsset(nameof(WorkingStatus)) as AssetEnum<WorkingStatusEnum>;
        public AssetEnum<AutomationStatusEnum> AutomationStatus => GetManagedAsset(nameof(AutomationStatus)) as AssetEnum<AutomationStatusEnum>;
        public AssetInt DimmerSet => GetManagedAsset(nameof(DimmerSet)) as AssetInt;
        public AssetInt ConstantSet => GetManagedAsset(nameof(ConstantSet)) as AssetInt;
        public AssetInt TcSet => GetManagedAsset(nameof(TcSet)) as AssetInt;
        public AssetInt MasterLevel => GetManagedAsset(nameof(MasterLevel)) as AssetInt;
        public AssetInt Slave1Level => GetManagedAsset(nameof(Slave1Level)) as AssetInt;
        public AssetInt Slave2Level => GetManagedAsset(nameof(Slave2Level)) as AssetInt;
        public AssetInt Tc => GetManagedAsset(nameof(Tc)) as AssetInt;
        public AssetInt LuxCurrent => GetManagedAsset(nameof(LuxCurrent)) as AssetInt;
        public AssetInt LuxEstimated => GetManagedAsset(nameof(LuxEstimated)) as AssetInt;
        public AssetInt LuxAutomation => GetManagedAsset(nameof(LuxAutomation)) as AssetInt;
        public AssetInt EnergySaveTimer => GetManagedAsset(nameof(EnergySaveTimer)) as AssetInt;
        public AssetInt DisableTimer => GetManagedAsset(nameof(DisableTimer)) as AssetInt;
        public AssetInt ConstantTimer => GetManagedAsset(nameof(ConstantTimer)) as AssetInt;
        public AssetInt ColourTimer => GetManagedAsset(nameof(ColourTimer)) as AssetInt;
        public AssetInt RefreshTimer => GetManagedAsset(nameof(RefreshTimer)) as AssetInt;

        public SmartLightStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // 0x7FFF is fifteen set bits, exactly 1 << 0 to 1 << 14 of WorkingStatusEnum; the
            // 0x1FF on the next line is the nine bits of AutomationStatusEnum.
            AddManagedAsset(new AssetEnum<WorkingStatusEnum>(nameof(WorkingStatus), false, false, 0, 0x7FFF, 0, StatusKeys.Name));
            AddManagedAsset(new AssetEnum<AutomationStatusEnum>(nameof(AutomationStatus), false, false, 0, 0x1FF, 0, StatusKeys.Name));
            AddManagedAsset(new AssetInt(nameof(DimmerSet), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", StatusKeys.SetDimmer));
            AddManagedAsset(new AssetInt(nameof(ConstantSet), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", StatusKeys.SetConstant));
            AddManagedAsset(new AssetInt(nameof(TcSet), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", StatusKeys.SetTc));
            AddManagedAsset(new AssetInt(nameof(MasterLevel), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(nameof(Slave1Level), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", StatusKeys.LevelSlave1));
            AddManagedAsset(new AssetInt(nameof(Slave2Level), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", StatusKeys.LevelSlave2));
            AddManagedAsset(new AssetInt(nameof(Tc), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", StatusKeys.LevelTc));
            AddManagedAsset(new AssetInt(nameof(LuxCurrent), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", StatusKeys.LuxCurrent));
            AddManagedAsset(new AssetInt(nameof(LuxEstimated), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", StatusKeys.LuxEstimated));
            AddManagedAsset(new AssetInt(nameof(LuxAutomation), false, false, 0, 65535, 0, FormatEnum.NoFormat, "lx", StatusKeys.LuxAutomaion));
            // 24 * 3600 - 1 is 86399, the last second of a day.
            AddManagedAsset(new AssetInt(nameof(EnergySaveTimer), false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerEnergySave));
            AddManagedAsset(new AssetInt(nameof(DisableTimer), false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerDisable));
            AddManagedAsset(new AssetInt(nameof(ConstantTimer), false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerConstant));
            AddManagedAsset(new AssetInt(nameof(ColourTimer), false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerTc));
            AddManagedAsset(new AssetInt(nameof(RefreshTimer), false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerRefresh));
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            // Flags and FlagsDis are shown in hexadecimal so their bit masks read directly, and
            // both use the same generic Flags localization key.
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            AddManagedAsset(new AssetInt(AssetFlagsDis, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Level, LevelOn and LastLevelBeforeForce reuse the LevelMaster key, and LevelManual
            // reuses SetDimmer, so they share labels with the first-generation assets.
            AddManagedAsset(new AssetInt(AssetLevel, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(AssetLevelOn, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(AssetLevelManual, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.SetDimmer));
            AddManagedAsset(new AssetInt(AssetLastLevelBeforeForce, false, false, 0, 100, 0, FormatEnum.NoFormat, "", StatusKeys.LevelMaster));
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerDisable));
            AddManagedAsset(new AssetInt(AssetTimerRefreshLive, false, false, 0, 24 * 3600 - 1, 0, FormatEnum.Engineering, "EngTimeSec", StatusKeys.TimerRefresh));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Only the nine current values are set here; the first-generation properties stay
            // null, and NullValueHandling.Ignore leaves their keys out of the output.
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
            // If the content is the Json literal null, st is null and the next line throws.
            SmartLightStatusJson st = JsonConvert.DeserializeObject<SmartLightStatusJson>(info.SerializedContent);

            // A Json missing one of the nine current keys still updates that asset, to 0, because
            // those fields are plain int.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            FlagsDis.UpdateLiveData(st.FlagsDis);
            Level.UpdateLiveData(st.Level);
            LevelOn.UpdateLiveData(st.LevelOn);
            LevelManual.UpdateLiveData(st.LevelManual);
            LastLevelBeforeForce.UpdateLiveData(st.LastLevelBeforeForce);
            TimerDisableLive.UpdateLiveData(st.TimerDisableLive);
            TimerRefreshLive.UpdateLiveData(st.TimerRefreshLive);

            // The first-generation values go through Update, which skips a null, so an absent key
            // leaves that asset's previous live value in place. For example, {"s":2} sets State to
            // 2, sets the other eight current assets to 0, and leaves all seventeen
            // first-generation assets as they were.
            Update(WorkingStatus, st.WorkingStatus);
            Update(AutomationStatus, st.AutomationStatus);
            Update(DimmerSet, st.DimmerSet);
            Update(ConstantSet, st.ConstantSet);
            Update(TcSet, st.TcSet);
            Update(MasterLevel, st.MasterLevel);
            Update(Slave1Level, st.Slave1Level);
            Update(Slave2Level, st.Slave2Level);
            Update(Tc, st.Tc);
            Update(LuxCurrent, st.LuxCurrent);
            Update(LuxEstimated, st.LuxEstimated);
            Update(LuxAutomation, st.LuxAutomation);
            Update(EnergySaveTimer, st.EnergySaveTimer);
            Update(DisableTimer, st.DisableTimer);
            Update(ConstantTimer, st.ConstantTimer);
            Update(ColourTimer, st.ColourTimer);
            Update(RefreshTimer, st.RefreshTimer);
        }

        /// <summary>
        /// A first-generation value is read only when the Json carries it.
        /// </summary>
        private static void Update(AssetInt asset, int? value)
        {
            // HasValue is false both when the key is absent and when it is present with a null
            // value.
            if (value.HasValue)
                asset.UpdateLiveData(value.Value);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // The list is fixed to the nine current assets, so the first-generation values get no
            // tag entries.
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
        /// <summary>
        /// Json.NET uses this constructor, the only one, when deserializing; it matches the
        /// parameters to Json keys by name, and fields with no matching key keep their defaults.
        /// </summary>
        public SmartLightStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Plain int fields are always written, even at 0, and read as 0 when their key is missing.
        /// </summary>
        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("fd")] public int FlagsDis { get; set; }
        [JsonProperty("l")] public int Level { get; set; }
        [JsonProperty("lo")] public int LevelOn { get; set; }
        [JsonProperty("lm")] public int LevelManual { get; set; }
        [JsonProperty("lsbf")] public int LastLevelBeforeForce { get; set; }
        [JsonProperty("td")] public int TimerDisableLive { get; set; }
        [JsonProperty("tr")] public int TimerRefreshLive { get; set; }

        // The first generation's keys are chosen: no file names them.
        [JsonProperty("ws", NullValueHandling = NullValueHandling.Ignore)] public int? WorkingStatus { get; set; }
        /// <summary>
        /// Like ws above, each of these is nullable with NullValueHandling.Ignore: null is not
        /// written, and a missing key reads as null, which Update in SmartLightStatus then skips.
        /// </summary>
        [JsonProperty("as", NullValueHandling = NullValueHandling.Ignore)] public int? AutomationStatus { get; set; }
        [JsonProperty("ds", NullValueHandling = NullValueHandling.Ignore)] public int? DimmerSet { get; set; }
        [JsonProperty("cs", NullValueHandling = NullValueHandling.Ignore)] public int? ConstantSet { get; set; }
        [JsonProperty("ts", NullValueHandling = NullValueHandling.Ignore)] public int? TcSet { get; set; }
        /// <summary>
        /// The level keys are ml, s1l and s2l; s1l and s2l begin with s but do not clash with the
        /// State key s, since Json.NET requires every property name in the class to be unique.
        /// </summary>
        [JsonProperty("ml", NullValueHandling = NullValueHandling.Ignore)] public int? MasterLevel { get; set; }
        [JsonProperty("s1l", NullValueHandling = NullValueHandling.Ignore)] public int? Slave1Level { get; set; }
        [JsonProperty("s2l", NullValueHandling = NullValueHandling.Ignore)] public int? Slave2Level { get; set; }
        /// <summary>
        /// The key tc is distinct from ts and ttc, which belong to TcSet and ColourTimer.
        /// </summary>
        [JsonProperty("tc", NullValueHandling = NullValueHandling.Ignore)] public int? Tc { get; set; }
        [JsonProperty("lc", NullValueHandling = NullValueHandling.Ignore)] public int? LuxCurrent { get; set; }
        [JsonProperty("le", NullValueHandling = NullValueHandling.Ignore)] public int? LuxEstimated { get; set; }
        [JsonProperty("la", NullValueHandling = NullValueHandling.Ignore)] public int? LuxAutomation { get; set; }
        /// <summary>
        /// The timer keys are tes, tdis, tcon, ttc and tref; tdis differs from td, which belongs to
        /// TimerDisableLive, so the two disable timers travel separately.
        /// </summary>
        [JsonProperty("tes", NullValueHandling = NullValueHandling.Ignore)] public int? EnergySaveTimer { get; set; }
        [JsonProperty("tdis", NullValueHandling = NullValueHandling.Ignore)] public int? DisableTimer { get; set; }
        [JsonProperty("tcon", NullValueHandling = NullValueHandling.Ignore)] public int? ConstantTimer { get; set; }
        [JsonProperty("ttc", NullValueHandling = NullValueHandling.Ignore)] public int? ColourTimer { get; set; }
        [JsonProperty("tref", NullValueHandling = NullValueHandling.Ignore)] public int? RefreshTimer { get; set; }
    }
}
