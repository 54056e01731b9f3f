/*
 * Flat form of one tree node: its own id, its parent's id and its node type.
 */
namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements
{
    public class NodeListItem
    {
        public int ParentId { get; set; }
        public int NodeId { get; set; }
        public NodeTypes NodeType { get; set; }
    }
}
