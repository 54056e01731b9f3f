/*
 * Holds the counter's live status as ten named assets and converts it to and from the controller's
 * JSON. The constructor registers each asset under an Asset* name, and the typed properties fetch
 * the asset back by that name on every access. OnGetSerializedParameter copies the current values
 * into a CounterStatusJson. OnUpdateFromSerializedObject parses incoming JSON and pushes each
 * field into its asset as live data. OnGetTagInfo lists the same ten assets paired with their
 * names.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnCounter
{
    /// <summary>
    /// Live, read-only status of the counter: state, flags, the counted, adjusted and input values with their invalid marks, and the times of the last freeze and unfreeze.
    /// </summary>
    public class CounterStatus : FunctionOptionBase
    {
        /// <summary>
        /// Registration, property lookup and tag entries all use these names, so a name must stay
        /// identical in all three places or the property and tag will no longer reach the asset
        /// registered here.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetValue = "Value";
        public const string AssetValueAdj = "ValueAdj";
        public const string AssetValueInput = "ValueInput";
        public const string AssetAdjRollover = "AdjRollover";
        public const string AssetValueInv = "ValueInv";
        public const string AssetValueInputInv = "ValueInputInv";
        public const string AssetUtcFreeze = "UtcFreeze";
        public const string AssetUtcUnfreeze = "UtcUnfreeze";

        /// <summary>
        /// Each property repeats the lookup and casts with as, so an asset of another type stored
        /// under the name yields null rather than an exception.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble Value => GetManagedAsset(AssetValue) as AssetDouble;
        public AssetDouble ValueAdj => GetManagedAsset(AssetValueAdj) as AssetDouble;
        public AssetDouble ValueInput => GetManagedAsset(AssetValueInput) as AssetDouble;
        public AssetDouble AdjRollover => GetManagedAsset(AssetAdjRollover) as AssetDouble;
        public AssetBool ValueInv => GetManagedAsset(AssetValueInv) as AssetBool;
        public AssetBool ValueInputInv => GetManagedAsset(AssetValueInputInv) as AssetBool;
        public AssetInt UtcFreeze => GetManagedAsset(AssetUtcFreeze) as AssetInt;
        public AssetInt UtcUnfreeze => GetManagedAsset(AssetUtcUnfreeze) as AssetInt;

        /// <summary>
        /// Assets are registered in a fixed order, and each is built with both flags false, unlike
        /// the true, true used for the counter alarm's action assets.
        /// </summary>
        public CounterStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Value, ValueAdj, ValueInput and AdjRollover share the -1e15 to 1e15 span, 0 as the
            // next number and Dp3 format, which is the same span given to the LimitMax and
            // LimitMin options.
            AddManagedAsset(new AssetDouble(AssetValue, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Counter.Status.Value));
            AddManagedAsset(new AssetDouble(AssetValueAdj, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Counter.Status.ValueAdj));
            AddManagedAsset(new AssetDouble(AssetValueInput, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Counter.Status.ValueInput));
            AddManagedAsset(new AssetDouble(AssetAdjRollover, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Counter.Status.AdjRollover));
            AddManagedAsset(new AssetBool(AssetValueInv, false, false, false, Localization.Keys.Function.Counter.Status.ValueInv));
            AddManagedAsset(new AssetBool(AssetValueInputInv, false, false, false, Localization.Keys.Function.Counter.Status.ValueInputInv));
            // 2147483647 is int.MaxValue, so this span covers every non-negative value that the
            // int UtcFreeze and UtcUnfreeze Json fields can carry.
            AddManagedAsset(new AssetInt(AssetUtcFreeze, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.Counter.Status.UtcFreeze));
            AddManagedAsset(new AssetInt(AssetUtcUnfreeze, false, false, 0, 2147483647, 0, FormatEnum.Epoch, "", Localization.Keys.Function.Counter.Status.UtcUnfreeze));
        }

        /// <summary>
        /// Builds a fresh object on every call, keyed by system name, owner id and
        /// ParameterId.Value. Nothing is cached, so the object reflects the asset values at the
        /// moment of the call.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new CounterStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Value = Value.Value,
                ValueAdj = ValueAdj.Value,
                ValueInput = ValueInput.Value,
                AdjRollover = AdjRollover.Value,
                ValueInv = ValueInv.Value,
                ValueInputInv = ValueInputInv.Value,
                UtcFreeze = UtcFreeze.Value,
                UtcUnfreeze = UtcUnfreeze.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key absent from the content leaves its Json property at the default (0 or false),
            // and that default is then written into the asset as if the controller had sent it. If
            // the content is the JSON literal null, st is null and the first access below throws.
            CounterStatusJson st = JsonConvert.DeserializeObject<CounterStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            Value.UpdateLiveData(st.Value);
            ValueAdj.UpdateLiveData(st.ValueAdj);
            ValueInput.UpdateLiveData(st.ValueInput);
            AdjRollover.UpdateLiveData(st.AdjRollover);
            ValueInv.UpdateLiveData(st.ValueInv);
            ValueInputInv.UpdateLiveData(st.ValueInputInv);
            UtcFreeze.UpdateLiveData(st.UtcFreeze);
            UtcUnfreeze.UpdateLiveData(st.UtcUnfreeze);
        }

        /// <summary>
        /// Returns one entry per asset, in the same order the constructor registers them.
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetValue, Value),
                new TagJsonInfo(AssetValueAdj, ValueAdj),
                new TagJsonInfo(AssetValueInput, ValueInput),
                new TagJsonInfo(AssetAdjRollover, AdjRollover),
                new TagJsonInfo(AssetValueInv, ValueInv),
                new TagJsonInfo(AssetValueInputInv, ValueInputInv),
                new TagJsonInfo(AssetUtcFreeze, UtcFreeze),
                new TagJsonInfo(AssetUtcUnfreeze, UtcUnfreeze),
            };
        }
    }

    /// <summary>
    /// Json of CounterStatus: the controller's short keys.
    /// </summary>
    public class CounterStatusJson : JSonParameter
    {
        /// <summary>
        /// The three identity values go to the base JSonParameter. The status fields are filled
        /// afterwards by the object initializer in OnGetSerializedParameter.
        /// </summary>
        public CounterStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The attributes fix the wire keys. Renaming a C# property leaves the JSON unchanged, but
        /// editing a key string changes what the controller must send and read.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("vt")]
        public double Value { get; set; }

        [JsonProperty("va")]
        public double ValueAdj { get; set; }

        [JsonProperty("vi")]
        public double ValueInput { get; set; }

        [JsonProperty("r")]
        public double AdjRollover { get; set; }

        // The keys of the invalid marks and freeze times are chosen: no gateway map names them.
        [JsonProperty("vtn")]
        public bool ValueInv { get; set; }

        [JsonProperty("vin")]
        public bool ValueInputInv { get; set; }

        [JsonProperty("uf")]
        public int UtcFreeze { get; set; }

        [JsonProperty("uu")]
        public int UtcUnfreeze { get; set; }
    }
}
