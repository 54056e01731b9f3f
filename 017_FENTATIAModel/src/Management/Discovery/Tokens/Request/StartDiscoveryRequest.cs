/*
 * Carries the inputs of one discovery run: the network interface, the local address that must be
 * one of its unicast addresses, the model names to keep, and the discovery type that picks the
 * filtering rule.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;

using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Discovery.Tokens.Request
{
  public class StartDiscoveryRequest : TokenRequest
  {
    internal NetworkInterface Net;

    internal IPAddress IpAddress;

    internal List<ModelNames> ModelName;

    internal DiscoverType DiscoverType;

    public StartDiscoveryRequest(NetworkInterface net, IPAddress ipAddress, List<ModelNames> modelName, DiscoverType discoverType)
    {
      Net = net;
      IpAddress = ipAddress;
      ModelName = modelName;
      DiscoverType = discoverType;
    }
  }
}
