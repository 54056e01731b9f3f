namespace FENTATIA.UI.Reports
{
    /// <summary>
    /// One row of the subnets' energy usage report: a module on its subnet and the bus current it
    /// draws; a subnet's total row has no part number.
    /// </summary>
    public class SubnetEnergyEntry
    {
        public SubnetEnergyEntry(string subnet, string partNumber, string name, string sin, string consumption)
        {
            Subnet = subnet;
            PartNumber = partNumber;
            ModName = name;
            Sin = sin;
            Consumption = consumption;
        }

        public string Subnet { get; set; }
        public string PartNumber { get; set; }
        public string ModName { get; set; }
        public string Sin { get; set; }
        public string Consumption { get; set; }
    }
}
