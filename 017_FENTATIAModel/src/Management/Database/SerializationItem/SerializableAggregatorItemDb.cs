using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Database.SerializationItem
{
    /// <summary>
    /// Serializable item db
    /// </summary>
    [Serializable]
    public class SerializableAggregatorItemDb
    {
        /// <summary>
        /// Uid of the component ie Function or Module
        /// </summary>
        [XmlElement(ElementName = "uid")]
        public int UId;

        /// <summary>
        /// Name of the component ie Function or Module
        /// </summary>
        [XmlElement(ElementName = "name")]
        public String Name;

        /// <summary>
        /// List of ItemDbs
        /// </summary>
        [XmlArray("items"), XmlArrayItem("item", typeof(SerializableItemDb))]
        public ArrayList ItemDbs = new ArrayList();
    }

    /// <summary>
    /// Root of the serializable aggregator ItemDb
    /// </summary>
    [XmlRoot("database", Namespace = "", IsNullable = false)]
    public class SerializableAggregatorItemDbRoot
    {
        /// <summary>
        /// List of serializable AggregatorItemDbs
        /// </summary>
        [XmlArray("aggregators_item"), XmlArrayItem("aggregator_item", typeof(SerializableAggregatorItemDb))]
        public ArrayList AggregatorItemDbs = new ArrayList();
    }
}
