/*
 * Flat XML-serializable record of one tree node: the id of its parent, its own id, and its node
 * type stored as text.
 */
using System;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.SerializationElements
{
    [Serializable]
    public class SerializableNodeItem
    {
        public int ParentId { get; set; }
        public int NodeId { get; set; }
        public string NodeType { get; set; }
    }
}
