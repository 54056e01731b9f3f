using FENTATIA.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Modules
{
    /// <summary>
    /// Base class of a module's option: the parameter id asset and the serialized form of the option.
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
        /// Code created for each derived class
        /// </summary>
        protected virtual JSonParameter OnGetSerializedParameter()
        {
            return null;
        }
    }
}
