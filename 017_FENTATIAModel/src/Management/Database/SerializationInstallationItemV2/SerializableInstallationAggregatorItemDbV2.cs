using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Database.SerializationInstallationItemV2
{
    /// <summary>
    /// Serializable item db
    /// </summary>
    [Serializable]
    public class SerializableInstallationAggregatorItemDbV2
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
        [XmlArray("ItemDbs"), XmlArrayItem("ItemDb", typeof(SerializableInstallationItemDbV2))]
        public ArrayList ItemDbs = new ArrayList();
    }

    /// <summary>
    /// Root of the serializable aggregator ItemDb
    /// </summary>
    [XmlRoot("SerializableInstallationAggregatorItemDbRootV2", Namespace = "", IsNullable = false)]
    public class SerializableInstallationAggregatorItemDbRootV2
    {
        /// <summary>
        /// List of serializable AggregatorItemDbs
        /// </summary>
        [XmlArray("AggregatorItemDbs"), XmlArrayItem("AggregatorItemDb", typeof(SerializableInstallationAggregatorItemDbV2))]
        public ArrayList AggregatorItemDbs = new ArrayList();
    }
}
