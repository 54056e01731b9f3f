namespace FENTATIA.ObjectModel.GatewayBacnet
{
    /// <summary>
    /// Saved user choices of one BACnet object (keyed by its key name).
    /// </summary>
    public class BacnetDataObject
    {
        public string Key { get; set; }
        public bool OverwriteBacnetObject { get; set; }
        public int InstanceAuto { get; set; }
        public int InstanceUser { get; set; }
        public bool OverwriteInstance { get; set; }
        public int Priority { get; set; }
        public bool CovEnable { get; set; }
        public double Cov { get; set; }
        public bool Published { get; set; }
    }
}
