/*
 * XML-serializable Modbus RTU serial settings: a baud rate, an enable flag, and one flag for each
 * parity and stop-bit option, each written as its own element.
 */
using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Driver.Serialization.Connections.Modbus
{
    [Serializable]
    public class SerializableConnectionModbusRtu : SerializableConnectionModbus
    {
        [XmlElement("baud_rate")] public int BaudRate;
        [XmlElement("no_parity")] public bool NoParity;
        [XmlElement("parity_even")] public bool ParityEven;
        [XmlElement("rtu_enabled")] public bool RtuEnabled;
        [XmlElement("parity_odd")] public bool ParityOdd;
        [XmlElement("stop_bit1")] public bool StopBit1;
        [XmlElement("stop_bit2")] public bool StopBit2;

        /// <summary>
        /// Marks the baud rate unset with -1 and clears every flag; Modality from the base class is
        /// left as it was.
        /// </summary>
        public void Reset()
        {
            BaudRate = -1;
            NoParity = false;
            ParityEven = false;
            RtuEnabled = false;
            ParityOdd = false;
            StopBit1 = false;
            StopBit2 = false;
        }

    }
}
