using System;
using System.Collections.Generic;

namespace FENTATIA.UI.Controls.DisasterRecovery.Common
{
    /// <summary>
    /// The controller's backup storage devices as its status reports them: one entry for every
    /// device, present (Enabled) or not, with the operation it is running.
    /// </summary>
    public class StorageInfo
    {
        public StorageInfo()
        {
            StorageDevice = new Dictionary<StorageDeviceEnum, StorageDeviceInfo>();
            foreach (StorageDeviceEnum device in Enum.GetValues(typeof(StorageDeviceEnum)))
            {
                StorageDevice[device] = new StorageDeviceInfo();
            }
        }

        public IDictionary<StorageDeviceEnum, StorageDeviceInfo> StorageDevice { get; }
    }

    /// <summary>
    /// One storage device: whether it is present and the operation running on it.
    /// </summary>
    public class StorageDeviceInfo
    {
        public bool Enabled { get; set; }

        public RunningOperationEnum RunningOperation { get; set; }
    }
}
