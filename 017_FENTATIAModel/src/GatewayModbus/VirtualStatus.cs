/*
 * Bit-flag status where Ok is 0, meaning no bit is set; for example MapConflict | ErrorMin = 18.
 */
using System;

namespace FENTATIA.Model.GatewayModbus
{
    [Flags]
    public enum VirtualStatus
    {
        Ok = 0,
        Init = 1,
        MapConflict = 2,
        MapLimitUnder = 4,
        MapLimitOver = 8,
        ErrorMin = 16,
        ErrorMax = 32,
        ErrorInvalid = 64
    };
}
