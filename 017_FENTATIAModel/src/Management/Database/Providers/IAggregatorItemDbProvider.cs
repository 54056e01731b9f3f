using System.Collections.Generic;
using FENTATIA.Model.Management.Database.InternalItems;

namespace FENTATIA.Model.Management.Database.Providers
{
    /// <summary>
    /// Builds the database aggregator items: from the installation (compile) or from a saved
    /// project (resume).
    /// </summary>
    public interface IAggregatorItemDbProvider
    {
        IList<AggregatorItemDb> BuildItemProviderDb();
    }
}
