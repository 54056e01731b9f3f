/*
 * Six row actions; RowActNonVisible is zero, so it is the default.
 */
namespace FENTATIA.UI.Controls.ModuleDiscovery
{
    public enum AvailableActionNumber { RowActNonVisible, RowActAdd, RowActChangeNetwork, RowActLinkModule, RowResetSinAddress, RowReplaceModule }
}
