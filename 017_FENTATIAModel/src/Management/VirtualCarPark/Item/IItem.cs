namespace FENTATIA.Model.Management.VirtualCarPark.Item
{
    /// <summary>
    /// Defines a container for all items in a location.
    /// </summary>
    public interface IItem {
        /// <summary>
        /// Flag that indicates if this item is published.
        /// </summary>
        bool IsPublished { get; set; }

        /// <summary>
        /// Unique ID item.
        /// </summary>
        int UId { get; set; }

        /// <summary>
        /// Unique ID of the items's owner.
        /// </summary>
        int OwnerUId { get; set; }

        /// <summary>
        /// Name of the item
        /// </summary>
        string Name { get; set; }
        
        /// <summary>
        /// UID of the street.
        /// </summary>
        int UIdStreet { get; set; }

        /// <summary>
        /// UID of the area.
        /// </summary>
        int UIdArea { get; set; }
    }
}
