/*
 * Defines the XML shape of a compiled configuration. A root holds networks and instrument
 * requests; each network holds module addresses plus input and output channels; each address holds
 * the items it addresses. The lists are untyped ArrayLists, so the XmlArrayItem attributes tell
 * XmlSerializer which element name and type to use for entries. The Add methods append without any
 * checks.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.DctWebApiService;

namespace FENTATIA.Model.Management.ConfigurationCompile.SerializationElements
{
    [Serializable()]
    public class SerializableNetwork
    {
        public string Family;

        public int UId;

        public string Name;

        /// <summary>
        /// These element names define the written XML; renaming them means documents written with
        /// the old names no longer match on reading.
        /// </summary>
        [XmlArray("ModuleAddresses")]
        [XmlArrayItem("ModuleAddress", typeof(SerializableModuleAddress))]
        public ArrayList SerializableModuleAddresses = new ArrayList();

        [XmlArray("SerializableInputChannels")]
        [XmlArrayItem("SerializableInputChannel", typeof(SerializableInputChannel))]
        public ArrayList SerializableInputChannels = new ArrayList();

        [XmlArray("SerializableOutputChannels")]
        [XmlArrayItem("SerializableOutputChannel", typeof(SerializableOutputChannel))]
        public ArrayList SerializableOutputChannels = new ArrayList();

        /// <summary>
        /// There is no null or duplicate check, so the same object added twice appears twice in the
        /// output.
        /// </summary>
        public void AddModuleAddress(SerializableModuleAddress moduleAddress)
        {
            SerializableModuleAddresses.Add(moduleAddress);
        }

        public void AddInputChannel(SerializableInputChannel inputChannel)
        {
            SerializableInputChannels.Add(inputChannel);
        }

        public void AddOutputChannel(SerializableOutputChannel outputChannel)
        {
            SerializableOutputChannels.Add(outputChannel);
        }
    }

    /// <summary>
    /// Abstract, so only the three subclasses below get instantiated. Each one is written under the
    /// item name declared on the network list that holds it.
    /// </summary>
    [Serializable()]
    public abstract class SerializableAddress
    {
        public int Value;
        public string ConsumedContext;

        [XmlArray("AddressedItems")]
        [XmlArrayItem("AddressedItem", typeof(SerializableAddressItem))]
        public ArrayList AddressedItems = new ArrayList();

        /// <summary>
        /// Appends to AddressedItems and returns nothing.
        /// </summary>
        public void AddressedItem(SerializableAddressItem addressItem)
        {
            AddressedItems.Add(addressItem);
        }
    }

    [Serializable()]
    public class SerializableAddressItem
    {
        public int UId;
        public string ConsumedContext;
        public string Constraints;
    }

    /// <summary>
    /// These three subclasses add no members; only their type differs, which the network's
    /// attributes map to distinct element names.
    /// </summary>
    [Serializable()]
    public class SerializableInputChannel : SerializableAddress
    {
    }

    [Serializable()]
    public class SerializableModuleAddress : SerializableAddress
    {
    }

    [Serializable()]
    public class SerializableOutputChannel : SerializableAddress
    { }

    /// <summary>
    /// An empty Namespace makes the root element be written without an XML namespace.
    /// </summary>
    [XmlRoot("SerializableConfigurationCompileRoot", Namespace = "", IsNullable = false)]
    public class SerializableConfigurationCompileRoot
    {
        [XmlArray("Networks")]
        [XmlArrayItem("Network", typeof(SerializableNetwork))]
        public ArrayList Networks = new ArrayList();

        /// <summary>
        /// Entries are cfgInstrumentRequest objects from the DctWebApiService namespace.
        /// </summary>
        [XmlArray("CfgInstrumentRequests")]
        [XmlArrayItem("CfgInstrumentRequest", typeof(cfgInstrumentRequest))]
        public ArrayList CfgInstrumentRequests = new ArrayList();

        /// <summary>
        /// AddNetwork and AddCfgInstrumentRequest append in call order, which is the order the
        /// elements are written.
        /// </summary>
        public void AddNetwork(SerializableNetwork network)
        {
            Networks.Add(network);
        }

        public void AddCfgInstrumentRequest(cfgInstrumentRequest cfgInstrumentRequest)
        {
            CfgInstrumentRequests.Add(cfgInstrumentRequest);
        }
    }
}
