using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDrivers
{
    public static class ModbusDriversHelper
    {
        /// <summary>
        /// The key a <see cref="DeviceInfo"/> of this driver and configuration is listed under.
        /// </summary>
        public static string DeviceInfo_Get_DeviceKeyHash(DriverInfo driverInfo, DriverConfiguration device)
        {
            return new DeviceInfo(driverInfo, device).DeviceKeyHash;
        }
    }
}
