/*
 * XML-serializable Modbus TCP settings: a port, an enable flag and an id, each written as its own
 * element.
 */
using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Driver.Serialization.Connections.Modbus
{
    [Serializable]
    public class SerializableConnectionModbusTcp : SerializableConnectionModbus
    {
        [XmlElement("tcp_port")] public int TcpPort;
        [XmlElement("tcp_enabled")] public bool TcpEnabled;
        [XmlElement("tcp_id")] public int TcpId;

        /// <summary>
        /// Marks the port and id unset with -1 and disables TCP; Modality is not cleared.
        /// </summary>
        public void Reset()
        {
            TcpEnabled = false;
            TcpId = -1;
            TcpPort = -1;
        }

    }
}
