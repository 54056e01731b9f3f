namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// MODBUS_TCP is 0 and MODBUS_OVERTCP is 1, by declaration order.
/// </summary>
public enum ModbusTcpProtocolTypeEnum
{
    MODBUS_TCP,
    MODBUS_OVERTCP,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    ModbusTcp = MODBUS_TCP, ModbusOverTcp = MODBUS_OVERTCP
}
