using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules
{
    /// <summary>
    /// Base class of a module's option: the parameter id asset and the serialized form of the option.
    /// The options' Json keys are their asset names in lower case; where no file gives a range, a
    /// default or an enum value (bytes from 0, groups and fast inputs 255 = free), it is chosen.
    /// </summary>
    public abstract class ModuleOptionBase : OptionBase, IModuleOptionBase
    {
        /// <summary>
        /// Id of the asset that manages the ID of the parameter
        /// </summary>
        public const string AssetParameterId = "ParameterId";

        protected ModuleOptionBase(int parameterId, int ownerId, string sysName, string context = "")
            : base(ownerId, sysName, context)
        {
            AddManagedAsset(new AssetInt(AssetParameterId, true, false));
            ParameterId.Value = parameterId;
        }

        /// <summary>
        /// Returns the asset that manages the ID of the parameter
        /// </summary>
        public AssetInt ParameterId => GetManagedAsset(AssetParameterId) as AssetInt;

        public override void Reset()
        {
        }

        /// <summary>
        /// Returns the serialized version of the option
        /// </summary>
        public JSonParameter GetSerializedParameter()
        {
            return OnGetSerializedParameter();
        }

        /// <summary>
        /// Returns the values of the copyable assets as a Json object keyed by asset name (the
        /// module manager pastes module options through it).
        /// </summary>
        public string GetSerializedObject(Functions.SerializationInfo info = null) => ToJson(true);

        private string ToJson(bool copyableOnly)
        {
            var obj = new JObject();
            foreach (var asset in GetManagedAssets().Where(o => o.IsCopyable || !copyableOnly))
            {
                var value = ValueProperty(asset)?.GetValue(asset);
                obj[asset.Name] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
            }
            return obj.ToString(Formatting.None);
        }

        /// <summary>
        /// Loads the values of a Json object written by GetSerializedObject; the assets it does not
        /// name keep theirs.
        /// </summary>
        public void UpdateFromSerializedObject(string jSonText, bool liveDataStore = false) => FromJson(jSonText, true, liveDataStore);

        private void FromJson(string jSonText, bool copyableOnly, bool liveDataStore)
        {
            var obj = JObject.Parse(jSonText);
            foreach (var asset in GetManagedAssets().Where(o => o.IsCopyable || !copyableOnly))
            {
                var prop = ValueProperty(asset);
                var token = obj[asset.Name];
                if (token == null || prop == null || !prop.CanWrite)
                    continue;
                prop.SetValue(asset, token.Type == JTokenType.Null ? null : token.ToObject(prop.PropertyType));
            }
            if (liveDataStore)
                LiveDataStore();
        }

        #region Parameter Snapshot

        private string _snapshot = string.Empty;

        /// <summary>
        /// Keeps the values of all the option's assets, for a panel editor's undo.
        /// </summary>
        public void CreateSnapshot(bool force = false)
        {
            _snapshot = ToJson(false);
        }

        public void RestoreSnapshot()
        {
            if (IsSnapshotCreated())
            {
                FromJson(_snapshot, false, false);
            }
        }

        public bool IsSnapshotCreated()
        {
            return !string.IsNullOrEmpty(_snapshot);
        }
        #endregion

        private static System.Reflection.PropertyInfo ValueProperty(Asset asset) =>
            asset.GetType().GetProperties().FirstOrDefault(o => o.Name == "Value");

        /// <summary>
        /// Code created for each derived class
        /// </summary>
        protected virtual JSonParameter OnGetSerializedParameter()
        {
            return null;
        }
    }
}
