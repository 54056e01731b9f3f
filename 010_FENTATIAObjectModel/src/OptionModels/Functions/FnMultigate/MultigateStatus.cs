/*
 * Mirrors a multigate function's live status as six integer assets: an overall state, the flags,
 * and one state for each of the four formulas. OnUpdateFromSerializedObject parses a
 * MultigateStatusJson and writes each value into its asset, and OnGetSerializedParameter rebuilds
 * that object from the assets. OnGetTagInfo reports each asset under its own asset name. Adding a
 * formula state means touching the constants, the properties, the constructor, both conversion
 * methods, the tag list and the JSON class together.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate
{
    /// <summary>
    /// Live, read-only status of the multigate: state, flags and the state of each formula.
    /// </summary>
    public class MultigateStatus : FunctionOptionBase
    {
        /// <summary>
        /// These names serve three purposes: registration, lookup and, in OnGetTagInfo, the tag
        /// names themselves. Renaming one therefore also renames its tag.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetState1 = "State1";
        public const string AssetState2 = "State2";
        public const string AssetState3 = "State3";
        public const string AssetState4 = "State4";

        /// <summary>
        /// Each access does a fresh lookup with an as-cast, so a mismatched name or type gives
        /// null, not an exception.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetInt State1 => GetManagedAsset(AssetState1) as AssetInt;
        public AssetInt State2 => GetManagedAsset(AssetState2) as AssetInt;
        public AssetInt State3 => GetManagedAsset(AssetState3) as AssetInt;
        public AssetInt State4 => GetManagedAsset(AssetState4) as AssetInt;

        public MultigateStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // State and Flags pass 0 for all three numeric arguments and display in hex, which
            // suits values read as bit patterns.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Each formula state passes 0, 4, 0 and plain integer format, and the four differ only
            // in name and label key.
            AddManagedAsset(new AssetInt(AssetState1, false, false, 0, 4, 0, FormatEnum.Int, "", Localization.Keys.Function.Multigate.Status.State1));
            AddManagedAsset(new AssetInt(AssetState2, false, false, 0, 4, 0, FormatEnum.Int, "", Localization.Keys.Function.Multigate.Status.State2));
            AddManagedAsset(new AssetInt(AssetState3, false, false, 0, 4, 0, FormatEnum.Int, "", Localization.Keys.Function.Multigate.Status.State3));
            AddManagedAsset(new AssetInt(AssetState4, false, false, 0, 4, 0, FormatEnum.Int, "", Localization.Keys.Function.Multigate.Status.State4));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new MultigateStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                State1 = State1.Value,
                State2 = State2.Value,
                State3 = State3.Value,
                State4 = State4.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Keys absent from the content leave 0. For example, content with only "s1": 2 sets
            // State1 to 2 and sets the other five assets to 0.
            MultigateStatusJson st = JsonConvert.DeserializeObject<MultigateStatusJson>(info.SerializedContent);

            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            State1.UpdateLiveData(st.State1);
            State2.UpdateLiveData(st.State2);
            State3.UpdateLiveData(st.State3);
            State4.UpdateLiveData(st.State4);
        }

        /// <summary>
        /// customDesc is unused. Unlike the motor statuses, the tags here reuse the asset name
        /// constants, so State1 is reported under the tag "State1".
        /// </summary>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetState1, State1),
                new TagJsonInfo(AssetState2, State2),
                new TagJsonInfo(AssetState3, State3),
                new TagJsonInfo(AssetState4, State4),
            };
        }
    }

    /// <summary>
    /// Json of MultigateStatus: the controller's short keys.
    /// </summary>
    public class MultigateStatusJson : JSonParameter
    {
        public MultigateStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// Keys follow a pattern: "s" is the overall state, and "s1" to "s4" are the formula
        /// states, numbered like Formula1 to Formula4.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        [JsonProperty("s1")]
        public int State1 { get; set; }

        [JsonProperty("s2")]
        public int State2 { get; set; }

        [JsonProperty("s3")]
        public int State3 { get; set; }

        [JsonProperty("s4")]
        public int State4 { get; set; }
    }
}
