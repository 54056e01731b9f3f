namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Modbus function used to read a variable; the READWRITE_ values stand for a read and a write
/// function pair.
/// </summary>
public enum MODBUS_READ_FN
{
    NONE,
    READ_COIL_STATUS,
    READ_COILS,
    READ_DISCRETE_INPUTS,
    READ_HOLDING_REGISTERS,
    READ_INPUT_REGISTERS,
    READWRITE_HOLDING_REGISTERS,
    READWRITE_SINGLE_HOLDING_REGISTERS,
    READWRITE_MULTIPLE_HOLDING_REGISTERS,
    READWRITE_SINGLE_COIL_STATUS,
    READWRITE_MULTIPLE_COIL_STATUS,
    // Written input registers: a DCT bit variable read with it is an output.
    InputWrite,
    // Names the driver editor gives them, and the further Modbus read functions it offers (read
    // exception status, diagnostics, read FIFO queue).
    READ_EXCEPTION,
    DIAGNOSTICS,
    READ_FIFO_QUEUE,
    HoldingRegisters = READ_HOLDING_REGISTERS,
    READ_WR_HOLDING_REGISTERS = READWRITE_HOLDING_REGISTERS,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    None = NONE, ReadCoil = READ_COILS, ReadInputDiscret = READ_DISCRETE_INPUTS, ReadInputResiter = READ_INPUT_REGISTERS, ReadMultipleRegister = READ_HOLDING_REGISTERS, DugReadMultipleRegisters = 20
}
