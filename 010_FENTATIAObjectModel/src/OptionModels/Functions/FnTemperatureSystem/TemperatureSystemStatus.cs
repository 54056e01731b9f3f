/*
 * Keeps the temperature system's live status in five assets and converts them to and from
 * TemperatureSystemStatusJSon. The constructor registers the assets by name, and the properties
 * look them up again. Serialization, live update and the tag list all go through those properties.
 * FlagsEnum describes the bits of the Flags value, which TemperatureSystemEnum reads to name the
 * season source.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    /// <summary>
    /// Live status of the temperature system: state (season), flags, outdoor temperature with its
    /// invalid mark and the disable time left. Read-only, read from the controller with the register
    /// tags of the gateways.
    /// </summary>
    public class TemperatureSystemStatus : FunctionOptionBase
    {
        /// <summary>
        /// Bits of the status flags: the season in force with where it comes from, and the
        /// disabled automation
        /// </summary>
        [System.Flags]
        public enum FlagsEnum
        {
            None = 0,
            /// <summary>
            /// Bits 0–2 hold the season, and each following group of three adds a source in the
            /// same winter, summer, mid order. Calendar is the season bit shifted left by 3,
            /// algorithm by 6 and forced by 9, so SeasonMid 0x0004 becomes SeasonMidForced 0x0800.
            /// </summary>
            SeasonWinter = 0x0001,
            SeasonSummer = 0x0002,
            SeasonMid = 0x0004,
            SeasonWinterCalendar = 0x0008,
            SeasonSummerCalendar = 0x0010,
            SeasonMidCalendar = 0x0020,
            SeasonWinterAlgorithm = 0x0040,
            SeasonSummerAlgorithm = 0x0080,
            SeasonMidAlgorithm = 0x0100,
            SeasonWinterForced = 0x0200,
            SeasonSummerForced = 0x0400,
            SeasonMidForced = 0x0800,
            /// <summary>
            /// Bits 12 and 13 hold the disabled automation and its timer, and they belong to no
            /// season group.
            /// </summary>
            DisableAutomation = 0x1000,
            DisableAutomationTimer = 0x2000,
        }

        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetTout = "Tout";
        public const string AssetToutInv = "ToutInv";
        public const string AssetTimerDisableLive = "TimerDisableLive";

        /// <summary>
        /// Three asset types are mixed here: int, double and bool. If the type registered in the
        /// constructor differs from a getter's type, the as cast yields null.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble Tout => GetManagedAsset(AssetTout) as AssetDouble;
        public AssetBool ToutInv => GetManagedAsset(AssetToutInv) as AssetBool;
        public AssetInt TimerDisableLive => GetManagedAsset(AssetTimerDisableLive) as AssetInt;

        public TemperatureSystemStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hexadecimal, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Tout runs from -50 to 100 and starts at 0. ToutInv is a separate bool, so the number
            // and its invalid mark travel as two JSON keys, "t" and "ti".
            AddManagedAsset(new AssetDouble(AssetTout, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.Tout));
            AddManagedAsset(new AssetBool(AssetToutInv, false, false, false, Keys.Status.Tout));
            // The live disable timer shares the 0 to 86399 range of the TimerDisable option set up
            // by the helper.
            AddManagedAsset(new AssetInt(AssetTimerDisableLive, false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.Status.TimerDisableLive));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new TemperatureSystemStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Tout = Tout.Value,
                ToutInv = ToutInv.Value,
                TimerDisableLive = TimerDisableLive.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys missing from the content leave the ints at 0, Tout at 0.0 and ToutInv at false,
            // and those defaults are still passed to UpdateLiveData.
            TemperatureSystemStatusJSon js = JsonConvert.DeserializeObject<TemperatureSystemStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(js.State);
            Flags.UpdateLiveData(js.Flags);
            Tout.UpdateLiveData(js.Tout);
            ToutInv.UpdateLiveData(js.ToutInv);
            TimerDisableLive.UpdateLiveData(js.TimerDisableLive);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tag names are customDesc plus the asset name; for example, "Ts" gives "TsToutInv".
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetState, State),
                new TagJsonInfo(customDesc + AssetFlags, Flags),
                new TagJsonInfo(customDesc + AssetTout, Tout),
                new TagJsonInfo(customDesc + AssetToutInv, ToutInv),
                new TagJsonInfo(customDesc + AssetTimerDisableLive, TimerDisableLive)
            };
        }
    }

    /// <summary>
    /// Json of the system status; the keys are the register tags of the gateways.
    /// </summary>
    public class TemperatureSystemStatusJSon : JSonParameter
    {
        /// <summary>
        /// The identity goes to JSonParameter, and the five data properties are set afterwards.
        /// </summary>
        public TemperatureSystemStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("f")] public int Flags { get; set; }
        [JsonProperty("t")] public double Tout { get; set; }
        [JsonProperty("ti")] public bool ToutInv { get; set; }
        [JsonProperty("td")] public int TimerDisableLive { get; set; }
    }
}
