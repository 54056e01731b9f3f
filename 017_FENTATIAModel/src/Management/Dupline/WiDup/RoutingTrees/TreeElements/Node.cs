/*
 * In-memory tree node that knows its type, the element id it maps to, its parent, and its children
 * in Leafs. AddLeaf links both ways by appending the child and setting the child's Parent to this
 * node, while RemoveLeaf only drops the list entry. Nodes of type Leaf ignore both calls.
 */
using System.Collections.Generic;
using System.Linq;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements
{
    public class Node
    {
        private Node _parent;

        public Node(NodeTypes nodeType, int mappedElement)
        {
            NodeType = nodeType;
            MappedElementId = mappedElement;
            _parent = null;
            Leafs = new List<Node>();
        }

        public NodeTypes NodeType { get; private set; }
        public IList<Node> Leafs { get; private set; }

        public void AddLeaf(Node leafToAdd)
        {
            if (NodeType == NodeTypes.Leaf) return;
            //controllo se non ha delle figlie con lo stesso MappedElementId
            if (!Leafs.Any(l => l.MappedElementId == leafToAdd.MappedElementId))
            {
                // A child whose MappedElementId is already present is skipped without notice. For
                // example, with children mapped to 3 and 5, adding another node mapped to 5 leaves
                // Leafs unchanged and that node's Parent untouched.
                Leafs.Add(leafToAdd);
                leafToAdd.Parent = this;
            }
        }

        public void RemoveLeaf(Node leafToRemove)
        {
            if (NodeType == NodeTypes.Leaf) return;
            // This matches by reference, not by MappedElementId, because Node does not override
            // Equals; the removed node keeps its Parent.
            if (Leafs.Contains(leafToRemove))
                Leafs.Remove(leafToRemove);
        }

        public Node Parent
        {
            get { return _parent; }
            // Assignments are ignored while NodeType equals the enum's default (zero) value, so
            // such a node's Parent stays null even after AddLeaf.
            set { if (NodeType != default(NodeTypes)) _parent = value; }
        }

        public int MappedElementId { get; private set; }
    }
}
