/*
 * Top-level XML document element holding the serialized routing trees. Each SerializableRouteTree
 * passed to AddRootTree is written as a RootTree element inside RootTrees, and it is the only item
 * type declared for that list.
 */
using System.Collections;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.SerializationElements
{
    [XmlRoot("SerializableRouteTreeRoot", Namespace = "", IsNullable = false)]
    public class SerializableRouteTreeRoot
    {
        [XmlArray("RootTrees")]
        [XmlArrayItem("RootTree", typeof(SerializableRouteTree))]
        public ArrayList RootTrees = new ArrayList();

        public void AddRootTree(SerializableRouteTree template)
        {
            RootTrees.Add(template);
        }
    }
}
