/*
 * XML-serializable form of one routing tree: the root id plus a flat list of its nodes.
 * XmlSerializer writes each node as a Node element inside NodesList.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.SerializationElements
{
    [Serializable]
    public class SerializableRouteTree
    {
        [XmlArray("NodesList")]
        [XmlArrayItem("Node", typeof(SerializableNodeItem))]
        public ArrayList NodesList = new ArrayList();

        public int RootId;

        public void AddNode(SerializableNodeItem item)
        {
            NodesList.Add(item);
        }
    }
}
