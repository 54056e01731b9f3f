using System.Collections.Generic;
using FENTATIA.Model.Management.VirtualCarPark.Item;

namespace FENTATIA.Model.Management.VirtualCarPark.Provider
{
    /// <summary>
    /// Defines a contract for aggregator's item provider.
    /// </summary>
    public interface IAggregatorItemProvider
    {
        /// <summary>
        /// Builds data aggregator item.
        /// </summary>
        /// <returns>List all aggregator item available.</returns>
        IList<IAggregatorItem> BuildItemProvider();
    }
}
