namespace FENTATIA.ObjectModel.GatewayBacnet
{
    /// <summary>
    /// One published object of the BACnet gateway as the controller reads it from
    /// installation_bacnet.json; Note is the key of the state texts in the file's Enums.
    /// </summary>
    public class BacnetXmlObjectJson
    {
        public int ObjectType { get; set; }
        public int Instance { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int OwnerId { get; set; }
        public string AssetName { get; set; }
        public string AssetTag { get; set; }
        public int Priority { get; set; }
        public int UnitCode { get; set; }
        public double Resolution { get; set; }
        public double Mul { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
        public bool CovEnable { get; set; }
        public double Cov { get; set; }
        public int Note { get; set; }
    }
}
