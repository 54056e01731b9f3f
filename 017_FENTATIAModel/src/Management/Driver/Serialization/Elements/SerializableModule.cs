/*
 * A serializable module element with the same shape as a function: a location id and its own
 * Modbus map.
 */
using System;
using System.Xml.Serialization;
using FENTATIA.Model.Management.Driver.Serialization.Elements.Modbus;

namespace FENTATIA.Model.Management.Driver.Serialization.Elements
{
    [Serializable]
    public class SerializableModule : SerializableAbstractElement
    {
        [XmlElement("location_id")] public int LocationId;
        [XmlElement("modbus_map")] public SerializableModBusMap ModbusMap;
    }
}
