namespace FENTATIA.Model.Management.VirtualCarPark.Item
{
    /// <summary>
    /// One bay of the virtual car park, with the street and area the user put it in.
    /// </summary>
    public class Item : IItem
    {
        public bool IsPublished { get; set; }

        public int UId { get; set; }

        public int OwnerUId { get; set; }

        public string Name { get; set; }

        public int UIdStreet { get; set; }

        public int UIdArea { get; set; }
    }
}
