/*
 * Models an action request made of an integer action code and a floating-point argument, sent as
 * JSON under the keys val and arg. The constructor registers both assets, and the properties fetch
 * them by name. Serialization copies their current values into ActionArgumentJSon. Incoming
 * content is ignored, so the assets keep whatever was set locally.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty
{
    /// <summary>
    /// The action request of a function that takes an argument with its action (digital and
    /// analog outputs, counters): written to the controller, never read back.
    /// </summary>
    public class ActionArgument : FunctionOptionBase
    {
        public const string AssetAction = "Action";
        public const string AssetArgument = "Argument";

        public ActionArgument(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Action spans 0 to int.MaxValue and uses the option's own localization key. Argument
            // is created with only its name and the two flags, so its limits and format are
            // whatever AssetDouble gives by default.
            AddManagedAsset(new AssetInt(AssetAction, false, false, 0, int.MaxValue, 0, FormatEnum.NoFormat, "", locKey));
            AddManagedAsset(new AssetDouble(AssetArgument, false, false));
        }

        public AssetInt Action => GetManagedAsset(AssetAction) as AssetInt;
        public AssetDouble Argument => GetManagedAsset(AssetArgument) as AssetDouble;

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }

        /// <summary>
        /// Both values are always sent together; a request never carries only one of them.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ActionArgumentJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Action = Action.Value,
                Argument = Argument.Value
            };
        }
    }

    /// <summary>
    /// Wire shape of the request: the action code goes under val and the argument under arg.
    /// </summary>
    public class ActionArgumentJSon : JSonParameter
    {
        public ActionArgumentJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("val")]
        public int Action { get; set; }

        [JsonProperty("arg")]
        public double Argument { get; set; }
    }
}
