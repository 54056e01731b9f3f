/*
 * Carries an action request for the multistate output: an action code from 0 to int.MaxValue and a
 * value from 0 to 100, both labelled with the option's own localization key. Serialization sends
 * them as "val" and "arg". The deserialization override is empty, so content received for this
 * option changes nothing.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputMultistate
{
    /// <summary>
    /// The action request of the multistate output: the action code and the state it sets,
    /// written to the controller, never read back.
    /// </summary>
    public class ActionDctOutputMultistate : FunctionOptionBase
    {
        public const string AssetAction = "Action";
        public const string AssetValue = "Value";

        public ActionDctOutputMultistate(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetInt(AssetAction, false, false, 0, int.MaxValue, 0, FormatEnum.NoFormat, "", locKey));
            AddManagedAsset(new AssetInt(AssetValue, false, false, 0, 100, 0, FormatEnum.NoFormat, "", locKey));
        }

        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetInt Value => GetManagedAsset(AssetValue) as AssetInt;

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ActionDctOutputMultistateJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Action = Action.Value,
                Value = Value.Value
            };
        }
    }

    public class ActionDctOutputMultistateJSon : JSonParameter
    {
        public ActionDctOutputMultistateJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        /// <summary>
        /// The Action property goes out under "val" and Value under "arg", so the key names do not
        /// follow the property names.
        /// </summary>
        [JsonProperty("val")]
        public int Action { get; set; }

        [JsonProperty("arg")]
        public int Value { get; set; }
    }
}
