/*
 * Holds a people counter's pairing flags, first-input flags and delay as managed assets and writes
 * them into its JSON parameter. The constructor registers all five under the constant names, and
 * the properties fetch them back by those names. OnGetSerializedParameter copies the values into a
 * PeopleCounterJson, hands it to GetSinJson and returns it.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;

namespace FENTATIA.ObjectModel.OptionModels.Modules.PeopleCounter
{
    /// <summary>
    /// People counter: which input of each pair comes first, the pairing and the delay (s).
    /// </summary>
    public class PeopleCounter : BaseSin.BaseSin
    {
        public const string AssetPairA = "PairA";
        public const string AssetPairB = "PairB";
        public const string AssetFirstA = "FirstA";
        public const string AssetFirstB = "FirstB";
        public const string AssetDelay = "Delay";

        public AssetBool PairA => GetManagedAsset(AssetPairA) as AssetBool;
        public AssetBool PairB => GetManagedAsset(AssetPairB) as AssetBool;
        public AssetBool FirstA => GetManagedAsset(AssetFirstA) as AssetBool;
        public AssetBool FirstB => GetManagedAsset(AssetFirstB) as AssetBool;
        public AssetDouble Delay => GetManagedAsset(AssetDelay) as AssetDouble;

        public PeopleCounter(int id, int ownerId) : base(id, ownerId, "PeopleCounter")
        {
            // All four flags, for both pairs A and B, start false.
            AddManagedAsset(new AssetBool(AssetPairA, true, true, false));
            AddManagedAsset(new AssetBool(AssetPairB, true, true, false));
            AddManagedAsset(new AssetBool(AssetFirstA, true, true, false));
            AddManagedAsset(new AssetBool(AssetFirstB, true, true, false));
            // Delay is a double spanning 0 to 60 seconds and starting at 0, so fractional delays
            // such as 0.5 are kept.
            AddManagedAsset(new AssetDouble(AssetDelay, true, true, 0, 60, 0));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var json = new PeopleCounterJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                PairA = PairA.Value,
                PairB = PairB.Value,
                FirstA = FirstA.Value,
                FirstB = FirstB.Value,
                Delay = Delay.Value,
            };
            // Filled after the counter's own fields, on the same object that is returned.
            GetSinJson(this, json);
            return json;
        }
    }

    public class PeopleCounterJson : BaseSinJson
    {
        public PeopleCounterJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("paira")]
        public bool PairA { get; set; }

        [JsonProperty("pairb")]
        public bool PairB { get; set; }

        [JsonProperty("firsta")]
        public bool FirstA { get; set; }

        [JsonProperty("firstb")]
        public bool FirstB { get; set; }

        /// <summary>
        /// Written as a JSON number that keeps its fraction, unlike the int fields of the relay
        /// modules.
        /// </summary>
        [JsonProperty("delay")]
        public double Delay { get; set; }
    }
}
