/*
 * Base for the XML-serializable Modbus connection settings; it adds a modality string, written as
 * the modality element, to the RTU and TCP variants.
 */
using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Driver.Serialization.Connections.Modbus
{
    [Serializable]
    public class SerializableConnectionModbus : SerializableAbstractConnection
    {        
        private string _modality;

        [XmlElement("modality")]
        public string Modality
        {
            get { return _modality; }
            set { _modality = value; }
        }
    }
}
