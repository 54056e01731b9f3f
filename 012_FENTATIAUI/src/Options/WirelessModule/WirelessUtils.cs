/*
 * Rebuilds a list of id and label pairs for the modules a wireless module can route through, taken
 * from the routing tree of the named network's sub-master through RouteManager.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Responses;

namespace FENTATIA.UI.Options.WirelessModule
{
    static class WirelessUtils
    {
        public static void RefreshRouteComboBox(string network, ObservableCollection<KeyValuePair<int, string>> comboItems, int currentModuleId)
        {
            // The list is cleared first, so an unknown network, a network without a sub-master or
            // a response of another type all leave it empty.
            comboItems.Clear();
            var routeManager = RouteManager.Instance;
            var currentNetwork = Installation.GetInstance().NetRepos.GetNetwork(network);
            if (currentNetwork != null)
            {
                // The routing tree is keyed by its sub-master, as the wizard's routing step builds it.
                var tre = currentNetwork.SubMaster == null ? null : routeManager.ProcessToken(TokenFactory.GetTreeAsListRequest(currentNetwork.SubMaster.UId)) as GetTreeAsListResponse;
                if (tre != null)
                {
                    foreach (var node in tre.NodesList)
                    {
                        // The module being edited is left out so it is never offered as its own
                        // parent.
                        if (node.NodeId != currentModuleId) {
                            var currentTreeModule = Installation.GetInstance()[node.NodeId] as IModule;
                            // Modules not found in the installation, or whose part number is not
                            // routable, are skipped.
                            if (currentTreeModule != null && currentTreeModule.PartNumber.IsWirelessModuleRoutable())
                            {
                                // Sub-master entries stay flush and the others get four leading
                                // spaces, so the combo reads as a parent with children underneath;
                                // each label is the name followed by the formatted SIN in
                                // parentheses.
                                if (currentTreeModule is IModuleSubMasterBase)
                                    comboItems.Add(new KeyValuePair<int, string>(node.NodeId, currentTreeModule.Name + " (" + currentTreeModule.FormattedSin + ")"));
                                else comboItems.Add(new KeyValuePair<int, string>(node.NodeId, "    " + currentTreeModule.Name + " (" + currentTreeModule.FormattedSin + ")"));
                            }
                        }
                    }
                }
            }
        }
    }
}
