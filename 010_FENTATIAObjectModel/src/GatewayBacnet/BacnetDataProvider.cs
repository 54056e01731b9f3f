namespace FENTATIA.ObjectModel.GatewayBacnet
{
    /// <summary>
    /// Saved data of one BACnet provider.
    /// </summary>
    public class BacnetDataProvider
    {
        public string Key { get; set; }
    }
}
