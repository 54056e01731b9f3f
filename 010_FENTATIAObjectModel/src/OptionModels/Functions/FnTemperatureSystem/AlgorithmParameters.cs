/*
 * Keeps the six season-algorithm settings as integer assets and converts them to and from the
 * short-key JSON object AlgorithmParametersJSon. The constructor registers the assets by name, and
 * the properties read them back by the same names. Serialization copies the current values out. An
 * update from the controller writes each JSON value back into its asset with UpdateLiveData. Tag
 * names are built by putting the caller's customDesc in front of each asset name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    /// <summary>
    /// Season algorithm of the temperature system: the outdoor temperatures below which it is
    /// winter and above which it is summer, the time the demand must last and the short and long
    /// sampling periods, and the command it gives. Stored with the project, written to and read from
    /// the controller with the register tags of the gateways.
    /// </summary>
    public class AlgorithmParameters : FunctionOptionBase
    {
        public const string AssetSpWinter = "SpWinter";
        public const string AssetSpSummer = "SpSummer";
        public const string AssetDmdTime = "DmdTime";
        public const string AssetSampleShort = "SampleShort";
        public const string AssetSampleLong = "SampleLong";
        public const string AssetCommand = "Command";

        public AssetInt SpWinter => GetManagedAsset(AssetSpWinter) as AssetInt;
        public AssetInt SpSummer => GetManagedAsset(AssetSpSummer) as AssetInt;
        public AssetInt DmdTime => GetManagedAsset(AssetDmdTime) as AssetInt;
        public AssetInt SampleShort => GetManagedAsset(AssetSampleShort) as AssetInt;
        public AssetInt SampleLong => GetManagedAsset(AssetSampleLong) as AssetInt;
        public AssetInt Command => GetManagedAsset(AssetCommand) as AssetInt;

        public AlgorithmParameters(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Unlike in the status classes, every asset here passes true for both flags. Both set
            // points run from -20 to 50 and start at 12 for winter and 20 for summer, so by
            // default summer lies 8 above winter.
            AddManagedAsset(new AssetInt(AssetSpWinter, true, true, -20, 50, 12, FormatEnum.Integer, "EngTempC", Keys.Parameters.Algorithm.SpWinter));
            AddManagedAsset(new AssetInt(AssetSpSummer, true, true, -20, 50, 20, FormatEnum.Integer, "EngTempC", Keys.Parameters.Algorithm.SpSummer));
            // Demand time runs from 1 to 720 and starts at 48. Both sampling periods run from 1 to
            // 60 and start at 60, the top of their range.
            AddManagedAsset(new AssetInt(AssetDmdTime, true, true, 1, 720, 48, FormatEnum.Integer, "EngTimeHour", Keys.Parameters.Algorithm.DmdTime));
            AddManagedAsset(new AssetInt(AssetSampleShort, true, true, 1, 60, 60, FormatEnum.Integer, "EngTimeMin", Keys.Parameters.Algorithm.SampleShort));
            AddManagedAsset(new AssetInt(AssetSampleLong, true, true, 1, 60, 60, FormatEnum.Integer, "EngTimeMin", Keys.Parameters.Algorithm.SampleLong));
            // Command runs from 0 to 2, starts at 0 and uses the Enum format.
            AddManagedAsset(new AssetInt(AssetCommand, true, true, 0, 2, 0, FormatEnum.Enum, "", Keys.Parameters.Algorithm.Command));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // Builds a fresh JSON object on each call from the current values. The keys "sw",
            // "ss", "dt", "sh", "lo" and "c" come from the JsonProperty attributes.
            return new AlgorithmParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SpWinter = SpWinter.Value,
                SpSummer = SpSummer.Value,
                DmdTime = DmdTime.Value,
                SampleShort = SampleShort.Value,
                SampleLong = SampleLong.Value,
                Command = Command.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0, and the next lines still
            // pass that 0 to the asset.
            AlgorithmParametersJSon js = JsonConvert.DeserializeObject<AlgorithmParametersJSon>(info.SerializedContent);

            SpWinter.UpdateLiveData(js.SpWinter);
            SpSummer.UpdateLiveData(js.SpSummer);
            DmdTime.UpdateLiveData(js.DmdTime);
            SampleShort.UpdateLiveData(js.SampleShort);
            SampleLong.UpdateLiveData(js.SampleLong);
            Command.UpdateLiveData(js.Command);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Each tag name is customDesc plus the asset name; for example, "Zone" gives
            // "ZoneSpWinter", and an empty customDesc gives the bare names.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetSpWinter, SpWinter),
                new TagJsonInfo(customDesc + AssetSpSummer, SpSummer),
                new TagJsonInfo(customDesc + AssetDmdTime, DmdTime),
                new TagJsonInfo(customDesc + AssetSampleShort, SampleShort),
                new TagJsonInfo(customDesc + AssetSampleLong, SampleLong),
                new TagJsonInfo(customDesc + AssetCommand, Command)
            };
        }
    }

    /// <summary>
    /// Json of the algorithm parameters; the keys are the register tags of the gateways.
    /// </summary>
    public class AlgorithmParametersJSon : JSonParameter
    {
        /// <summary>
        /// The identity arguments go to JSonParameter, and the six settings are filled in
        /// afterwards.
        /// </summary>
        public AlgorithmParametersJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// These short keys are the JSON read from and written to the controller, so renaming one
        /// means both sides must change together.
        /// </summary>
        [JsonProperty("sw")] public int SpWinter { get; set; }
        [JsonProperty("ss")] public int SpSummer { get; set; }
        [JsonProperty("dt")] public int DmdTime { get; set; }
        [JsonProperty("sh")] public int SampleShort { get; set; }
        [JsonProperty("lo")] public int SampleLong { get; set; }
        [JsonProperty("c")] public int Command { get; set; }
    }
}
