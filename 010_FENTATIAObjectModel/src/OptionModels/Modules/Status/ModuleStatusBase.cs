using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules.Status
{
    /// <summary>
    /// Base of a module's status option: read-only assets that the controller's live Json fills,
    /// each under its own Json key.
    /// </summary>
    public abstract class ModuleStatusBase : ModuleOptionBase
    {
        private readonly Dictionary<string, string> _jsonKeys = new Dictionary<string, string>();

        protected ModuleStatusBase(int id, int ownerId, string sysName) : base(id, ownerId, sysName)
        {
        }

        /// <summary>
        /// Adds a live asset, read under its name in lower case (chosen: no file names the keys).
        /// </summary>
        protected void AddLive(Asset asset)
        {
            AddManagedAsset(asset);
            _jsonKeys[asset.Name] = asset.Name.ToLowerInvariant();
        }

        /// <summary>
        /// Updates the live value of each asset whose key the Json holds; the others keep theirs.
        /// </summary>
        public void UpdateFromSerializedObject(string jSonText)
        {
            var obj = JObject.Parse(jSonText);
            foreach (var key in _jsonKeys)
            {
                var token = obj[key.Value];
                if (token == null || token.Type == JTokenType.Null)
                    continue;
                switch (GetManagedAsset(key.Key))
                {
                    case AssetInt i: i.UpdateLiveData(token.Value<int>()); break;
                    case AssetDouble d: d.UpdateLiveData(token.Value<double>()); break;
                    case AssetString s: s.UpdateLiveData(token.ToString()); break;
                }
            }
        }

        /// <summary>
        /// The status goes to the controller with its ids alone: it names where the module's status
        /// is reported.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            return new ModuleStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value);
        }
    }

    public class ModuleStatusJson : JSonParameter
    {
        public ModuleStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }
    }
}
