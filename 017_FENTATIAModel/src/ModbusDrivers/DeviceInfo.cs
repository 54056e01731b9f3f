using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDrivers
{
    /// <summary>
    /// One device of a driver: a configuration of the driver, keyed by the driver key hash, the
    /// driver key and the configuration id.
    /// </summary>
    public class DeviceInfo
    {
        public DeviceInfo(DriverInfo driverInfo, DriverConfiguration device)
            : this(driverInfo.DriverKey + device.IdDrvConfig.ToString(), driverInfo, device)
        {
        }

        public DeviceInfo(string deviceKey, DriverInfo driverInfo, DriverConfiguration device)
        {
            DeviceKey = deviceKey;
            DriverInfo = driverInfo;
            Device = device;
        }

        public DriverInfo DriverInfo { get; }

        /// <summary>The driver configuration this device stands for.</summary>
        public DriverConfiguration Device { get; }

        public string DeviceKey { get; }

        public string DeviceKeyHash => DriverInfo.DriverKeyHash + DeviceKey;

        /// <summary>
        /// The part number of a module made from this device: its key hash, under which
        /// FactoryModule.GetNewModuleDct finds the device.
        /// </summary>
        public string PartNumber => DeviceKeyHash;

        public override string ToString() => Device?.Name;
    }
}
