/*
 * Adds two shortcut calls to DiscoveryManager. Each one builds a request token through
 * TokenFactory from its arguments and passes it to ProcessToken. The result is cast with as, so a
 * response of any other type comes back as null rather than throwing, and callers must check for
 * null.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery.Tokens.Response;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Discovery
{
    public static class DiscoveryExtensions
    {
        public static GetFullInfoDeviceResponse ProcessGetFullInfoDevice(this DiscoveryManager manager, InfoDevice infoDevice)
        {
            var token = TokenFactory.GetFullInfoDevice(infoDevice);
            return manager.ProcessToken(token) as GetFullInfoDeviceResponse;
        }

        public static StartDiscoveryResponse ProcessStartDiscovery(this DiscoveryManager manager, NetworkInterface net, IPAddress address, List<ModelNames> modelName, DiscoverType discoverType)
        {
            var token = TokenFactory.StartDiscovery(net, address, modelName, discoverType);
            return manager.ProcessToken(token) as StartDiscoveryResponse;
        }
    }
}
