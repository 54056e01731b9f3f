namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Modbus function used to write a variable.
/// </summary>
public enum MODBUS_WRITE_FN
{
    NONE,
    FORCE_SINGLE_COIL,
    FORCE_MULTIPLE_COILS,
    PRESET_SINGLE_REGISTER,
    PRESET_MULTIPLE_REGISTER,
    WRITE_SINGLE_COIL,
    WRITE_MULTIPLE_COILS,
    WRITE_SINGLE_HOLDING_REGISTER,
    WRITE_MULTIPLE_HOTDING_REGISTERS,
    WRITE_DUG,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    None = NONE, WriteSingleRegister = WRITE_SINGLE_HOLDING_REGISTER, WriteMultipleRegister = WRITE_MULTIPLE_HOTDING_REGISTERS, WriteMultipleCoil = WRITE_MULTIPLE_COILS, DugWriteMultipleRegisters = WRITE_DUG
}
