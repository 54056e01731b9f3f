/*
 * Builds the two discovery request tokens, passing each argument through unchanged.
 * DiscoveryManager's OnProcessToken dispatches on exactly these two request types and returns null
 * for any other type.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery.Tokens.Request;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Discovery
{
  public class TokenFactory
  {
    public static TokenRequest StartDiscovery(NetworkInterface net, IPAddress address, List<ModelNames> modelName, DiscoverType discoverType)
    {
      return new StartDiscoveryRequest(net, address, modelName, discoverType);
    }

    public static TokenRequest GetFullInfoDevice(InfoDevice infoDevice)
    {
      return new GetFullInfoDeviceRequest(infoDevice);
    }
  }
}
