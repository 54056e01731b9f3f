using System.Collections.Generic;

namespace FENTATIA.Model.Management.VirtualCarPark.Item {
    /// <summary>
    /// Defines a container for many items of the same type.
    /// </summary>
    public interface IAggregatorItem {
        /// <summary>
        /// Unique ID aggregator.
        /// </summary>
        int UId { get; set; }

        /// <summary>
        /// Name of the aggregator
        /// </summary>
        string Name { get; set; }

        /// <summary>
        /// Flag that indicates if this collection of aggregator item is published 
        /// (all member of this collection is published) or not.
        /// </summary>
        bool IsPublished { get; }

        /// <summary>
        /// Collection of aggregator item.
        /// </summary>
        IList<IItem> Items { get; }
    }
}
