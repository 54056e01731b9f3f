using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.TemperatureSystem;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    /// <summary>
    /// Live status of the season algorithm: its state and the short and long term outdoor
    /// temperature demands. Read-only, read from the controller with the register tags.
    /// </summary>
    public class AlgorithmStatus : FunctionOptionBase
    {
        public const string AssetState = "State";
        public const string AssetDmdShort = "DmdShort";
        public const string AssetDmDLong = "DmDLong";

        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetDouble DmdShort => GetManagedAsset(AssetDmdShort) as AssetDouble;
        public AssetDouble DmDLong => GetManagedAsset(AssetDmDLong) as AssetDouble;

        /// <summary>
        /// The demand samples the controller reported last (live only); null before any.
        /// </summary>
        public IList<double> DmdList { get; private set; }

        public AlgorithmStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.NoFormat, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetDouble(AssetDmdShort, false, false, -100, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.DmdShort));
            AddManagedAsset(new AssetDouble(AssetDmDLong, false, false, -100, 100, 0, FormatEnum.Dp1, "EngTempC", Keys.Status.DmDLong));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new AlgorithmStatusJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                DmdShort = DmdShort.Value,
                DmDLong = DmDLong.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            AlgorithmStatusJSon js = JsonConvert.DeserializeObject<AlgorithmStatusJSon>(info.SerializedContent);

            State.UpdateLiveData(js.State);
            DmdShort.UpdateLiveData(js.DmdShort);
            DmDLong.UpdateLiveData(js.DmDLong);
            DmdList = js.DmdList;
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(customDesc + AssetState, State),
                new TagJsonInfo(customDesc + AssetDmdShort, DmdShort),
                new TagJsonInfo(customDesc + AssetDmDLong, DmDLong)
            };
        }
    }

    /// <summary>
    /// Json of the algorithm status; the keys are the register tags of the gateways.
    /// </summary>
    public class AlgorithmStatusJSon : JSonParameter
    {
        public AlgorithmStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("s")] public int State { get; set; }
        [JsonProperty("ds")] public double DmdShort { get; set; }
        [JsonProperty("dl")] public double DmDLong { get; set; }
        // Chosen: no map names the demand samples.
        [JsonProperty("dm")] public List<double> DmdList { get; set; }
    }
}
