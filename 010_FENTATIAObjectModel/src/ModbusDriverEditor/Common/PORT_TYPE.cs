namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// RS232 comes after ETHERNET, so its value is 2, not 1.
/// </summary>
public enum PORT_TYPE
{
    RS485,
    ETHERNET,
    RS232,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    TCP = ETHERNET
}
