using System.Collections.Generic;

namespace FENTATIA.ObjectModel.GatewayBacnet
{
    /// <summary>
    /// User data of the BACnet gateway map as the BACnet repository saves and loads it: providers
    /// and objects by key.
    /// </summary>
    public class BacnetModel
    {
        public IDictionary<string, BacnetDataProvider> ProviderList { get; } = new Dictionary<string, BacnetDataProvider>();
        public IDictionary<string, BacnetDataObject> ObjectList { get; } = new Dictionary<string, BacnetDataObject>();
    }
}
