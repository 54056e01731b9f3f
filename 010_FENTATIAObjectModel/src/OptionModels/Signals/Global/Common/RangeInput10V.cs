/*
 * Holds the two ends of a scaled range for a 0-10 V input as double assets and converts them to
 * and from a RangeInput10VJson. OnUpdateFromSerializedObject reads both values from serialized
 * text into the assets, and OnGetSerializedParameter writes them back out. Unlike the Widup
 * modules, it derives from SignalOptionBase and never calls GetSinJson.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Signals.Global.Common
{
    /// <summary>
    /// 0-10 V input: the scaled range.
    /// </summary>
    public class RangeInput10V : SignalOptionBase
    {
        public const string AssetRangeMin = "RangeMin";
        public const string AssetRangeMax = "RangeMax";

        public AssetDouble RangeMin => GetManagedAsset(AssetRangeMin) as AssetDouble;
        public AssetDouble RangeMax => GetManagedAsset(AssetRangeMax) as AssetDouble;

        public RangeInput10V(int id, int ownerId) : base(id, ownerId, "RangeInput10V", "")
        {
            // RangeMin and RangeMax share the numbers -100000 and 100000 but differ in the last
            // one: 0 versus 100.
            AddManagedAsset(new AssetDouble(AssetRangeMin, true, true, -100000, 100000, 0));
            AddManagedAsset(new AssetDouble(AssetRangeMax, true, true, -100000, 100000, 100));
        }

        protected override void Init()
        {
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Newtonsoft.Json leaves a missing rangemin or rangemax key at 0. Text without
            // rangemax therefore sets RangeMax to 0 rather than the 100 passed in the constructor.
            // Text that is the literal null makes json null, and the next line throws.
            var json = JsonConvert.DeserializeObject<RangeInput10VJson>(info.SerializedContent);
            RangeMin.Value = json.RangeMin;
            RangeMax.Value = json.RangeMax;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new RangeInput10VJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                RangeMin = RangeMin.Value,
                RangeMax = RangeMax.Value,
            };
            return json;
        }
    }

    public class RangeInput10VJson : JSonParameter
    {
        public RangeInput10VJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("rangemin")]
        public double RangeMin { get; set; }

        [JsonProperty("rangemax")]
        public double RangeMax { get; set; }
    }
}
