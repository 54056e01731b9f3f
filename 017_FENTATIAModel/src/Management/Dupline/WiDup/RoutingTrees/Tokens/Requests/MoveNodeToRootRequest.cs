/*
 * Request to move the node mapped to MappedElementId under the root RootDestElementId, together
 * with the node type it is given there. The destination is the only root this request carries, so
 * no source root is named.
 */
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class MoveNodeToRootRequest : TokenRequest
    {
        public MoveNodeToRootRequest(int rootDestElementId, int mappedElementId, NodeTypes nodeType)
        {
            RootDestElementId = rootDestElementId;
            MappedElementId = mappedElementId;
            NodeType = nodeType;
        }

        public int RootDestElementId { get; private set; }

        public int MappedElementId { get; private set; }

        public TreeElements.NodeTypes NodeType { get; private set; }
    }
}
