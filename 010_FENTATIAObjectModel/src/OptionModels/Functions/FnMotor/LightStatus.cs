/*
 * Mirrors the live state of a motor's light automation in five integer assets: a state, the
 * measured light, the low and high setpoints, and a running delay. The assets are built with both
 * flags false and are filled through UpdateLiveData when Json status content is read. OnGetTagInfo
 * pairs each asset with a tag name, and OnGetSerializedParameter writes the current values out
 * under the same short keys.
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
    /// Live status of the motor's light automation: its state, the light read, the two
    /// setpoints of the current interval and the delay running. Read-only, read from the
    /// controller with the register tags of the gateways.
    /// </summary>
    public class LightStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names are shared by registration and lookup. A mismatch makes the getter return
        /// null through its as-cast.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetLux = "Lux";
        public const string AssetSpLow = "SpLow";
        public const string AssetSpHigh = "SpHigh";
        public const string AssetDelay = "Delay";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Lux => GetManagedAsset(AssetLux) as AssetInt;
        public AssetInt SpLow => GetManagedAsset(AssetSpLow) as AssetInt;
        public AssetInt SpHigh => GetManagedAsset(AssetSpHigh) as AssetInt;
        public AssetInt Delay => GetManagedAsset(AssetDelay) as AssetInt;

        public LightStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Frozen, String.Empty, Keys.Function.Generic.Parameters.State));
            // The light value and both setpoints are integers from 0 to 100000 and start at 0.
            AddManagedAsset(new AssetInt(AssetLux, false, false, 0, 100000, 0, FormatEnum.Integer, "EngLux", Keys.Function.Motor.Status.Light.Var));
            AddManagedAsset(new AssetInt(AssetSpLow, false, false, 0, 100000, 0, FormatEnum.Integer, "EngLux", Keys.Function.Motor.Status.Control.SpLow));
            AddManagedAsset(new AssetInt(AssetSpHigh, false, false, 0, 100000, 0, FormatEnum.Integer, "EngLux", Keys.Function.Motor.Status.Control.SpHigh));
            // The delay can reach 60 * 60 * 24 - 1 = 86399 seconds, one second short of a day.
            AddManagedAsset(new AssetInt(AssetDelay, false, false, 0, 60 * 60 * 24 - 1, 0, FormatEnum.Frozen, "EngTimeSec", Keys.Function.Motor.Status.Control.Delay));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new LightStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Lux = Lux.Value,
                SpLow = SpLow.Value,
                SpHigh = SpHigh.Value,
                Delay = Delay.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            LightStatusJSon ext = JsonConvert.DeserializeObject<LightStatusJSon>(info.SerializedContent);

            // Missing keys read as 0 and are applied. Status content with only some keys therefore
            // resets the others to 0 instead of keeping their last values.
            State.UpdateLiveData(ext.State);
            Lux.UpdateLiveData(ext.Lux);
            SpLow.UpdateLiveData(ext.SpLow);
            SpHigh.UpdateLiveData(ext.SpHigh);
            Delay.UpdateLiveData(ext.Delay);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Tags pair with assets in this order: LightState with State, LightValue with Lux,
            // LightLow and LightHigh with the setpoints, and LightDelayLive with Delay. The tag
            // names do not depend on customDesc.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo("LightState", State),
                new TagJsonInfo("LightValue", Lux),
                new TagJsonInfo("LightLow", SpLow),
                new TagJsonInfo("LightHigh", SpHigh),
                new TagJsonInfo("LightDelayLive", Delay)
            };
        }
    }

    /// <summary>
    /// Json of the light automation status; the keys are the register tags of the gateways.
    /// </summary>
    public class LightStatusJSon : JSonParameter
    {
        public LightStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        /// <summary>
        /// Here l is the light value, while in LightItem it is the level. Each class is parsed on
        /// its own, so the letters do not clash.
        /// </summary>
        [JsonProperty("l")] public int Lux { get; set; }
        [JsonProperty("sl")] public int SpLow { get; set; }
        [JsonProperty("sh")] public int SpHigh { get; set; }
        [JsonProperty("d")] public int Delay { get; set; }
    }
}
