/*
 * BACnet mapping status; IN_CONFLICT is another name for MapConflict (2).
 */
using System;

namespace FENTATIA.Model.GatewayBacnet
{
    [Flags]
    public enum MapStatus
    {
        NA = 0,
        Ok = 1,
        MapConflict = 2,
        IN_CONFLICT = MapConflict,
        OverRange = 3
    }
}
