/*
 * Panel kinds of the main view; the numbers in the names are not the values, which run from zero
 * to six.
 */
namespace FENTATIA.UI.MainView
{
    public enum PanelTypeEnum
    {
        P00_MainPanel,
        P00_MainPanelFunctiion,
        P02_ModuleManager,
        P03_FunctionManager,
        P05_GatewayBacnet,
        P06_GatewayModbus,
        P08_ReturnBack,
    }
}
