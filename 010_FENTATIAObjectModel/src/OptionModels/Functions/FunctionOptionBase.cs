using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using NLog;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// Base class of a function's option: the parameter id asset, the content asset name and the
    /// JSON exchange with the controller. Derived classes either return a <see cref="JSonParameter"/>
    /// (OnGetSerializedParameter) or build the JSON text themselves (OnGetSerializedObject).
    /// </summary>
    public abstract class FunctionOptionBase : OptionBase, IFunctionOptionBase
    {
        private const string TagLogDeserialization = "Deserialization";
        private const string TagLogFunctionOptionBase = "FunctionOptionBase";

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Id of the asset that manages the ID of the parameter
        /// </summary>
        public const string AssetParameterId = "ParameterId";

        /// <summary>
        /// Id of the asset that holds the value of single-valued options
        /// </summary>
        public const string AssetContent = "Content";

        /// <summary>
        /// Constructor with the option's elementary parameters
        /// </summary>
        protected FunctionOptionBase(int parameterId, int ownerId, bool isPersistent, string sysName, string context = "")
            : base(ownerId, sysName, context)
        {
            // Not editable nor copyable by the user: the id only maps the option to the controller.
            AddManagedAsset(new AssetInt(AssetParameterId, isPersistent, false));
            ParameterId.Value = parameterId;
        }

        /// <summary>
        /// Constructor of a persistent option with its localization key
        /// </summary>
        protected FunctionOptionBase(int parameterId, int ownerId, string sysName, ILocalizationKey localizationKey)
            : this(parameterId, ownerId, true, sysName)
        {
            LocalizationKey = localizationKey;
        }

        /// <summary>
        /// Returns the asset that manages the ID of the parameter
        /// </summary>
        public AssetInt ParameterId => GetManagedAsset(AssetParameterId) as AssetInt;

        /// <summary>
        /// Access to option manager (if implemented)
        /// </summary>
        internal IOptionManager OptionManager { get; set; } = null;

        /// <summary>
        /// Sets the default values of the assets
        /// </summary>
        protected virtual void Init()
        {
        }

        /// <summary>
        /// Sets the default values of the assets (options that return a JSonParameter)
        /// </summary>
        protected virtual void OnInit()
        {
        }

        public override void Reset()
        {
            Init();
            OnInit();
        }

        /// <summary>
        /// Applies the serialized content to the option's assets
        /// </summary>
        protected abstract void OnUpdateFromSerializedObject(DeserializationInfo info);

        /// <summary>
        /// Returns the object serialized by default
        /// </summary>
        protected virtual JSonParameter OnGetSerializedParameter()
        {
            return null;
        }

        /// <summary>
        /// Returns the Json text; by default the serialization of OnGetSerializedParameter
        /// </summary>
        protected virtual string OnGetSerializedObject(SerializationInfo info)
        {
            JSonParameter pm = OnGetSerializedParameter();
            return pm != null ? JsonConvert.SerializeObject(pm) : string.Empty;
        }

        /// <summary>
        /// Returns the assets exported as tags
        /// </summary>
        protected virtual IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            return new List<TagJsonInfo>();
        }

        /// <summary>
        /// Loads a serialized version of the option from a Json string
        /// </summary>
        public void UpdateFromSerializedObject(string jSonText, bool liveDataStore = false)
        {
            UpdateFromSerializedObject(new DeserializationInfo
            {
                SerializedContent = jSonText,
                LiveDataStore = liveDataStore
            });
        }

        /// <summary>
        /// Loads a serialized version of the option; a content that cannot be read is logged
        /// </summary>
        public void UpdateFromSerializedObject(DeserializationInfo info)
        {
            try
            {
                OnUpdateFromSerializedObject(info);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Option {0} ({1}): content not applied: {2} [{3}, {4}]",
                    ParameterId.Value, Identifier.SystemName, info.SerializedContent,
                    TagLogDeserialization, TagLogFunctionOptionBase);
            }
        }

        /// <summary>
        /// Returns the option serialized as a Json string
        /// </summary>
        public string GetSerializedObject(SerializationInfo info = null)
        {
            return OnGetSerializedObject(info ?? new SerializationInfo());
        }

        /// <summary>
        /// Returns the serialized version of the option
        /// </summary>
        public JSonParameter GetSerializedParameter()
        {
            return OnGetSerializedParameter();
        }
    }
}
