/*
 * Opens discovery and Modbus import windows. Each call constructs a new window and calls Show on
 * it, so repeated calls open separate windows.
 */
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;
using FENTATIA.UI.Windows.DiscoveryManager;
using FENTATIA.UI.Windows.Import.ModBus;
using System.Collections.Generic;

namespace FENTATIA.UI.Helpers
{
    public static class ViewCommandHelper
    {
        public static void ShowDiscovery()
        {
            DiscoveryManagerWindow discoveryManagerWindow = new DiscoveryManagerWindow();
            discoveryManagerWindow.Show();
        }

        public static void ShowImportModbus(InfoDevice infoDevice)
        {
            ImportManagerWindow importModbusWindows = new ImportManagerWindow(infoDevice);
            importModbusWindows.Show();
        }

        /// <summary>
        /// Despite the import name, this overload passes the model-name list to a new discovery
        /// window rather than opening the import window.
        /// </summary>
        public static void ShowImportModbus(List<ModelNames> mode)
        {
            DiscoveryManagerWindow discoveryManagerWindow = new DiscoveryManagerWindow(mode);
            discoveryManagerWindow.Show();
        }
    }
}
