namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// MODBUS_TCP is 0 and MODBUS_OVERTCP is 1, by declaration order.
/// </summary>
public enum ModbusTcpProtocolTypeEnum
{
    MODBUS_TCP,
    MODBUS_OVERTCP
}
