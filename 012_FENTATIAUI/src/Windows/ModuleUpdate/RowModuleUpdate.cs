/*
 * A plain row for the module-update tree that raises no change notifications once built. One
 * constructor makes a name-only group row, one makes a driver row from a DriverInfo, and one makes
 * a device row that keeps both the driver and the device.
 */
using System;
using FENTATIA.Model.ModbusDrivers;

namespace FENTATIA.UI.Windows.ModuleUpdate
{
    public class RowModuleUpdate
    {
        public string ParentKey { get; set; }
        public string RowKey { get; set; }
        public string Name { get; set; }
        public string DriverVersion { get; set; }
        public DriverInfo DriverInfo { get; set; }
        public bool IsDriver { get; set; }
        public DeviceInfo DriverDevice { get; set; }
        public string Date { get; set; }

        /// <summary>
        /// A group row: no driver, empty version and IsDriver false.
        /// </summary>
        public RowModuleUpdate(string rowKey, string parentKey, string name)
        {
            RowKey = rowKey;
            ParentKey = parentKey;
            DriverInfo = null;
            Name = name;
            DriverVersion = "";
            IsDriver = false;
        }

        public RowModuleUpdate(string rowKey, string parentKey, DriverInfo driverInfo)
        {
            RowKey = rowKey;
            ParentKey = parentKey;
            DriverInfo = driverInfo;
            Name = DriverInfo.Name;
            // When DriverItem is null, the version becomes null and Date stays unset.
            DriverVersion = DriverInfo.DriverItem?.Version;
            IsDriver = true;

            if (DriverInfo.DriverItem != null)
            {
                // DriverDate is read as Unix seconds and converted to the UTC clock time without
                // offset, then formatted with the current culture; for example, 0 gives midnight
                // on 1 January 1970.
                DateTime dateTime = DateTimeOffset.FromUnixTimeSeconds(DriverInfo.DriverItem.DriverDate).DateTime;
                Date = dateTime.ToString();
            }
        }

        public RowModuleUpdate(string rowKey, string parentKey, DriverInfo driverInfo, DeviceInfo deviceInfo)
        {
            RowKey = rowKey;
            ParentKey = parentKey;
            DriverInfo = driverInfo;
            // The name comes from the device, not the driver, and no Date is set.
            Name = deviceInfo.Device.Name;
            DriverVersion = DriverInfo.DriverItem.Version;
            IsDriver = true;
            DriverDevice = deviceInfo;
        }
    }
}
