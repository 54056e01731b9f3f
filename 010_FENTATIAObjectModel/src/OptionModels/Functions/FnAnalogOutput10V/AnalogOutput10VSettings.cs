/*
 * Holds the editable settings of a 0-10 V analog output as nine assets: integers for flags and
 * modes, a string for the unit label and doubles for the input range and two default values. The
 * constructor registers the assets by their Asset* names, and the typed properties fetch them by
 * those names. OnGetSerializedParameter copies their values into an AnalogOutput10VSettingsJson,
 * and OnUpdateFromSerializedObject parses one and assigns each value back. Unlike the status
 * options, incoming values are written through Value rather than UpdateLiveData.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V
{
    /// <summary>
    /// The settings of the 0-10 V analog output: flags, disable and input modes, unit, resolution, input range and the values after power up; saved with the project and sent to the controller.
    /// </summary>
    public class AnalogOutput10VSettings : FunctionOptionBase
    {
        public const string AssetFlags = "Flags";
        public const string AssetDisableMode = "DisableMode";
        public const string AssetInputMode = "InputMode";
        public const string AssetLabelUnit = "LabelUnit";
        public const string AssetResolution = "Resolution";
        public const string AssetInputMin = "InputMin";
        public const string AssetInputMax = "InputMax";
        public const string AssetDefaultForce = "DefaultForce";
        public const string AssetDefaultInput = "DefaultInput";

        /// <summary>
        /// Each property looks its asset up by name on every read. The as cast gives null if the
        /// asset is of another type, so LabelUnit must stay an AssetString and the range and
        /// default assets AssetDouble.
        /// </summary>
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt DisableMode => GetManagedAsset(AssetDisableMode) as AssetInt;
        public AssetInt InputMode => GetManagedAsset(AssetInputMode) as AssetInt;
        public AssetString LabelUnit => GetManagedAsset(AssetLabelUnit) as AssetString;
        public AssetInt Resolution => GetManagedAsset(AssetResolution) as AssetInt;
        public AssetDouble InputMin => GetManagedAsset(AssetInputMin) as AssetDouble;
        public AssetDouble InputMax => GetManagedAsset(AssetInputMax) as AssetDouble;
        public AssetDouble DefaultForce => GetManagedAsset(AssetDefaultForce) as AssetDouble;
        public AssetDouble DefaultInput => GetManagedAsset(AssetDefaultInput) as AssetDouble;

        public AnalogOutput10VSettings(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Every settings asset passes true for both flags, where the status options pass false
            // for both. Flags allows 0 to 7, which is every value that fits in three bits.
            AddManagedAsset(new AssetInt(AssetFlags, true, true, 0, 7, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // The mode assets use small integer ranges: DisableMode 0 to 2, InputMode 0 to 1, and,
            // below, Resolution 0 to 3.
            AddManagedAsset(new AssetInt(AssetDisableMode, true, true, 0, 2, 0, FormatEnum.Int, "", Localization.Keys.Function.AnalogOutput10V.Parameters.DisableMode));
            AddManagedAsset(new AssetInt(AssetInputMode, true, true, 0, 1, 0, FormatEnum.Int, "", Localization.Keys.Function.AnalogOutput10V.Parameters.InputMode));
            AddManagedAsset(new AssetString(AssetLabelUnit, true, true, string.Empty, Localization.Keys.Function.AnalogOutput10V.Parameters.LabelUnit));
            AddManagedAsset(new AssetInt(AssetResolution, true, true, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.AnalogOutput10V.Parameters.Resolution));
            // The four doubles share bounds of -1e15 to 1e15 and Dp3 formatting, the same bounds
            // as the value assets of AnalogOutput10VStatus.
            AddManagedAsset(new AssetDouble(AssetInputMin, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Parameters.InputMin));
            AddManagedAsset(new AssetDouble(AssetInputMax, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Parameters.InputMax));
            AddManagedAsset(new AssetDouble(AssetDefaultForce, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Parameters.DefaultForce));
            AddManagedAsset(new AssetDouble(AssetDefaultInput, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.AnalogOutput10V.Parameters.DefaultInput));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // The JSON object carries the system name, owner id and ParameterId.Value alongside
            // the nine values, with LabelUnit as a plain string.
            return new AnalogOutput10VSettingsJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Flags = Flags.Value,
                DisableMode = DisableMode.Value,
                InputMode = InputMode.Value,
                LabelUnit = LabelUnit.Value,
                Resolution = Resolution.Value,
                InputMin = InputMin.Value,
                InputMax = InputMax.Value,
                DefaultForce = DefaultForce.Value,
                DefaultInput = DefaultInput.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its field at the default, 0 for numbers and
            // null for LabelUnit, and that default is then assigned to the asset.
            AnalogOutput10VSettingsJson st = JsonConvert.DeserializeObject<AnalogOutput10VSettingsJson>(info.SerializedContent);

            // Values are assigned in the same order that OnGetSerializedParameter reads them.
            Flags.Value = st.Flags;
            DisableMode.Value = st.DisableMode;
            InputMode.Value = st.InputMode;
            LabelUnit.Value = st.LabelUnit;
            Resolution.Value = st.Resolution;
            InputMin.Value = st.InputMin;
            InputMax.Value = st.InputMax;
            DefaultForce.Value = st.DefaultForce;
            DefaultInput.Value = st.DefaultInput;
        }
    }

    /// <summary>
    /// Json of AnalogOutput10VSettings: short keys, chosen (no file names them).
    /// </summary>
    public class AnalogOutput10VSettingsJson : JSonParameter
    {
        public AnalogOutput10VSettingsJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Short keys are per class, so f here and f in AnalogOutput10VStatusJson are separate
        /// fields of separate objects.
        /// </summary>
        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("d")]
        public int DisableMode { get; set; }

        [JsonProperty("im")]
        public int InputMode { get; set; }

        [JsonProperty("lu")]
        public string LabelUnit { get; set; }

        [JsonProperty("res")]
        public int Resolution { get; set; }

        [JsonProperty("min")]
        public double InputMin { get; set; }

        [JsonProperty("max")]
        public double InputMax { get; set; }

        [JsonProperty("df")]
        public double DefaultForce { get; set; }

        [JsonProperty("di")]
        public double DefaultInput { get; set; }
    }
}
