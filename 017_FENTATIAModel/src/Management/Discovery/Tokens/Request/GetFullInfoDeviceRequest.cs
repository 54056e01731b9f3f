/*
 * Carries one InfoDevice to DiscoveryManager, which answers with a null device when this field is
 * null.
 */
using FENTATIA.Model.Management.Common.Device;


namespace FENTATIA.Model.Management.Discovery.Tokens.Request
{
  public class GetFullInfoDeviceRequest : TokenRequest
  {
    internal InfoDevice InfoDevice;

    public GetFullInfoDeviceRequest(InfoDevice infoDevice)  
    {
      InfoDevice = infoDevice;
    }
  }
}
