/*
 * Top-level container for XML serialization that holds two ArrayLists typed for
 * SerializableModule. AddModuleList fills the first list and AddModuleRadioTable fills the second.
 * Each add only appends, with no check for null or duplicates.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.CarParkLlpManager.SerializzationElements
{
    [Serializable]
    public class SerializableRoot
    {
        #region Public Fields

        /// <summary>
        /// Because XmlArrayItem reuses the array name, each module is written as a
        /// SerializableModuleList element nested inside a SerializableModuleList element. The
        /// typeof argument lets XmlSerializer handle the untyped ArrayList.
        /// </summary>
        [XmlArray("SerializableModuleList")]
        [XmlArrayItem("SerializableModuleList", typeof(SerializableModule))]
        public ArrayList SerializableModuleList = new ArrayList();

        [XmlArray("ModuleRadioTableList")]
        [XmlArrayItem("ModuleRadioTableList", typeof(SerializableModule))]
        public ArrayList SerializableModuleRadioTableList = new ArrayList();

        #endregion Public Fields

        #region Public Methods

        public void AddModuleList(SerializableModule module)
        {
            SerializableModuleList.Add(module);
        }

        public void AddModuleRadioTable(SerializableModule radioTable)
        {
            SerializableModuleRadioTableList.Add(radioTable);
        }

        #endregion Public Methods
    }
}
