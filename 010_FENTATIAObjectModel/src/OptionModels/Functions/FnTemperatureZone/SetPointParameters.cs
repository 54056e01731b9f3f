/*
 * Holds one setpoint of a temperature zone as managed assets and carries its four numeric values
 * between those assets, SetPointParametersJSon and a list of register tags. The constructor
 * registers the assets by name, and serialization copies SpCur, SpMin, SpMax and SpDead into the
 * JSON object. Deserialization pushes those values back, and the tag list pairs each one with its
 * bare name.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone
{
    /// <summary>
    /// One setpoint of a temperature zone: the current value, its range, the dead band and the
    /// title the user gives it. Stored with the project, written to and read from the controller
    /// with short keys.
    /// </summary>
    public class SetPointParameters : FunctionOptionBase
    {
        public const string AssetSpCur = "SpCur";
        public const string AssetSpMin = "SpMin";
        public const string AssetSpMax = "SpMax";
        public const string AssetSpDead = "SpDead";
        public const string AssetSpTitle = "SpTitle";

        /// <summary>
        /// SpTitle is an AssetString and the rest are AssetDouble; a property cast to a type other
        /// than the one registered returns null.
        /// </summary>
        public AssetDouble SpCur => GetManagedAsset(AssetSpCur) as AssetDouble;
        public AssetDouble SpMin => GetManagedAsset(AssetSpMin) as AssetDouble;
        public AssetDouble SpMax => GetManagedAsset(AssetSpMax) as AssetDouble;
        public AssetDouble SpDead => GetManagedAsset(AssetSpDead) as AssetDouble;
        public AssetString SpTitle => GetManagedAsset(AssetSpTitle) as AssetString;

        public SetPointParameters(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Unlike the other option classes in this namespace, these assets are created with
            // only a name and true, true, with no numbers, format or localization key.
            AddManagedAsset(new AssetDouble(AssetSpCur, true, true));
            AddManagedAsset(new AssetDouble(AssetSpMin, true, true));
            AddManagedAsset(new AssetDouble(AssetSpMax, true, true));
            AddManagedAsset(new AssetDouble(AssetSpDead, true, true));
            AddManagedAsset(new AssetString(AssetSpTitle, true, true));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new SetPointParametersJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                SpCur = SpCur.Value,
                SpMin = SpMin.Value,
                SpMax = SpMax.Value,
                SpDead = SpDead.Value
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key missing from the content leaves its property at 0.0, which then reaches the
            // asset; for example, JSON with only "c": 21.5 sets SpCur to 21.5 and SpMin, SpMax and
            // SpDead to 0.
            SetPointParametersJSon sp = JsonConvert.DeserializeObject<SetPointParametersJSon>(info.SerializedContent);

            SpCur.UpdateLiveData(sp.SpCur);
            SpMin.UpdateLiveData(sp.SpMin);
            SpMax.UpdateLiveData(sp.SpMax);
            SpDead.UpdateLiveData(sp.SpDead);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // The tags are the bare constants and do not depend on customDesc, so the first is
            // "SpCur" for any prefix.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetSpCur, SpCur),
                new TagJsonInfo(AssetSpMin, SpMin),
                new TagJsonInfo(AssetSpMax, SpMax),
                new TagJsonInfo(AssetSpDead, SpDead)
            };
        }
    }

    /// <summary>
    /// Json of a setpoint; the keys are the register tags of the gateways.
    /// </summary>
    public class SetPointParametersJSon : JSonParameter
    {
        public SetPointParametersJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("c")] public double SpCur { get; set; }
        [JsonProperty("min")] public double SpMin { get; set; }
        [JsonProperty("max")] public double SpMax { get; set; }
        [JsonProperty("d")] public double SpDead { get; set; }
    }
}
