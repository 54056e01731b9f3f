using System.Collections.Generic;

namespace FENTATIA.ObjectModel.GatewayModbus
{
    /// <summary>
    /// User data of the Modbus gateway map as the Modbus repository saves and loads it: providers
    /// and objects by key.
    /// </summary>
    public class ModbusModel
    {
        public IDictionary<string, ModbusDataProvider> ProviderList { get; } = new Dictionary<string, ModbusDataProvider>();
        public IDictionary<string, ModbusDataObject> ObjectList { get; } = new Dictionary<string, ModbusDataObject>();
    }
}
