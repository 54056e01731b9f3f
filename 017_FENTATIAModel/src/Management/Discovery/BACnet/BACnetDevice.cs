/*
 * Holds the identity fields read for one BACnet device, and Reset puts every field back to an
 * empty marker: -1 for the vendor identifier, NONE for the model and null for the rest.
 */
using System.Net;

using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Discovery.BACnet
{
  internal class BACnetDevice
  {
    public int VendorIdentifier { get; set; }
    public string ObjectName { get; set; }
    public ModelNames ModelName { get; set; }
    public string FirmwareRevision { get; set; }
    public string ApplicationSoftwareVersion { get; set; }
    public IPAddress IpAddress { get; set; }

    internal void Reset()
    {
      VendorIdentifier = -1;
      ObjectName = null;
      ModelName = ModelNames.NONE;
      FirmwareRevision = null;
      ApplicationSoftwareVersion = null;
      IpAddress = null;
    }
  }
}
