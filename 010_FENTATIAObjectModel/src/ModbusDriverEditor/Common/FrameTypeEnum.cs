using System;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Bits of a frame's type as CalculationFrame.FrameTypeCalc adds them: 4 for a register read, 8 for
/// a write (a read-write single register frame is 13, 1 + 4 + 8).
/// </summary>
[Flags]
public enum FrameTypeEnum
{
    READ = 4,
    WRITE = 8
}
