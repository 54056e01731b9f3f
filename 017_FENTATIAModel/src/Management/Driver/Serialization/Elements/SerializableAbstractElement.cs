/*
 * Common serializable base for locations, modules and functions, giving each a unique id, a family
 * and a name element.
 */
using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Driver.Serialization.Elements
{
    [Serializable]
    public abstract class SerializableAbstractElement
    {
        [XmlElement("unique_id")] public int UniqueId;

        [XmlElement("family")]
        public string Family { get; set; }

        [XmlElement("name")]
        public string Name { get; set; }
    }
}
