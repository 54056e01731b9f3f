using System.Linq;
using System.Reflection;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.Model.ModbusDrivers
{
    /// <summary>
    /// A Modbus driver known to the tool: the driver model, where it was loaded from and the
    /// catalogue information shown for it.
    /// </summary>
    public class DriverInfo
    {
        /// <summary>
        /// An empty <paramref name="driverKeyHash"/> (a driver made in the tool, with no signed file)
        /// takes the driver's own hash.
        /// </summary>
        public DriverInfo(DriverItem driverItem, string driverKeyHash, string driverPath = "")
        {
            DriverItem = driverItem;
            DriverKeyHash = string.IsNullOrEmpty(driverKeyHash) ? driverItem?.DriverHash : driverKeyHash;
            DriverPath = driverPath;
            Name = driverItem?.Name;
        }

        public DriverItem DriverItem { get; }

        /// <summary>Key of the driver in the driver list (the file signature, or the driver hash).</summary>
        public string DriverKeyHash { get; set; }

        /// <summary>Id and version of the driver; with a configuration id it keys a device.</summary>
        public string DriverKey => DriverItem?.DriverKey;

        /// <summary>The driver file, or the resource name of a built-in driver.</summary>
        public string DriverPath { get; set; }

        /// <summary>True for a driver shipped inside this assembly.</summary>
        public bool IsEmbedded => !string.IsNullOrEmpty(DriverPath)
                                  && Assembly.GetExecutingAssembly().GetManifestResourceNames().Contains(DriverPath);

        /// <summary>True while the driver is in use by a module of the project.</summary>
        public bool Used { get; set; }

        /// <summary>True for a driver imported for editing, not yet saved among the custom drivers.</summary>
        public bool IsTemporary { get; set; }

        public string Name { get; set; }

        public string Tag2 { get; set; }

        public string Tag3 { get; set; }

        public string Description { get; set; }

        public string IconPath { get; set; }

        /// <summary>
        /// A copy to edit: the driver model is copied whole (same id, frames included), so editing
        /// the copy leaves this driver as it is.
        /// </summary>
        public DriverInfo GetCopy()
        {
            return new DriverInfo(DriverItem?.GetCopy(DriverItem.IdDriver, true), DriverKeyHash, DriverPath)
            {
                Used = Used,
                IsTemporary = IsTemporary,
                Name = Name,
                Tag2 = Tag2,
                Tag3 = Tag3,
                Description = Description,
                IconPath = IconPath
            };
        }

        public override string ToString() => Name;
    }
}
