using System;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Members combine bitwise; ALL is 7, and NONE (0) is what remains with no bit set.
/// </summary>
[Flags]
public enum SwapTypeBit
{
    SWAP16 = 1,
    SWAP32 = 2,
    SWAP64 = 4,
    NONE = 0,
    ALL = SWAP16 | SWAP32 | SWAP64,
    // Names the Modbus gateway panel gives them.
    Swap16 = SWAP16,
    Swap32 = SWAP32,
    Swap64 = SWAP64,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    Swapped16 = SWAP16, Swapped32 = SWAP32, Swapped64 = SWAP64
}
