/*
 * Ribbon commands for the Modbus gateway, with implicit values from Regenerate at zero to
 * ResetSlaveAddress at seven.
 */
namespace FENTATIA.UI.GatewayModbus.Events
{
    public enum GatewayModbusRibbonCommandEnum
    {
        Regenerate,
        Check,
        CreateCsv,
        ReportPdf,
        DriverA,
        DriverB,
        DriverC,
        ResetSlaveAddress,
    }
}
