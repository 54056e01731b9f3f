using System.Net;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// The connection details of a controller the user names by address or host name, to import
    /// its Modbus driver.
    /// </summary>
    public static class InfoDeviceHelper
    {
        /// <summary>
        /// The device is taken as a Smart Dupline web controller (the controllers this import is
        /// offered for), reached over SFTP; the text is its IP address when it reads as one, else
        /// its host name.
        /// </summary>
        public static InfoDevice GetInfoDeviceFromIpOrHostName(string ipOrHostname)
        {
            if (IPAddress.TryParse(ipOrHostname, out var ipAddress))
            {
                return FactoryInfoDevice.GetInfoDevice(ModelNames.SH2WEB24, ipAddress, CommunicationProtocol.Sftp, ipOrHostname);
            }

            return FactoryInfoDevice.GetInfoDevice(ModelNames.SH2WEB24, ipOrHostname, CommunicationProtocol.Sftp, ipOrHostname);
        }
    }
}
