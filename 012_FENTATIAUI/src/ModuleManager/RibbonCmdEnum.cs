/*
 * Ribbon commands of the module manager, grouped by prefix into Discovery, Import and Add actions.
 * The values are implicit and run from DiscoveryFull at zero to AddModbusConverterOverTcp at
 * eighteen.
 */
namespace FENTATIA.UI.ModuleManager
{
    public enum RibbonCmdEnum
    {
        DiscoveryFull,
        DiscoveryQuick,
        DiscoveryGwDali2,
        DiscoveryAddAll,
        ImportLora,
        ImportFromExcel,
        ImportFromOtherCntrlFile,
        ImportFromOtherCntrlConnecting,
        AddGatewayDali2,
        AddSubnetRTURS485A,
        AddSubnetRTURS485B,
        AddSubnetSH2MCG24,
        AddSubnetSBP2MCG324,
        AddSubnetSH2DUG24,
        AddSubnetSH2WBU230N,
        AddSubnetUwpmL1,
        AddSubnetUwpmL2,
        AddModbusConverterTcp,
        AddModbusConverterOverTcp,
    }
}
