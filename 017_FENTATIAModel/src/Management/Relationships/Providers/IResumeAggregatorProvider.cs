using System.Collections.Generic;

namespace FENTATIA.Model.Management.Relationships.Providers
{
    /// <summary>
    /// Defines a contract for aggregators provider.
    /// </summary>
    public interface IResumeAggregatorProvider
    {
        /// <summary>
        /// Get all aggregators available to provider.
        /// </summary>
        /// <returns></returns>
        IList<Aggregator> BuildAggregatorProvider();
    }
}
