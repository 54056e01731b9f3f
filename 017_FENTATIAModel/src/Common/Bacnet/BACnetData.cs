/*
 * Holds a BACnet device list, a device index and a retry count in static fields shared across the
 * process.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Common.Bacnet
{
    public static class BACnetData
    {
        public static List<Device> Devices;
        public static int DeviceIndex;
        public static uint PacketRetryCount;
    }
}
