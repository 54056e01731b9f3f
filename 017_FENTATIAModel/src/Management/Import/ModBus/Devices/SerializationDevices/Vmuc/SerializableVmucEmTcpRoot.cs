/*
 * Describes the XML shape of a VMUC-EM-TCP export for XmlSerializer: an info block and a map that
 * holds meters, each with its list of variables. The lists are ArrayLists whose item type is fixed
 * by the XmlElement attributes.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Import.ModBus.Devices.SerializationDevices.Vmuc
{
    [XmlRoot("VMUC-EM-TCP", Namespace = "", IsNullable = false)]
    public class SerializableVmucEmTcpRoot
    {
        [XmlElement("info")] public SerializableInfo Info;
        [XmlElement("map")] public SerializableMap Map;
    }

    [Serializable]
    public class SerializableInfo
    {
        [XmlElement("brand")] public string Brand;
        [XmlElement("description")] public string Description;
        [XmlElement("location")] public string Location;
        [XmlElement("property")] public string Property;
        [XmlElement("installer")] public string Installer;
        [XmlElement("installationdate")] public string InstallationDate;
        [XmlElement("generated")] public string Generated;
    }

    [Serializable]
    public class SerializableMap
    {
        /// <summary>
        /// Filled from the totalinstrum element and kept apart from MeterList, so it may differ
        /// from the real number of meter elements.
        /// </summary>
        [XmlElement("totalinstrum")] public int TotaliInstrum;
        /// <summary>
        /// Each repeated meter element becomes a SerializableMeter in this list, which starts empty
        /// so AddMeter works on a new instance.
        /// </summary>
        [XmlElement("meter", typeof(SerializableMeter))] public ArrayList MeterList = new ArrayList();

        public void AddMeter(SerializableMeter meter)
        {
            MeterList.Add(meter);
        }
    }

    [Serializable]
    public class SerializableMeter
    {
        [XmlElement("desc")] public string Desc;
        /// <summary>
        /// Becomes the Modbus device's VirtualAddress in DeserializationVmucHelper.
        /// </summary>
        [XmlElement("addrTCP")] public int AddrTCP;
        [XmlElement("var", typeof(SerializableVar))] public ArrayList VarList = new ArrayList();

        public void AddVar(SerializableVar var)
        {
            VarList.Add(var);
        }
    }

    [Serializable]
    public class SerializableVar
    {
        [XmlElement("varname")] public string Varname;
        /// <summary>
        /// A hexadecimal address that may contain "h", which DeserializationVmucHelper removes
        /// before parsing.
        /// </summary>
        [XmlElement("varaddr")] public string Varaddr;
        [XmlElement("vartype")] public string Vartype;
        [XmlElement("vardesc")] public string Vardesc;
        [XmlElement("unit")] public string Unit;
        /// <summary>
        /// Parsed by XmlSerializer as an XML double, so the decimal separator is always a dot.
        /// </summary>
        [XmlElement("scale")] public double Scale;
    }
}
