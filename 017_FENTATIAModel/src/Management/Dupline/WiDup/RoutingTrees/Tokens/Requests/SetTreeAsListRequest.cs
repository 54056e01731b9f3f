/*
 * Request carrying a flat node list to set as the tree of RootId. It keeps the caller's list
 * reference rather than a copy, so later changes to that list are visible through NodesList.
 */
using System.Collections.Generic;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class SetTreeAsListRequest : TokenRequest
    {
        public SetTreeAsListRequest(int rootId, IList<NodeListItem> treeNodes)
        {
            NodesList = treeNodes;
            RootId = rootId;
        }

        public int RootId { get; private set; }

        public IList<NodeListItem> NodesList { get; private set; }
    }
}
