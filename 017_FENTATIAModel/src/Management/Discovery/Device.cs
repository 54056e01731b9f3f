/*
 * Describes a device found by discovery: identity strings, model, a publication flag and an IP
 * address, plus its Modbus sub-devices and its Modbus TCP configuration, whose setters are
 * internal.
 */
using System.Collections.Generic;
using System.Net;
using FENTATIA.Model.Management.Common.Device;
using FENTATIA.Model.WorkSpace.Device;

namespace FENTATIA.Model.Management.Discovery
{
    public class Device
    {
        public string ObjectName { get; set; }

        public ModelNames ModelName { get; set; }

        public string FirmwareRevision { get; set; }

        public string ApplicationSoftwareVersion { get; set; }

        public bool IsPublished { get; set; }

        public IPAddress Ip { get; set; }

        public IList<DeviceModbus> ListDevicesModbus { get; internal set; }

        public ConfModbusTcp ConfModbusTcp { get; internal set; }
    }
}
