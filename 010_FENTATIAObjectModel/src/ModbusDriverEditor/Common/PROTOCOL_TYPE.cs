namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Protocol of a driver; it decides the port type (TCP on Ethernet, RTU on RS485).
/// </summary>
public enum PROTOCOL_TYPE
{
    // No protocol chosen; the database never holds it.
    NONE = -1,
    MODBUS_RTU,
    MODBUS_TCP,
    // Names the Modbus gateway panel gives them (the gateway is read over its serial port or as a TCP slave).
    RTU_SERIAL = MODBUS_RTU,
    TCP_IP_SLAVE = MODBUS_TCP,
    // The names the driver editor and the driver test give them (plain Modbus being the serial one).
    MODBUS_TCP_IP = MODBUS_TCP,
    MODBUS = MODBUS_RTU,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    CPC_ITO = 2
}
