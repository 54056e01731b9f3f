using System;

namespace FENTATIA.Model.GatewayModbus
{
    /// <summary>
    /// Independent bits; Ok is zero, meaning no bit is set.
    /// </summary>
    [Flags]
    public enum MapStatus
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
