/*
 * Mirrors a motor function's live temperature automation readings as five assets filled from
 * controller data: a state, the measured temperature, two setpoints and a running delay.
 * OnUpdateFromSerializedObject parses a TemperatureStatusJSon and writes each value into its
 * asset, and OnGetSerializedParameter rebuilds that object from the assets. OnGetTagInfo pairs
 * each asset with a fixed tag name. The state and the delay are integers, and the temperature and
 * setpoints are doubles; the JSON class must keep the same types, or the values passed to
 * UpdateLiveData will no longer match.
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
    /// Live status of the motor's temperature automation: its state, the temperature read, the two
    /// setpoints of the current interval and the delay running. Read-only, read from the
    /// controller with the register tags of the gateways.
    /// </summary>
    public class TemperatureStatus : FunctionOptionBase
    {
        /// <summary>
        /// The constructor and the properties share these names. Changing one on only one side
        /// makes that property return null.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetTemperature = "Temperature";
        public const string AssetSpLow = "SpLow";
        public const string AssetSpHigh = "SpHigh";
        public const string AssetDelay = "Delay";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetDouble Temperature => GetManagedAsset(AssetTemperature) as AssetDouble;
        public AssetDouble SpLow => GetManagedAsset(AssetSpLow) as AssetDouble;
        public AssetDouble SpHigh => GetManagedAsset(AssetSpHigh) as AssetDouble;
        public AssetInt Delay => GetManagedAsset(AssetDelay) as AssetInt;

        public TemperatureStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The state passes 0 for all three numeric arguments and an empty unit, so only the
            // controller's value gives it meaning.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Frozen, String.Empty, Keys.Function.Generic.Parameters.State));
            // The reading and both setpoints pass identical arguments (-50, 100, 0, format Dp1,
            // unit EngTempC), so a setpoint is presented exactly like the temperature it is
            // compared with.
            AddManagedAsset(new AssetDouble(AssetTemperature, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Function.Motor.Status.Temperature.Var));
            AddManagedAsset(new AssetDouble(AssetSpLow, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Function.Motor.Status.Control.SpLow));
            AddManagedAsset(new AssetDouble(AssetSpHigh, false, false, -50, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Function.Motor.Status.Control.SpHigh));
            // The bound is 86399 seconds (24 × 3600 − 1), the same as the rain delays.
            AddManagedAsset(new AssetInt(AssetDelay, false, false, 0, 60 * 60 * 24 - 1, 0, FormatEnum.Frozen, "EngTimeSec", Keys.Function.Motor.Status.Control.Delay));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new TemperatureStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Temperature = Temperature.Value,
                SpLow = SpLow.Value,
                SpHigh = SpHigh.Value,
                Delay = Delay.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Absent keys leave 0 or 0.0. For example, content holding only "t": 21.5 sets
            // Temperature to 21.5 and sets the other four assets to 0.
            TemperatureStatusJSon ext = JsonConvert.DeserializeObject<TemperatureStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(ext.State);
            Temperature.UpdateLiveData(ext.Temperature);
            SpLow.UpdateLiveData(ext.SpLow);
            SpHigh.UpdateLiveData(ext.SpHigh);
            Delay.UpdateLiveData(ext.Delay);
        }

        /// <summary>
        /// customDesc is not used. The tags are fixed strings prefixed with Temperature, so they
        /// stay distinct from RainStatus's Rain-prefixed tags.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo("TemperatureState", State),
                new TagJsonInfo("TemperatureValue", Temperature),
                new TagJsonInfo("TemperatureLow", SpLow),
                new TagJsonInfo("TemperatureHigh", SpHigh),
                new TagJsonInfo("TemperatureDelayLive", Delay)
            };
        }
    }

    /// <summary>
    /// Json of the temperature automation status; the keys are the register tags of the gateways.
    /// </summary>
    public class TemperatureStatusJSon : JSonParameter
    {
        public TemperatureStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        /// <summary>
        /// Sent as doubles, so a fractional reading such as 21.5 round-trips without truncation,
        /// unlike the integer state and delay.
        /// </summary>
        [JsonProperty("t")] public double Temperature { get; set; }
        [JsonProperty("sl")] public double SpLow { get; set; }
        [JsonProperty("sh")] public double SpHigh { get; set; }
        [JsonProperty("d")] public int Delay { get; set; }
    }
}
