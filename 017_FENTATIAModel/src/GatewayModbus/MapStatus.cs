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
        ErrorInvalid = 64,

        // Names the register layout check gives them: the scaled range beyond the register type,
        // and the invalid marker inside the range or at the type's limits.
        InfMin = ErrorMin,
        SupMax = ErrorMax,
        InvalidConflictMinMax = ErrorInvalid,
        InvalidConflictRegisterMin = ErrorInvalid,
        InvalidConflictRegisterMax = ErrorInvalid,
        // The Modbus gateway panel's name of it.
        Invalid = ErrorInvalid,
    };
}
