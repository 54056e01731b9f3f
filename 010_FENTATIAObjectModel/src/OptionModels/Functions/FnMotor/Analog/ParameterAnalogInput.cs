/*
 * Keeps the scaling of an analog input as seven managed assets: a label, a resolution, the input
 * bounds, the output bounds as percentages, and a percentage for an invalid input. The constructor
 * registers each asset with its range and default, and the properties fetch the assets back by
 * name. OnGetSerializedParameter copies every value into a ParameterAnalogInputJSon, and
 * OnUpdateFromSerializedObject pushes the values of one back through UpdateLiveData. Values pass
 * through unchanged in both directions, with no conversion between the input and output ranges.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMotor.Analog
{
    /// <summary>
    /// Scaling of the analog input that positions the motor: the input range with its label and
    /// resolution, the position range it maps to and the value taken when the input is invalid.
    /// </summary>
    public class ParameterAnalogInput : FunctionOptionBase
    {
        /// <summary>
        /// These names serve both registration and lookup. The getters use as-casts, so a name that
        /// maps to an asset of another type returns null.
        /// </summary>
        public const string AssetInLabel = "InLabel";
        public const string AssetInResolution = "InResolution";
        public const string AssetInMin = "InMin";
        public const string AssetInMax = "InMax";
        public const string AssetOutMin = "OutMin";
        public const string AssetOutMax = "OutMax";
        public const string AssetInvalid = "Invalid";

        public AssetString InLabel => GetManagedAsset(AssetInLabel) as AssetString;
        public AssetInt InResolution => GetManagedAsset(AssetInResolution) as AssetInt;
        public AssetDouble InMin => GetManagedAsset(AssetInMin) as AssetDouble;
        public AssetDouble InMax => GetManagedAsset(AssetInMax) as AssetDouble;
        public AssetInt OutMin => GetManagedAsset(AssetOutMin) as AssetInt;
        public AssetInt OutMax => GetManagedAsset(AssetOutMax) as AssetInt;
        public AssetInt Invalid => GetManagedAsset(AssetInvalid) as AssetInt;

        public ParameterAnalogInput(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // The label starts as an empty string.
            AddManagedAsset(new AssetString(AssetInLabel, true, true, string.Empty, Keys.Function.Motor.Parameters.AnalogInput.InLabel));
            // Resolution is an integer from 0 to 3 and starts at 1.
            AddManagedAsset(new AssetInt(AssetInResolution, true, true, 0, 3, 1, FormatEnum.Integer, "", Keys.Function.Motor.Parameters.AnalogInput.InResolution));
            // InMin and InMax share the range -100000 to 100000 and default to 0 and 100. Each
            // bound is checked only against its own range, so the code does not tie the two bounds
            // to each other.
            AddManagedAsset(new AssetDouble(AssetInMin, true, true, -100000, 100000, 0, FormatEnum.Dp1, "", Keys.Function.Motor.Parameters.AnalogInput.InMin));
            AddManagedAsset(new AssetDouble(AssetInMax, true, true, -100000, 100000, 100, FormatEnum.Dp1, "", Keys.Function.Motor.Parameters.AnalogInput.InMax));
            // OutMin and OutMax are percentages from 0 to 100 and default to the full 0 to 100
            // span. Invalid is a percentage in the same range and defaults to 0.
            AddManagedAsset(new AssetInt(AssetOutMin, true, true, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Parameters.AnalogInput.OutMin));
            AddManagedAsset(new AssetInt(AssetOutMax, true, true, 0, 100, 100, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Parameters.AnalogInput.OutMax));
            AddManagedAsset(new AssetInt(AssetInvalid, true, true, 0, 100, 0, FormatEnum.Percentage, "EngPer", Keys.Function.Motor.Parameters.AnalogInput.Invalid));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // InMin and InMax go out as doubles and the rest as ints, each taken directly from its
            // asset's Value.
            return new ParameterAnalogInputJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                InLabel = InLabel.Value,
                InResolution = InResolution.Value,
                InMin = InMin.Value,
                InMax = InMax.Value,
                OutMin = OutMin.Value,
                OutMax = OutMax.Value,
                Invalid = Invalid.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Absent keys keep their Json.NET defaults, so a missing imin or imax reads as 0.0 and
            // a missing lbl as null. Each of these values is then pushed into its asset like any
            // other.
            ParameterAnalogInputJSon ai = JsonConvert.DeserializeObject<ParameterAnalogInputJSon>(info.SerializedContent);

            InLabel.UpdateLiveData(ai.InLabel);
            InResolution.UpdateLiveData(ai.InResolution);
            InMin.UpdateLiveData(ai.InMin);
            InMax.UpdateLiveData(ai.InMax);
            OutMin.UpdateLiveData(ai.OutMin);
            OutMax.UpdateLiveData(ai.OutMax);
            Invalid.UpdateLiveData(ai.Invalid);
        }
    }

    /// <summary>
    /// Json of the analog input scaling.
    /// </summary>
    public class ParameterAnalogInputJSon : JSonParameter
    {
        public ParameterAnalogInputJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The short keys are matched by name when content is read back, so renaming one stops
        /// older content from filling that field.
        /// </summary>
        [JsonProperty("lbl")] public string InLabel { get; set; }
        [JsonProperty("res")] public int InResolution { get; set; }
        [JsonProperty("imin")] public double InMin { get; set; }
        [JsonProperty("imax")] public double InMax { get; set; }
        [JsonProperty("omin")] public int OutMin { get; set; }
        [JsonProperty("omax")] public int OutMax { get; set; }
        [JsonProperty("inv")] public int Invalid { get; set; }
    }
}
