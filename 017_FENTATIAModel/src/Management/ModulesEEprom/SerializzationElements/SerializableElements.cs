using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.ModulesEEprom.SerializzationElements
{
    #region CLASSES
    /// <summary>
    /// Provides a serialization data container of firmware
    /// </summary>
    [Serializable]
    public class SerializableFirmware
    {
        /// <summary>
        /// Public fields are used so that XmlSerializer writes each one as an element; renaming a
        /// field changes the XML and breaks reading existing files.
        /// </summary>
        public String FwRevision;
        public String Eeprom;
        public bool IsChanged;
        /// <summary>
        /// XmlSerializer writes a byte array as base64 text.
        /// </summary>
        public Byte[] CommandFrame;
    }

    /// <summary>
    /// Provides a serialization data container of module
    /// </summary>
    [Serializable]
    public class SerializableModule
    {
        public int Id;

        /// <summary>
        /// The array and each item share the name FirmwareList, and the item type must be declared
        /// because ArrayList is untyped; items of other types cannot be serialized.
        /// </summary>
        [XmlArray("FirmwareList")]
        [XmlArrayItem("FirmwareList", typeof(SerializableFirmware))]
        public System.Collections.ArrayList SerializableFirmwareList = new System.Collections.ArrayList();

        public void Addfirmware(SerializableFirmware firmware)
        {
            this.SerializableFirmwareList.Add(firmware);
        }
    }

    /// <summary>
    /// Provides a serialization data container of radio table
    /// </summary>
    [Serializable]
    public class SerializableRadioTable
    {
    }

    /// <summary>
    /// Provides a serialization data container of root
    /// </summary>
    [Serializable]
    public class SerializableRoot
    {
        /// <summary>
        /// The element name is SerializableModuleList, not the field name, so files already saved
        /// depend on that name staying as it is.
        /// </summary>
        [XmlArray("SerializableModuleList")]
        [XmlArrayItem("SerializableModuleList", typeof(SerializableModule))]
        public System.Collections.ArrayList SerializableModule2AEepromList = new System.Collections.ArrayList();

        [XmlArray("SerializableModule2BEepromList")]
        [XmlArrayItem("SerializableModule2BEepromList", typeof(SerializableModule))]
        public System.Collections.ArrayList SerializableModule2BEepromList = new System.Collections.ArrayList();

        /// <summary>
        /// Overview radio table List
        /// </summary>
        [XmlArray("ModuleRadioTableList")]
        [XmlArrayItem("ModuleRadioTableList", typeof(SerializableModule))]
        public System.Collections.ArrayList SerializableModuleRadioTableList = new System.Collections.ArrayList();

        /// <summary>
        /// Each list holds SerializableModule items; the add methods below are the typed way to
        /// fill them.
        /// </summary>
        [XmlArray("ModuleRamTableList")]
        [XmlArrayItem("ModuleRamTableList", typeof(SerializableModule))]
        public System.Collections.ArrayList SerializableModuleRamTableList = new System.Collections.ArrayList();

        #region METHODS
        /// <summary>
        /// Adds a new module eeprom of M2A type
        /// </summary>
        public void AddModule2AEpromTableList(SerializableModule module)
        {
            this.SerializableModule2AEepromList.Add(module);
        }

        /// <summary>
        /// Adds a new module eeprom of M2B type
        /// </summary>
        public void AddModule2BEpromTableList(SerializableModule module)
        {
            this.SerializableModule2BEepromList.Add(module);
        }

        /// <summary>
        /// Adds a new module of radio table
        /// </summary>
        public void AddModuleRadioTable(SerializableModule radioTable)
        {
            this.SerializableModuleRadioTableList.Add(radioTable);
        }

        /// <summary>
        /// Adds a new module of ram table
        /// </summary>
        public void AddModuleRamTable(SerializableModule ramTable)
        {
            this.SerializableModuleRamTableList.Add(ramTable);
        }
        #endregion
    }
    #endregion
}
