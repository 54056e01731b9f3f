/*
 * Request to create a root. Unlike AddNodeRequest it takes only the root id, and its constructor
 * always sets NodeType to NodeTypes.Root, so callers cannot pick another type.
 */
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class AddRootRequest : TokenRequest
    {
        public AddRootRequest(int rootElementId)
        {
            RootElementId = rootElementId;
            NodeType = TreeElements.NodeTypes.Root;
        }

        public int RootElementId { get; private set; }

        public TreeElements.NodeTypes NodeType { get; private set; }
    }
}
