using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.Interfaces;
using NLog;
using System;

namespace FENTATIA.ObjectModel.OptionModels.Signals
{
    /// <summary>
    /// Base class for a signal that contains almost all the management components provided by the system.
    /// These components should be sufficient to manage most signals. Context-related particulars are managed
    /// in derived classes.
    /// Signals must be handled by specialized objects; this is because some signals, although they may seem to be
    /// "similar" to others, must be handled in substantially different ways.
    /// Furthermore, handling them with specialized objects improves the software's performance by considerably simplifying
    /// the than creating groups of properties and simplifying serialization/deserialization.
    /// </summary>
    public abstract class SignalOptionBase : OptionBase, ISignalOptionBase
    {
        // *********************************
        // Signal Base Management
        // *********************************
        #region SignalManagement
        
        private const string TagLogDeserialization = "Deserialization";
        /// <summary>
        /// Log tags attached to every deserialization error.
        /// </summary>
        private const string TagLogSignalOptionBase = "SignalOptionBase";

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Constructor with signal elementary parameters
        /// </summary>
        /// <param name="parameterId">Signal id</param>
        /// <param name="ownerId">Owner object id</param>
        /// <param name="sysName">System name used to map the parameter with the driver</param>
        /// <param name="context">Optional description of the context of use of the parameter</param>
        public SignalOptionBase(int parameterId, int ownerId, string sysName, string context = "") :
                base(ownerId, sysName, context)
        {
            // An asset is created for managing the signal's id.
            // The asset is not editable and not browsable by the user because it does not report
            // any properties that the user can read, or edit.
            var parid = new AssetInt(AssetParameterId, true, false);
            // Has to happen before the next line, because ParameterId returns null until the asset
            // has been added.
            base.AddManagedAsset(parid);

            ParameterId.Value = parameterId;
            // Read-only is set after the value has been written, so the value stays as given here.
            ParameterId.SetReadOnly(true);
        }

        /// <summary>
        /// Operation performed by the derived class when the base class is deserialized
        /// </summary>
        /// <param name="Info">De-serialization information (see class description)</param>
        /// <remarks>
        /// The serialized information received by the class is not stored but applied to the
        /// object's properties.
        /// This is because deserialization returns an object different from SignalOptionBase
        /// </remarks>
        protected abstract void OnUpdateFromSerializedObject(DeserializationInfo info);


        /// <summary>
        /// Specifies the action to be taken when initializing the system properly. This requires restarting the entire software
        /// </summary>
        protected abstract void Init();

        /// <summary>
        /// A reset only calls Init; whatever Init in the derived class does not touch is left
        /// unchanged.
        /// </summary>
        public override void Reset()
        {
            Init();
        }

        /// <summary>
        /// Returns the asset that manages the ID of the parameter
        /// </summary>
        public AssetInt ParameterId
        {
            get => GetManagedAsset(AssetParameterId) as AssetInt;
        }

        #endregion


        // *********************************
        // De/Serialization management
        // *********************************
        #region De/Serialization management

        /// <summary>
        /// Id of the asset that manages the ID of the parameter
        /// </summary>
        public const string AssetParameterId = "ParameterId";

        /// <summary>
        /// ID of the asset that manages the serialized content of the signal
        /// </summary>
        public const string AssetContent = "Content";

        /// <summary>
        /// Allows you to upload a serialized version of the parameter inside a Json string
        /// </summary>
        /// <param name="jSonText">The string containing the serialized information</param>
        /// <param name="liveDataStore"></param>
        public void UpdateFromSerializedObject(string jSonText, bool liveDataStore = false)
        {
            var info = new DeserializationInfo()
            {
                SerializedContent = jSonText,
                LiveDataStore = liveDataStore
            };
            try
            {
                OnUpdateFromSerializedObject(info);
            }
            catch (Exception ex)
            {
                _logger.AddError(string.Format(Keys.Logger.Errors.lgrErrSignOption,
                    ParameterId.Value.ToString(), Identifier.SystemName, info.SerializedContent),
                    new string[] { TagLogDeserialization, TagLogSignalOptionBase }, ex);
            }
        }

        /// <summary>
        /// Receives signal settings serialized as a Json string
        /// </summary>
        public string GetSerializedObject(SerializationInfo info = null)
        {
            JSonParameter pm = GetSerializedParameter();
            if (pm != null)
            {
                return Newtonsoft.Json.JsonConvert.SerializeObject(pm);
            }

            return string.Empty;
        }

        //**********************
        // Option Manager

        /// <summary>
        /// Access to option manager (if implemented)
        /// </summary>
        internal IOptionManager OptionManager { get; set; } = null;


        /// <summary>
        /// Must return a serialized version of the parameter.
        /// </summary>
        /// <returns>Any class derived from <see cref="JSonParameter">JSonParameter</see></returns>
        public JSonParameter GetSerializedParameter()
        {
            return OnGetSerializedParameter();
        }

        /// <summary>
        /// Code created for each derived class
        /// </summary>
        protected virtual JSonParameter OnGetSerializedParameter()
        {
            return null;
        }
        #endregion



        #region Parameter Snapshot

        private string _snapshot = string.Empty;

        /// <summary>
        /// Create parameter backup
        /// </summary>
        public void CreateSnapshot(bool force = false)
        {
            _snapshot = GetSerializedObject();
        }

        /// <summary>
        /// Restore backup
        /// </summary>
        public void RestoreSnapshot()
        {
            if (IsSnapshotCreated())
            {
                UpdateFromSerializedObject(_snapshot);
            }
        }

        /// <summary>
        /// Clear backup
        /// </summary>
        public void ClearSnapshot()
        {
            _snapshot = string.Empty;
        }

        /// <summary>
        /// Check state of backup (en(true) ou not(false))
        /// </summary>
        public bool IsSnapshotCreated()
        {
            return !string.IsNullOrEmpty(_snapshot);
        }
        #endregion
    }
}
