using FENTATIA.Model.Management.Common.Device;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.Tokens.Request
{
    /// <summary>
    /// Reads the driver file of the device (VMUC or SH2WEB24) into the import.
    /// </summary>
    public class ImportDevicesRequest : TokenRequest
    {
        public ImportDevicesRequest(InfoDevice device)
        {
            Device = device;
        }

        public InfoDevice Device { get; }
    }
}
