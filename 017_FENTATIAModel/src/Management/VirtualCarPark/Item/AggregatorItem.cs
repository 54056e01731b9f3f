using System.Collections.Generic;

namespace FENTATIA.Model.Management.VirtualCarPark.Item
{
    /// <summary>
    /// A car park module of the installation with the bays it watches.
    /// </summary>
    public class AggregatorItem : IAggregatorItem
    {
        public int UId { get; set; }

        public string Name { get; set; }

        public bool IsPublished { get; set; }

        public IList<IItem> Items { get; } = new List<IItem>();
    }
}
