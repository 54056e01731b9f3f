/*
 * Wraps the RTU and TCP Modbus connection settings as two optional XML elements.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Management.Driver.Serialization.Connections.Modbus;

namespace FENTATIA.Model.Management.Driver.Serialization.Connections
{
    [Serializable]
    public class SerializableConnection 
    {
        [XmlElement("connection_modbus_rtu")] public SerializableConnectionModbusRtu ConnectionModbusRtu;
        [XmlElement("connection_modbus_tcp")] public SerializableConnectionModbusTcp ConnectionModbusTcp;

        /// <summary>
        /// Both references become null, so XmlSerializer leaves both elements out on the next
        /// write.
        /// </summary>
        internal void Reset()
        {
            ConnectionModbusRtu = null;
            ConnectionModbusTcp = null;
        }
    }
}
