/*
 * Baud rate choices stored as ordinals, not rates: GTBR110 is 0, GTBR9600 is 7 and GTBR256000 is
 * 12. Each BPS_ alias shares its GTBR value, so the two name sets convert into each other with no
 * mapping.
 */
namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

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
    GTBR256000,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    BPS_110 = GTBR110, BPS_150 = GTBR150, BPS_300 = GTBR300, BPS_600 = GTBR600, BPS_1200 = GTBR1200, BPS_2400 = GTBR2400, BPS_4800 = GTBR4800, BPS_9600 = GTBR9600, BPS_19200 = GTBR19200, BPS_38400 = GTBR38400, BPS_57600 = GTBR57600, BPS_115200 = GTBR115200, BPS_256000 = GTBR256000
}
