namespace FENTATIA.Model.Management.Import.LoRa.LoRaObjects
{
    /// <summary>
    /// Radio region of a LoRa network; each region has its own sub-master model and frequencies.
    /// </summary>
    public enum RegionEnum
    {
        NorthAmerica = 1, US915 = NorthAmerica,
        EU863 = 3, EU868 = EU863,
    }

    public static class RegionEnumExtensions
    {
        /// <summary>
        /// Part number of the LoRa sub-master (master generator) that serves the region.
        /// </summary>
        public static string PartNumberSubmasterLoRa(this RegionEnum region)
        {
            return region == RegionEnum.NorthAmerica ? "UWPMM1UL2X" : "UWPMM1UL1X";
        }
    }
}
