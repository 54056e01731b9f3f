using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Database.SerializationInstallationItem
{
    /// <summary>
    /// Serializable item db
    /// </summary>
    [Serializable]
    public class SerializableInstallationAggregatorItemDb
    {
        /// <summary>
        /// Uid of the component ie Function or Module
        /// </summary>
        public int UId;

        /// <summary>
        /// Name of the component ie Function or Module
        /// </summary>
        public String Name;

        /// <summary>
        /// Define if the resource is published or not.
        /// </summary>
        public bool IsPublished;

        /// <summary>
        /// List of ItemDbs
        /// </summary>
        [XmlArray("ItemDbs"), XmlArrayItem("ItemDb", typeof(SerializableInstallationItemDb))]
        public ArrayList ItemDbs = new ArrayList();
    }

    /// <summary>
    /// Root of the serializable aggregator ItemDb
    /// </summary>
    [XmlRoot("SerializableInstallationAggregatorItemDbRoot", Namespace = "", IsNullable = false)]
    public class SerializableInstallationAggregatorItemDbRoot
    {
        /// <summary>
        /// List of serializable AggregatorItemDbs
        /// </summary>
        [XmlArray("AggregatorItemDbs"), XmlArrayItem("AggregatorItemDb", typeof(SerializableInstallationAggregatorItemDb))]
        public ArrayList AggregatorItemDbs = new ArrayList();
    }
}
