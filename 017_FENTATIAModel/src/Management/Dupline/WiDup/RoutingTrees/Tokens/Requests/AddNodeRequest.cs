/*
 * Request to add a node to the tree under RootElementId. It carries the element id the node maps
 * to, the node's type, and an optional parent id, and the private setters mean all of these are
 * fixed in the constructor.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.Tokens.Requests
{
    public class AddNodeRequest : TokenRequest
    {
        public AddNodeRequest(int rootElementId, int mappedElementId, TreeElements.NodeTypes nodeType,
            int? parentElementId = null)
        {
            RootElementId = rootElementId;
            MappedElementId = mappedElementId;
            ParentElementId = parentElementId;
            NodeType = nodeType;
        }
        public int RootElementId { get; private set; }

        public int MappedElementId { get; private set; }

        /// <summary>
        /// Null when the caller supplied no parent.
        /// </summary>
        public int? ParentElementId { get; private set; }

        public TreeElements.NodeTypes NodeType { get; private set; }
    }
}
