using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.Settings;

namespace FENTATIA.ObjectModel.OptionModels
{
    /// <summary>
    /// A option consist of an identifier (OptionIdentifier) used to get access to an object in the "system"
    /// (ex. property name, owner id) and managed asset collection (AssetsAggregator).
    /// Each item can be identified in several different ways. The object manage the state of item's item and
    /// the data (Assets).
    /// A managed asset is handled internally by the software. The user has access to this object, but he cannot
    /// modify its value. The user can't even name it or find it with the automatic search function through the items
    /// </summary>
    public abstract class OptionBase : AssetsAggregator, IOptionBase, IEditable
    {
        /// <summary>
        /// Constructor with identification parameters.
        /// </summary>
        public OptionBase(int id, string sysName, string ctx) : base(new OptionIdentifier(id, sysName, ctx))
        {

        }

        /// <summary>
        /// Allows you to access the derived "Identifier" property without having to specify a particular cast
        /// </summary>
        public IOptionIdentifier Identifier => base.Identifier as OptionIdentifier;

        /// <summary>
        /// The id under which the option's parameter is stored and sent to the controller (the
        /// "ParameterId" asset that function and module options add); null when the option has none.
        /// </summary>
        public AssetInt ParameterId => GetManagedAsset("ParameterId") as AssetInt;
    }
}
