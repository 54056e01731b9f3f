namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// One row of the bill of materials: a part number, its family and how many the project holds.
    /// </summary>
    public class BillOfMaterialsEntry
    {
        public BillOfMaterialsEntry(string family, string partNumber, string quantity)
        {
            Family = family;
            PartNumber = partNumber;
            Quantity = quantity;
        }

        public string Family { get; set; }
        public string PartNumber { get; set; }
        public string Quantity { get; set; }
    }
}
