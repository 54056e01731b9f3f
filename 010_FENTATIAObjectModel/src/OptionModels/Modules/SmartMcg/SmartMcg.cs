/*
 * Models the Smart Dupline master's compile results as nine numeric managed assets and turns them
 * into a SmartMcgJson for saving. The constructor registers each asset under a name constant, and
 * each typed property finds the asset again by that constant. OnGetSerializedParameter reads every
 * property's Value into the Json object, then hands the object to GetSinJson. SmartMcgJson fixes
 * the lower-case Json key of each value.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using OptionKeys = FENTATIA.Localization.Keys.Module.Options.SmartMcg;

namespace FENTATIA.ObjectModel.OptionModels.Modules.SmartMcg
{
    /// <summary>
    /// Smart Dupline master: the resources the last compile used on its bus (read back for display).
    /// </summary>
    public class SmartMcg : BaseSin.BaseSin
    {
        /// <summary>
        /// Each name constant both registers the asset in the constructor and fetches it in the
        /// matching property, so the two must stay the same string.
        /// </summary>
        public const string AssetNumSa = "NumSa";
        public const string AssetNumFastInput = "NumFastInput";
        public const string AssetNumFastOutput = "NumFastOutput";
        public const string AssetNumGroupDimmer = "NumGroupDimmer";
        public const string AssetNumGroupMotor = "NumGroupMotor";
        public const string AssetNumGroupLightT8 = "NumGroupLightT8";
        public const string AssetNumGroupAnalogOutput = "NumGroupAnalogOutput";
        public const string AssetNumEstimatedA = "NumEstimatedA";
        public const string AssetNumMinBusVoltage = "NumMinBusVoltage";

        /// <summary>
        /// The properties cast with 'as'. A property returns null rather than throwing when no
        /// asset has that name or the asset is of another type, and OnGetSerializedParameter then
        /// throws on .Value.
        /// </summary>
        public AssetInt NumSa => GetManagedAsset(AssetNumSa) as AssetInt;
        public AssetInt NumFastInput => GetManagedAsset(AssetNumFastInput) as AssetInt;
        public AssetInt NumFastOutput => GetManagedAsset(AssetNumFastOutput) as AssetInt;
        public AssetInt NumGroupDimmer => GetManagedAsset(AssetNumGroupDimmer) as AssetInt;
        public AssetInt NumGroupMotor => GetManagedAsset(AssetNumGroupMotor) as AssetInt;
        public AssetInt NumGroupLightT8 => GetManagedAsset(AssetNumGroupLightT8) as AssetInt;
        public AssetInt NumGroupAnalogOutput => GetManagedAsset(AssetNumGroupAnalogOutput) as AssetInt;
        public AssetDouble NumEstimatedA => GetManagedAsset(AssetNumEstimatedA) as AssetDouble;
        public AssetDouble NumMinBusVoltage => GetManagedAsset(AssetNumMinBusVoltage) as AssetDouble;

        public SmartMcg(int id, int ownerId) : base(id, ownerId, "SmartMcg")
        {
            // The integer counts take 0 and 65535 as bounds and 0 as the start value. Both flags
            // are true for every asset here, while the status classes pass false.
            AddManagedAsset(new AssetInt(AssetNumSa, true, true, 0, 65535, 0, key: OptionKeys.NumSa));
            AddManagedAsset(new AssetInt(AssetNumFastInput, true, true, 0, 65535, 0, key: OptionKeys.NumFastInput));
            AddManagedAsset(new AssetInt(AssetNumFastOutput, true, true, 0, 65535, 0, key: OptionKeys.NumFastOutput));
            AddManagedAsset(new AssetInt(AssetNumGroupDimmer, true, true, 0, 65535, 0, key: OptionKeys.NumGroupDimmer));
            AddManagedAsset(new AssetInt(AssetNumGroupMotor, true, true, 0, 65535, 0, key: OptionKeys.NumGroupMotor));
            AddManagedAsset(new AssetInt(AssetNumGroupLightT8, true, true, 0, 65535, 0, key: OptionKeys.NumGroupLightT8));
            AddManagedAsset(new AssetInt(AssetNumGroupAnalogOutput, true, true, 0, 65535, 0, key: OptionKeys.NumGroupAnalogOutput));
            // The two doubles take their own bounds: 0 to 1000000 for NumEstimatedA and 0 to 1000
            // for NumMinBusVoltage.
            AddManagedAsset(new AssetDouble(AssetNumEstimatedA, true, true, 0, 1000000, 0, key: OptionKeys.NumEstimatedA));
            AddManagedAsset(new AssetDouble(AssetNumMinBusVoltage, true, true, 0, 1000, 0, key: OptionKeys.NumMinBusVoltage));
        }

        /// <summary>
        /// The Json is built from the identifier's system name, its owner id and ParameterId.Value,
        /// and every asset value is copied across. This object and the Json then go to GetSinJson,
        /// so whatever it sets on the BaseSinJson part is carried in the returned object.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new SmartMcgJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                NumSa = NumSa.Value,
                NumFastInput = NumFastInput.Value,
                NumFastOutput = NumFastOutput.Value,
                NumGroupDimmer = NumGroupDimmer.Value,
                NumGroupMotor = NumGroupMotor.Value,
                NumGroupLightT8 = NumGroupLightT8.Value,
                NumGroupAnalogOutput = NumGroupAnalogOutput.Value,
                NumEstimatedA = NumEstimatedA.Value,
                NumMinBusVoltage = NumMinBusVoltage.Value,
            };
            GetSinJson(this, json);
            return json;
        }
    }

    /// <summary>
    /// The JsonProperty names are the keys written for each value, so renaming a C# property leaves
    /// the output unchanged, but editing a key string changes it.
    /// </summary>
    public class SmartMcgJson : BaseSinJson
    {
        public SmartMcgJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("numsa")]
        public int NumSa { get; set; }

        [JsonProperty("numfastinput")]
        public int NumFastInput { get; set; }

        [JsonProperty("numfastoutput")]
        public int NumFastOutput { get; set; }

        [JsonProperty("numgroupdimmer")]
        public int NumGroupDimmer { get; set; }

        [JsonProperty("numgroupmotor")]
        public int NumGroupMotor { get; set; }

        [JsonProperty("numgrouplightt8")]
        public int NumGroupLightT8 { get; set; }

        [JsonProperty("numgroupanalogoutput")]
        public int NumGroupAnalogOutput { get; set; }

        /// <summary>
        /// These two are doubles to match the AssetDouble values copied in by
        /// OnGetSerializedParameter; the other seven are int.
        /// </summary>
        [JsonProperty("numestimateda")]
        public double NumEstimatedA { get; set; }

        [JsonProperty("numminbusvoltage")]
        public double NumMinBusVoltage { get; set; }
    }
}
