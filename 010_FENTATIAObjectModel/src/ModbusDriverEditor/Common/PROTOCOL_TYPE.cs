namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Protocol of a driver; it decides the port type (TCP on Ethernet, RTU on RS485).
/// </summary>
public enum PROTOCOL_TYPE
{
    MODBUS_RTU,
    MODBUS_TCP
}
