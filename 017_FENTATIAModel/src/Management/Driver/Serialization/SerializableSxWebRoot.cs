using System;
using System.Xml.Serialization;
using FENTATIA.Model.Management.Driver.Serialization.Connections;

namespace FENTATIA.Model.Management.Driver.Serialization
{
    /// <summary>
    /// Root of a driver file that an SH2WEB24 device exports: its configuration, with the
    /// connection the device answers on. The XML names are chosen: no file gives the format.
    /// </summary>
    [XmlRoot("sx_web", Namespace = "", IsNullable = false)]
    public class SerializableSxWebRoot
    {
        [XmlElement("config_info")] public SerializableConfigInfo ConfigInfo;
    }

    [Serializable]
    public class SerializableConfigInfo
    {
        [XmlElement("connection")] public SerializableConnection Connection;
    }
}
