using FENTATIA.Model.Management.Import.Network.Object;

namespace FENTATIA.Model.Management.Import.Network.Providers {

    /// <summary>
    /// Contract that exposes the ability to build all location from the import
    /// file
    /// </summary>
    public interface IBuildLocationProvider {
        /// <summary>
        /// Build all location from the import item usually defined into
        /// current location
        /// </summary>
        /// <param name="rootLocation">
        /// Current root location
        /// </param>
        void BuildLocation(RowLocation rootLocation);
    }

}
