using System.Collections.Generic;

namespace FENTATIA.Model.Management.Relationships.Providers
{
    /// <summary>
    /// Defines a contract for aggregators provider.
    /// </summary>
    public interface IAggregatorProvider
    {
        /// <summary>
        /// Get all aggregators available to provider.
        /// </summary>
        /// <returns></returns>
        IList<Aggregator> CreateAggregators();

        /// <summary>
        /// Get source of all items avaible to be aggregated.
        /// </summary>
        /// <returns></returns>
        IList<Item> GetItems();

        /// <summary>
        /// Temperature scale flag for the provided items. Check it before treating any temperature
        /// value as Celsius; when false, the scale is not Celsius.
        /// </summary>
        bool IsCelsius { get; }
    }
}
