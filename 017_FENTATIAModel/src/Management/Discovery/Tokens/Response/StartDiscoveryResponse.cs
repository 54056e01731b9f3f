/*
 * Holds the filtered device list and a status text. The list is null when the interface or address
 * was missing, and the status then carries that warning.
 */
using System.Collections.Generic;

using FENTATIA.Model.Management.Common.Device;

namespace FENTATIA.Model.Management.Discovery.Tokens.Response
{
  public class StartDiscoveryResponse : TokenResponse
  {
    public IList<InfoDevice> ListInfoDevice;

    public string DiscoveryStatus;

    public StartDiscoveryResponse(TokenRequest request, IList<InfoDevice> listInfoDevice, string discoveryStatus) : base(request)
    {
      ListInfoDevice = listInfoDevice;
      DiscoveryStatus = discoveryStatus;
    }
  }
}
