namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Values are positions, not rates: GTBR110 is 0, GTBR9600 is 7, GTBR256000 is 12.
/// </summary>
public enum GatewayBaudrate
{
    GTBR110,
    GTBR150,
    GTBR300,
    GTBR600,
    GTBR1200,
    GTBR2400,
    GTBR4800,
    GTBR9600,
    GTBR19200,
    GTBR38400,
    GTBR57600,
    GTBR115200,
    GTBR256000
}
