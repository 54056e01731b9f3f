/*
 * Object model that XmlSerializer reads from and writes to a modbus_configuration document.
 * ModbusRoot holds the master section, the slave section and a local object table. The master
 * holds its interfaces and shared frames, and each interface holds its connection settings,
 * devices, remote variables, instruments and shared frames; each device in turn holds its register
 * variables. Collections are untyped ArrayLists whose XmlArray and XmlArrayItem attributes name
 * the wrapper element, the item element and the one item type mapped to it. The Add helpers only
 * append to those lists, so callers build the tree top-down before serializing it.
 */
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Serializations.ModbusConfiguration
{
    /// <summary>
    /// Content of the modbus_master element. Both lists start empty rather than null, so their
    /// wrappers are still written when nothing has been added.
    /// </summary>
    public class Master
    {

        /// <summary>
        /// Entries are expected to be MasterInterface instances, the only type declared for the
        /// master_interface item.
        /// </summary>
        [XmlArray("master_interfaces")]
        [XmlArrayItem("master_interface", typeof(MasterInterface))]
        public ArrayList MasterInterface = new ArrayList();

        [XmlArray("shared_frames")]
        [XmlArrayItem("frame", typeof(SharedFrame))]
        public ArrayList SharedFrames = new ArrayList();
        public void AddMasterInterface(MasterInterface masterInterface)
        {
            MasterInterface.Add(masterInterface);
        }

        internal void AddSharedFrame(SharedFrame sharedFrame)
        {
            SharedFrames.Add(sharedFrame);
        }
    }

    /// <summary>
    /// Settings under an interface's connection_data element. ConsecutiveTimeout and
    /// AttemptInterval are kept and written as plain text, while the other timings are integers, so
    /// non-numeric text in those integer elements makes deserialization fail.
    /// </summary>
    public class MasterConnectionData
    {

        [XmlElement(ElementName = "type")]
        public string Type;

        [XmlElement(ElementName = "id")]
        public int Id;

        [XmlElement(ElementName = "ip_address")]
        public string IpAddress;

        [XmlElement(ElementName = "port")]
        public int Port;

        [XmlElement(ElementName = "request_interval")]
        public int RequestInterval;

        [XmlElement(ElementName = "consecutive_timeout")]
        public string ConsecutiveTimeout;

        [XmlElement(ElementName = "attempt_interval")]
        public string AttemptInterval;

        [XmlElement(ElementName = "response_timeout")]
        public int ResponseTimeout;

        [XmlElement(ElementName = "response_word_order")]
        public string ResponseWordOrder;

        [XmlElement(ElementName = "name")]
        public string Name;

    }

    public class MasterDevice
    {

        [XmlArray("vars")]
        [XmlArrayItem("var", typeof(MasterDeviceVar))]
        public ArrayList MasterDeviceVars = new ArrayList();

        [XmlElement(ElementName = "id")]
        public int InstrumentId;

        [XmlElement(ElementName = "display_name")]
        public string DisplayName;

        [XmlElement(ElementName = "modbus_address")]
        public int ModbusAddress;

        [XmlElement(ElementName = "location_id")]
        public int LocationId;

        [XmlElement(ElementName = "part_number")]
        public string PartNumber;

        [XmlElement(ElementName = "part_number_display")]
        public string PartNumberDisplay;

        [XmlElement(ElementName = "protocol_id")]
        public int ProtocolId;

        [XmlElement(ElementName = "port_id")]
        public int PortId;

        internal void AddVar(MasterDeviceVar masterDeviceVar)
        {
            MasterDeviceVars.Add(masterDeviceVar);
        }
    }
    /// <summary>
    /// Register variable in an interface's shared_vars list. It has the same elements as
    /// MasterDeviceVar plus slave_id; a MasterDeviceVar has no such element and sits inside a
    /// device that has its own modbus_address.
    /// </summary>
    public class RemoteVar
    {
        [XmlElement(ElementName = "name")]
        public string Name;

        [XmlElement(ElementName = "function_code")]
        public int FunctionCode;

        [XmlElement(ElementName = "register_address")]
        public int RegisterAddress;

        [XmlElement(ElementName = "num_words")]
        public int NumWords;

        [XmlElement(ElementName = "object_type")]
        public string ObjectType;

        [XmlElement(ElementName = "signal_id")]
        public int SignalId;

        /// <summary>
        /// Nullable, so an absent invalid value stays distinct from zero.
        /// </summary>
        [XmlElement(ElementName = "invalid_value")]
        public int? InvalidValue;

        [XmlElement(ElementName = "slave_id")]
        public int SlaveId;
    }

    /// <summary>
    /// Register variable listed under a device's vars element, appended through
    /// MasterDevice.AddVar.
    /// </summary>
    public class MasterDeviceVar
    {
        [XmlElement(ElementName = "name")]
        public string Name;

        [XmlElement(ElementName = "function_code")]
        public int FunctionCode;

        [XmlElement(ElementName = "register_address")]
        public int RegisterAddress;

        [XmlElement(ElementName = "num_words")]
        public int NumWords;

        [XmlElement(ElementName = "object_type")]
        public string ObjectType;

        [XmlElement(ElementName = "signal_id")]
        public int SignalId;

        [XmlElement(ElementName = "invalid_value")]
        public int? InvalidValue;

    }
    /// <summary>
    /// One master_interface element. The four lists start empty and are filled through the internal
    /// Add methods, while MasterConnectionData stays null until it is assigned.
    /// </summary>
    public class MasterInterface
    {

        [XmlArray("devices")]
        [XmlArrayItem("device", typeof(MasterDevice))]
        public ArrayList MasterDevices = new ArrayList();

        [XmlElement(ElementName = "connection_data")]
        public MasterConnectionData MasterConnectionData;

        [XmlElement(ElementName = "connection_type")]
        public string ConnectionType;

        [XmlArray("shared_vars")]
        [XmlArrayItem("var", typeof(RemoteVar))]
        public ArrayList RemoteVars = new ArrayList();

        [XmlArray("instruments")]
        [XmlArrayItem("instrument", typeof(InstrumentDct))]
        public ArrayList Instruments = new ArrayList();

        [XmlArray("shared_frames")]
        [XmlArrayItem("frame", typeof(SharedFrame))]
        public ArrayList SharedFrames = new ArrayList();
        internal void AddMasterDevice(MasterDevice masterInterface)
        {
            MasterDevices.Add(masterInterface);
        }
        internal void AddRemoteVar(RemoteVar remoteVar)
        {
            RemoteVars.Add(remoteVar);
        }

        internal void AddInstrument(InstrumentDct instrumentDct)
        {
            Instruments.Add(instrumentDct);
        }

        /// <summary>
        /// XmlSerializer finds this method by naming convention and calls it before writing
        /// ConnectionType; returning false for null or empty text leaves connection_type out.
        /// </summary>
        public bool ShouldSerializeConnectionType()
        {
            //don't want to write connection type as a "type" element in xml. If this is the case use type element name with "type" in connection data element.
            return !string.IsNullOrEmpty(ConnectionType);
        }

        internal void AddSharedFrame(SharedFrame sharedFrame)
        {
            SharedFrames.Add(sharedFrame);
        }
    }


    class MasterSharedFrames
    {
    }

    /// <summary>
    /// Type to hand to XmlSerializer. The document element is modbus_configuration with an empty
    /// namespace, and the master, slave and local object table are its children.
    /// </summary>
    [XmlRootAttribute("modbus_configuration", Namespace = "", IsNullable = false)]
    public class ModbusRoot
    {

        [XmlElement(ElementName = "modbus_master")]
        public Master Master;

        [XmlElement(ElementName = "modbus_slave")]
        public Slave Slave;

        /// <summary>
        /// Entries are expected to be LocalObject instances, written as local_object items.
        /// </summary>
        [XmlArray("local_object_table")]
        [XmlArrayItem("local_object", typeof(LocalObject))]
        public ArrayList LocalObjects = new ArrayList();

        internal void AddLocalObject(LocalObject masterDeviceVar)
        {
            LocalObjects.Add(masterDeviceVar);
        }
    }
}
