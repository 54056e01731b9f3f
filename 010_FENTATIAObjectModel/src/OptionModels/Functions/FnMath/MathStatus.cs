/*
 * Mirrors the live status the controller reports for a math function: an overall state and flags,
 * then, for each of four formulas, a value, a forced value, an invalid mark and a state. Every
 * field is an asset registered by name in the constructor. Incoming JSON is parsed into
 * MathStatusJson and pushed in through UpdateLiveData. OnGetSerializedParameter packs the current
 * values back out, and OnGetTagInfo exposes all eighteen assets as tags. The four formula blocks
 * repeat one pattern with suffixes 1 to 4, so a change to one block must be made in every method
 * for all four.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMath
{
    /// <summary>
    /// Live, read-only status of the math function: state, flags, and for each formula its value, forced value, invalid mark and state.
    /// </summary>
    public class MathStatus : FunctionOptionBase
    {
        /// <summary>
        /// There are eighteen names: State and Flags, then four blocks of Value, Force, ValueInv
        /// and State numbered 1 to 4. Each name is used in the constructor, in its property and in
        /// the tag list.
        /// </summary>
        public const string AssetState = "State";
        public const string AssetFlags = "Flags";
        public const string AssetValue1 = "Value1";
        public const string AssetForce1 = "Force1";
        public const string AssetValue1Inv = "Value1Inv";
        public const string AssetState1 = "State1";
        public const string AssetValue2 = "Value2";
        public const string AssetForce2 = "Force2";
        public const string AssetValue2Inv = "Value2Inv";
        public const string AssetState2 = "State2";
        public const string AssetValue3 = "Value3";
        public const string AssetForce3 = "Force3";
        public const string AssetValue3Inv = "Value3Inv";
        public const string AssetState3 = "State3";
        public const string AssetValue4 = "Value4";
        public const string AssetForce4 = "Force4";
        public const string AssetValue4Inv = "Value4Inv";
        public const string AssetState4 = "State4";

        /// <summary>
        /// Asset types differ within a block: Value and Force are AssetDouble, the Inv entries are
        /// AssetBool, and the numbered states are AssetInt. Each property casts with as, so a type
        /// mismatch yields null.
        /// </summary>
        public AssetInt State => GetManagedAsset(AssetState) as AssetInt;
        public AssetInt Flags => GetManagedAsset(AssetFlags) as AssetInt;
        public AssetDouble Value1 => GetManagedAsset(AssetValue1) as AssetDouble;
        public AssetDouble Force1 => GetManagedAsset(AssetForce1) as AssetDouble;
        public AssetBool Value1Inv => GetManagedAsset(AssetValue1Inv) as AssetBool;
        public AssetInt State1 => GetManagedAsset(AssetState1) as AssetInt;
        public AssetDouble Value2 => GetManagedAsset(AssetValue2) as AssetDouble;
        public AssetDouble Force2 => GetManagedAsset(AssetForce2) as AssetDouble;
        public AssetBool Value2Inv => GetManagedAsset(AssetValue2Inv) as AssetBool;
        public AssetInt State2 => GetManagedAsset(AssetState2) as AssetInt;
        public AssetDouble Value3 => GetManagedAsset(AssetValue3) as AssetDouble;
        public AssetDouble Force3 => GetManagedAsset(AssetForce3) as AssetDouble;
        public AssetBool Value3Inv => GetManagedAsset(AssetValue3Inv) as AssetBool;
        public AssetInt State3 => GetManagedAsset(AssetState3) as AssetInt;
        public AssetDouble Value4 => GetManagedAsset(AssetValue4) as AssetDouble;
        public AssetDouble Force4 => GetManagedAsset(AssetForce4) as AssetDouble;
        public AssetBool Value4Inv => GetManagedAsset(AssetValue4Inv) as AssetBool;
        public AssetInt State4 => GetManagedAsset(AssetState4) as AssetInt;

        public MathStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Both flags are false for every status asset, as in IntruderZoneStatus. State and
            // Flags take minimum, maximum and default all 0, shown in hex.
            AddManagedAsset(new AssetInt(AssetState, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.State));
            AddManagedAsset(new AssetInt(AssetFlags, false, false, 0, 0, 0, FormatEnum.Hex, "", Localization.Keys.Function.Generic.Parameters.Flags));
            // Value and Force share the range −10^15 to 10^15 and the Dp3 format that MathAction
            // uses for its values.
            AddManagedAsset(new AssetDouble(AssetValue1, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Value1));
            AddManagedAsset(new AssetDouble(AssetForce1, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Force1));
            // Each invalid mark starts as false.
            AddManagedAsset(new AssetBool(AssetValue1Inv, false, false, false, Localization.Keys.Function.Math.Status.Value1Inv));
            // Each numbered state runs from 0 to 3 and is shown as a plain int.
            AddManagedAsset(new AssetInt(AssetState1, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.Math.Status.State1));
            // Blocks 2 to 4 repeat block 1, with only the suffix and the localization key changed.
            AddManagedAsset(new AssetDouble(AssetValue2, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Value2));
            AddManagedAsset(new AssetDouble(AssetForce2, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Force2));
            AddManagedAsset(new AssetBool(AssetValue2Inv, false, false, false, Localization.Keys.Function.Math.Status.Value2Inv));
            AddManagedAsset(new AssetInt(AssetState2, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.Math.Status.State2));
            AddManagedAsset(new AssetDouble(AssetValue3, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Value3));
            AddManagedAsset(new AssetDouble(AssetForce3, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Force3));
            AddManagedAsset(new AssetBool(AssetValue3Inv, false, false, false, Localization.Keys.Function.Math.Status.Value3Inv));
            AddManagedAsset(new AssetInt(AssetState3, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.Math.Status.State3));
            AddManagedAsset(new AssetDouble(AssetValue4, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Value4));
            AddManagedAsset(new AssetDouble(AssetForce4, false, false, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Status.Force4));
            AddManagedAsset(new AssetBool(AssetValue4Inv, false, false, false, Localization.Keys.Function.Math.Status.Value4Inv));
            AddManagedAsset(new AssetInt(AssetState4, false, false, 0, 3, 0, FormatEnum.Int, "", Localization.Keys.Function.Math.Status.State4));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            // All eighteen fields are copied. A field left out would be sent with its JSON
            // default, 0 or false, instead of the asset's value.
            return new MathStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                State = State.Value,
                Flags = Flags.Value,
                Value1 = Value1.Value,
                Force1 = Force1.Value,
                Value1Inv = Value1Inv.Value,
                State1 = State1.Value,
                Value2 = Value2.Value,
                Force2 = Force2.Value,
                Value2Inv = Value2Inv.Value,
                State2 = State2.Value,
                Value3 = Value3.Value,
                Force3 = Force3.Value,
                Value3Inv = Value3Inv.Value,
                State3 = State3.Value,
                Value4 = Value4.Value,
                Force4 = Force4.Value,
                Value4Inv = Value4Inv.Value,
                State4 = State4.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // A key absent from the content leaves 0 or false in the parsed object, and that value
            // is pushed as live data like any reported one.
            MathStatusJson st = JsonConvert.DeserializeObject<MathStatusJson>(info.SerializedContent);

            // All eighteen assets are refreshed in constructor order through UpdateLiveData, the
            // same call IntruderZoneStatus uses for controller data.
            State.UpdateLiveData(st.State);
            Flags.UpdateLiveData(st.Flags);
            // Each JSON property's type matches its asset: double for Value and Force, bool for
            // the Inv marks and int for the states.
            Value1.UpdateLiveData(st.Value1);
            Force1.UpdateLiveData(st.Force1);
            Value1Inv.UpdateLiveData(st.Value1Inv);
            State1.UpdateLiveData(st.State1);
            Value2.UpdateLiveData(st.Value2);
            Force2.UpdateLiveData(st.Force2);
            Value2Inv.UpdateLiveData(st.Value2Inv);
            State2.UpdateLiveData(st.State2);
            Value3.UpdateLiveData(st.Value3);
            Force3.UpdateLiveData(st.Force3);
            Value3Inv.UpdateLiveData(st.Value3Inv);
            State3.UpdateLiveData(st.State3);
            Value4.UpdateLiveData(st.Value4);
            Force4.UpdateLiveData(st.Force4);
            Value4Inv.UpdateLiveData(st.Value4Inv);
            State4.UpdateLiveData(st.State4);
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // There is one tag per asset, pairing its name constant with the asset, in constructor
            // order. A new asset is exposed as a tag only if it is added here too.
            return new List<TagJsonInfo>
            {
                new TagJsonInfo(AssetState, State),
                new TagJsonInfo(AssetFlags, Flags),
                new TagJsonInfo(AssetValue1, Value1),
                new TagJsonInfo(AssetForce1, Force1),
                new TagJsonInfo(AssetValue1Inv, Value1Inv),
                new TagJsonInfo(AssetState1, State1),
                new TagJsonInfo(AssetValue2, Value2),
                new TagJsonInfo(AssetForce2, Force2),
                new TagJsonInfo(AssetValue2Inv, Value2Inv),
                new TagJsonInfo(AssetState2, State2),
                new TagJsonInfo(AssetValue3, Value3),
                new TagJsonInfo(AssetForce3, Force3),
                new TagJsonInfo(AssetValue3Inv, Value3Inv),
                new TagJsonInfo(AssetState3, State3),
                new TagJsonInfo(AssetValue4, Value4),
                new TagJsonInfo(AssetForce4, Force4),
                new TagJsonInfo(AssetValue4Inv, Value4Inv),
                new TagJsonInfo(AssetState4, State4),
            };
        }
    }

    /// <summary>
    /// Json of MathStatus: the controller's short keys.
    /// </summary>
    public class MathStatusJson : JSonParameter
    {
        public MathStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// s and f match the keys of IntruderZoneStatusJson, and v1 to v4 also appear in
        /// MathActionJson. Keys need to be unique only within this type.
        /// </summary>
        [JsonProperty("s")]
        public int State { get; set; }

        [JsonProperty("f")]
        public int Flags { get; set; }

        /// <summary>
        /// vN and fN carry a formula's value and forced value as doubles.
        /// </summary>
        [JsonProperty("v1")]
        public double Value1 { get; set; }

        [JsonProperty("f1")]
        public double Force1 { get; set; }

        // The keys of the invalid marks (i1-i4) and of s1-s4 are chosen: no gateway map names them.
        [JsonProperty("i1")]
        public bool Value1Inv { get; set; }

        /// <summary>
        /// sN is one formula's state as an int, separate from the overall s.
        /// </summary>
        [JsonProperty("s1")]
        public int State1 { get; set; }

        [JsonProperty("v2")]
        public double Value2 { get; set; }

        [JsonProperty("f2")]
        public double Force2 { get; set; }

        [JsonProperty("i2")]
        public bool Value2Inv { get; set; }

        [JsonProperty("s2")]
        public int State2 { get; set; }

        [JsonProperty("v3")]
        public double Value3 { get; set; }

        [JsonProperty("f3")]
        public double Force3 { get; set; }

        [JsonProperty("i3")]
        public bool Value3Inv { get; set; }

        [JsonProperty("s3")]
        public int State3 { get; set; }

        [JsonProperty("v4")]
        public double Value4 { get; set; }

        [JsonProperty("f4")]
        public double Force4 { get; set; }

        [JsonProperty("i4")]
        public bool Value4Inv { get; set; }

        /// <summary>
        /// State4 is the last of the eighteen fields. Each field has a counterpart in the
        /// serializer, the update method and the tag list.
        /// </summary>
        [JsonProperty("s4")]
        public int State4 { get; set; }
    }
}
