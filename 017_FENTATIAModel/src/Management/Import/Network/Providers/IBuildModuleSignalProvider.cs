using System.Collections.Generic;
using FENTATIA.Model.Management.Import.Network.Object;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Management.Import.Network.Providers
{
    /// <summary>
    /// Build a list of modules and the related analog inputs
    /// into the exported variable list or pseudo exported variable
    /// list
    /// </summary>
    public interface IBuildModuleSignalProvider
    {
        /// <summary>
        /// Build all module object defined into the import file
        /// </summary>
        /// <param name="rowModuleList">
        /// Row module imported
        /// </param>
        /// <param name="subMaster">
        /// Base remote master
        /// </param>
        /// <returns>
        /// True if it could build module
        /// </returns>
        bool BuildModule(IEnumerable<RowModule> rowModuleList, IModuleSubMasterBase subMaster);
    }
}
