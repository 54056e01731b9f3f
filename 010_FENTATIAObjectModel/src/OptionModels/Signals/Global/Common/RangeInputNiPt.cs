/*
 * Keeps the probe type of a temperature probe input as one managed integer asset and converts it
 * to and from a RangeInputNiPtJson payload under the key "probe". The constructor registers the
 * asset, the Probe property looks it up by AssetProbe, and the two overrides copy the single
 * value.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// Temperature probe input: probe type.
    /// </summary>
    public class RangeInputNiPt : SignalOptionBase
    {
        public const string AssetProbe = "Probe";

        /// <summary>
        /// The as cast yields null if the asset under this name is not an AssetInt, and every
        /// .Value use below would then throw NullReferenceException.
        /// </summary>
        public AssetInt Probe => GetManagedAsset(AssetProbe) as AssetInt;

        public RangeInputNiPt(int id, int ownerId) : base(id, ownerId, "RangeInputNiPt", "")
        {
            AddManagedAsset(new AssetInt(AssetProbe, true, true, 0, 7, 0));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            var json = JsonConvert.DeserializeObject<RangeInputNiPtJson>(info.SerializedContent);
            Probe.Value = json.Probe;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new RangeInputNiPtJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Probe = Probe.Value,
            };
            return json;
        }
    }

    public class RangeInputNiPtJson : JSonParameter
    {
        public RangeInputNiPtJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("probe")]
        public int Probe { get; set; }
    }
}
