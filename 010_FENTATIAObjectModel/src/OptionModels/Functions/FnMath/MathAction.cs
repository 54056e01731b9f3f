/*
 * Holds one action request for the math function: an action number and four double values, all
 * kept as editable assets. OnGetSerializedParameter copies them into a MathActionJson for the
 * controller. OnUpdateFromSerializedObject parses that JSON back and writes each value through the
 * Value setter. The name constants link the registration in the constructor, the lookup properties
 * and both JSON methods.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMath
{
    /// <summary>
    /// The action request of the math function: the action with the values it forces; sent to the controller with its short keys.
    /// </summary>
    public class MathAction : FunctionOptionBase
    {
        public const string AssetAction = "Action";
        public const string AssetVal1 = "Val1";
        public const string AssetVal2 = "Val2";
        public const string AssetVal3 = "Val3";
        public const string AssetVal4 = "Val4";

        /// <summary>
        /// Action is an AssetInt, but Val1 to Val4 are AssetDouble. Reading one through the wrong
        /// type with as gives null.
        /// </summary>
        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetDouble Val1 => GetManagedAsset(AssetVal1) as AssetDouble;
        public AssetDouble Val2 => GetManagedAsset(AssetVal2) as AssetDouble;
        public AssetDouble Val3 => GetManagedAsset(AssetVal3) as AssetDouble;
        public AssetDouble Val4 => GetManagedAsset(AssetVal4) as AssetDouble;

        public MathAction(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Action runs from 0 to 4095, which is 2^12 − 1, so it fits in twelve bits; it
            // defaults to 0.
            AddManagedAsset(new AssetInt(AssetAction, true, true, 0, 4095, 0, FormatEnum.Int, "", Localization.Keys.Function.Generic.Parameters.Action));
            // Each value runs from −10^15 to 10^15, with default 0 and format Dp3.
            AddManagedAsset(new AssetDouble(AssetVal1, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Parameters.Val1));
            AddManagedAsset(new AssetDouble(AssetVal2, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Parameters.Val2));
            AddManagedAsset(new AssetDouble(AssetVal3, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Parameters.Val3));
            AddManagedAsset(new AssetDouble(AssetVal4, true, true, -1000000000000000.0, 1000000000000000.0, 0, FormatEnum.Dp3, "", Localization.Keys.Function.Math.Parameters.Val4));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new MathActionJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Action = Action.Value,
                Val1 = Val1.Value,
                Val2 = Val2.Value,
                Val3 = Val3.Value,
                Val4 = Val4.Value,
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Missing keys leave 0 in the parsed object, so the action and all four values are
            // overwritten with 0 for any key the content lacks.
            MathActionJson st = JsonConvert.DeserializeObject<MathActionJson>(info.SerializedContent);

            Action.Value = st.Action;
            Val1.Value = st.Val1;
            Val2.Value = st.Val2;
            Val3.Value = st.Val3;
            Val4.Value = st.Val4;
        }
    }

    /// <summary>
    /// Json of MathAction: the controller's short keys.
    /// </summary>
    public class MathActionJson : JSonParameter
    {
        public MathActionJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// act and v1 to v4 are this type's keys. MathStatusJson also uses v1 to v4, but there they
        /// carry the formula results.
        /// </summary>
        [JsonProperty("act")]
        public int Action { get; set; }

        [JsonProperty("v1")]
        public double Val1 { get; set; }

        [JsonProperty("v2")]
        public double Val2 { get; set; }

        [JsonProperty("v3")]
        public double Val3 { get; set; }

        [JsonProperty("v4")]
        public double Val4 { get; set; }
    }
}
