/*
 * Serializes a list of map items under map_items, each written as map_item, plus an optional
 * virtual id.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Driver.Serialization.Elements.Modbus
{

    [Serializable]
    public class SerializableModBusMap
    {
        /// <summary>
        /// The ArrayList is untyped, so XmlArrayItem has to name SerializableMapItem for
        /// XmlSerializer to read and write the items.
        /// </summary>
        [XmlArray("map_items")]
        [XmlArrayItem("map_item", typeof(SerializableMapItem))]
        public ArrayList MapItemList = new ArrayList();

        [XmlElement("virtual_id")]
        public int? VirtualId;

        /// <summary>
        /// Appends with no check for duplicates or null.
        /// </summary>
        public void AddMapItem(SerializableMapItem mapItem)
        {
            MapItemList.Add(mapItem);
        }
    }
}
