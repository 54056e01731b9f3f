/*
 * Returns the built InfoDevice with a status text. The status is empty except when an unsupported
 * model is rejected, which also leaves the device null.
 */
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.Management.Discovery.Tokens.Request;

namespace FENTATIA.Model.Management.Discovery.Tokens.Response
{
  public class GetFullInfoDeviceResponse : TokenResponse
  {
    public InfoDevice InfoDevice { get; set; }

    public GetFullInfoDeviceResponse(GetFullInfoDeviceRequest request, InfoDevice infodevice, string status) : base(request)
    {
      InfoDevice = infodevice;
      Status = status;
    }

    public string Status { get; set; }

  }
}
