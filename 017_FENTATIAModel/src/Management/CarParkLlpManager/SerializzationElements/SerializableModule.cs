/*
 * Serializable module record that pairs an integer Id with an untyped ArrayList of
 * SerializableFirmware entries. Addfirmware appends to that list in call order, with no check for
 * null or duplicates.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.CarParkLlpManager.SerializzationElements
{
    [Serializable]
    public class SerializableModule
    {
        public int Id;

        /// <summary>
        /// Both the list and each item are written under the element name FirmwareList. The typeof
        /// argument tells XmlSerializer which type to expect inside the untyped ArrayList.
        /// </summary>
        [XmlArray("FirmwareList")]
        [XmlArrayItem("FirmwareList", typeof(SerializableFirmware))]
        public ArrayList SerializableFirmwareList = new ArrayList();

        #region Public Methods

        public void Addfirmware(SerializableFirmware firmware)
        {
            SerializableFirmwareList.Add(firmware);
        }

        #endregion Public Methods
    }
}
