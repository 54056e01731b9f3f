using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Base of the smart light options whose assets travel to and from the controller under short
    /// Json keys (the register tags of the gateways; the keys no map names, such as "li", "a1",
    /// "cal" and "tab", are chosen): each asset is added with its key, and the
    /// option serialises them all and reads back those the Json carries.
    /// </summary>
    public abstract class SmartLightOptionBase : FunctionOptionBase
    {
        private readonly IList<KeyValuePair<string, Asset>> _tagged = new List<KeyValuePair<string, Asset>>();

        protected SmartLightOptionBase(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
        }

        /// <summary>
        /// Adds the asset to the option under the given Json key.
        /// </summary>
        protected void AddTagged(string jsonKey, Asset asset)
        {
            AddManagedAsset(asset);
            _tagged.Add(new KeyValuePair<string, Asset>(jsonKey, asset));
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            var js = new SmartLightOptionJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value);
            foreach (var t in _tagged)
            {
                js.Values[t.Key] = t.Value switch
                {
                    AssetInt a => new JValue(a.Value),
                    AssetBool a => new JValue(a.Value),
                    AssetDouble a => new JValue(a.Value),
                    AssetString a => new JValue(a.Value),
                    _ => JToken.Parse(((AssetObject)t.Value).GetAsFormattedText())
                };
            }
            return js;
        }

        /// <summary>
        /// Values are live data; keys the Json lacks leave their asset as it is.
        /// </summary>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            JObject jo = JObject.Parse(info.SerializedContent);
            foreach (var t in _tagged)
            {
                JToken tok = jo[t.Key];
                if (tok == null || tok.Type == JTokenType.Null)
                    continue;
                switch (t.Value)
                {
                    case AssetInt a: a.UpdateLiveData(tok.Value<int>()); break;
                    case AssetBool a: a.UpdateLiveData(tok.Value<bool>()); break;
                    case AssetDouble a: a.UpdateLiveData(tok.Value<double>()); break;
                    case AssetString a: a.UpdateLiveData(tok.Value<string>()); break;
                    default: (t.Value as AssetObject)?.SetFromFormattedText(tok.ToString(Formatting.None)); break;
                }
            }
        }

        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return _tagged.Where(t => !(t.Value is AssetObject)).Select(t => new TagJsonInfo(t.Value.Name, t.Value)).ToList();
        }
    }

    /// <summary>
    /// Json of a smart light option: the identifiers of every parameter plus the option's own keys.
    /// </summary>
    public class SmartLightOptionJson : JSonParameter
    {
        public SmartLightOptionJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonExtensionData] public IDictionary<string, JToken> Values { get; set; } = new Dictionary<string, JToken>();
    }
}
