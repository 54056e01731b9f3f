/*
 * Mirrors the live state of a motor's analog automation in five integer assets: a state, the
 * analog level, the low and high setpoints, and a running delay. The assets are built with both
 * flags false, unlike the true, true of the control options, and are filled through UpdateLiveData
 * when Json status content is read. OnGetTagInfo pairs each asset with a tag name, and
 * OnGetSerializedParameter writes the current values out under the same short keys.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor
{
    /// <summary>
    /// Live status of the motor's analog automation: its state, the analog read, the two
    /// setpoints of the current interval and the delay running. Read-only, read from the
    /// controller with the register tags of the gateways.
    /// </summary>
    public class AnalogStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names are shared by registration and lookup. A mismatch makes the getter return
        /// null through its as-cast.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetLevel = "Level";
        public const string AssetSpLow = "SpLow";
        public const string AssetSpHigh = "SpHigh";
        public const string AssetDelay = "Delay";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Level => GetManagedAsset(AssetLevel) as AssetInt;
        public AssetInt SpLow => GetManagedAsset(AssetSpLow) as AssetInt;
        public AssetInt SpHigh => GetManagedAsset(AssetSpHigh) as AssetInt;
        public AssetInt Delay => GetManagedAsset(AssetDelay) as AssetInt;

        public AnalogStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Frozen, String.Empty, Keys.Function.Generic.Parameters.State));
            // The level and both setpoints are percentages from 0 to 100 and start at 0.
            AddManagedAsset(new AssetInt(AssetLevel, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Analog.Var));
            AddManagedAsset(new AssetInt(AssetSpLow, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Control.SpLow));
            AddManagedAsset(new AssetInt(AssetSpHigh, false, false, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Status.Control.SpHigh));
            // The delay can reach 60 * 60 * 24 - 1 = 86399 seconds, one second short of a day, so
            // 86400 is already outside its range.
            AddManagedAsset(new AssetInt(AssetDelay, false, false, 0, 60 * 60 * 24 - 1, 0, FormatEnum.Frozen, "EngTimeSec", Keys.Function.Motor.Status.Control.Delay));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new AnalogStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Level = Level.Value,
                SpLow = SpLow.Value,
                SpHigh = SpHigh.Value,
                Delay = Delay.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            AnalogStatusJSon ext = JsonConvert.DeserializeObject<AnalogStatusJSon>(info.SerializedContent);

            // Missing keys read as 0 and are applied. Status content with only some keys therefore
            // resets the others to 0 instead of keeping their last values.
            State.UpdateLiveData(ext.State);
            Level.UpdateLiveData(ext.Level);
            SpLow.UpdateLiveData(ext.SpLow);
            SpHigh.UpdateLiveData(ext.SpHigh);
            Delay.UpdateLiveData(ext.Delay);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tags pair with assets in this order: AnalogState with State, AnalogValue with Level,
            // AnalogLow and AnalogHigh with the setpoints, and AnalogDelayLive with Delay. The tag
            // names do not depend on customDesc.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo("AnalogState", State),
                new TagJsonInfo("AnalogValue", Level),
                new TagJsonInfo("AnalogLow", SpLow),
                new TagJsonInfo("AnalogHigh", SpHigh),
                new TagJsonInfo("AnalogDelayLive", Delay)
            };
        }
    }

    /// <summary>
    /// Json of the analog automation status; the keys are the register tags of the gateways.
    /// </summary>
    public class AnalogStatusJSon : JSonParameter
    {
        public AnalogStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        /// <summary>
        /// Here a is the level, while in AnalogItem it is the command. Each class is parsed on its
        /// own, so the same letter can name different fields.
        /// </summary>
        [JsonProperty("a")] public int Level { get; set; }
        [JsonProperty("sl")] public int SpLow { get; set; }
        [JsonProperty("sh")] public int SpHigh { get; set; }
        [JsonProperty("d")] public int Delay { get; set; }
    }
}
