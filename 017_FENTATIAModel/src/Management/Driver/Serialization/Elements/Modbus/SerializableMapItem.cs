/*
 * Describes one Modbus map entry for XML serialization: its id and names, data type, range and
 * error value, engineering units, a multiplier, and its start address, word count and function
 * code. The properties with backing fields only store and return the value, so they behave like
 * the plain public fields. Max, Min and ErrorValue are nullable, so a missing value can be told
 * apart from 0.
 */
using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Driver.Serialization.Elements.Modbus
{
    [Serializable]
    public class SerializableMapItem
    {
        [XmlElement("unique_id")]
        public int UniqueId;

        private string _name;

        [XmlElement("name")]
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
            }
        }

        private string _systemName;

        [XmlElement("system_name")]
        public string SystemName
        {
            get { return _systemName; }
            set
            {
                _systemName = value;
            }
        }


        private string _dataType;

        [XmlElement("data_type")]
        public string DataType
        {
            get { return _dataType; }
            set
            {
                _dataType = value;
            }
        }

        [XmlElement("max")]
        public double? Max;

        [XmlElement("min")]
        public double? Min;

        private string _measureUnit;

        [XmlElement("eng_unit")]
        public string MeasureUnit
        {
            get { return _measureUnit; }
            set
            {
                _measureUnit = value;
            }
        }

        /// <summary>
        /// The unit and the work mode each come as a display string and an invariant string;
        /// nothing in this class keeps the two in step.
        /// </summary>
        private string _measureUnitInvariant;
        [XmlElement("eng_unit_invariant")]
        public string MeasureUnitInvariant
        {
            get { return _measureUnitInvariant; }
            set
            {
                _measureUnitInvariant = value;
            }
        }

        /// <summary>
        /// Not nullable, so an item read without a multiplier element ends up with 0.
        /// </summary>
        private double _multiplier;

        [XmlElement("multiplier")]
        public double Multiplier
        {
            get { return _multiplier; }
            set
            {
                _multiplier = value;
            }
        }

        [XmlElement("start_address")] public int StartAddress;
        [XmlElement("num_word")] public int NumOfWords;
        [XmlElement("error_value")] public double? ErrorValue;
        [XmlElement("function_code")] public int FunctionCode;
        [XmlElement("is_digital")] public bool IsDigital;
        [XmlElement("relationship")] public string Relationship;
        [XmlElement("currentworkmode")] public string CurrentWorkMode;
        [XmlElement("currentworkmode_invariant")] public string CurrentWorkModeInvariant;
    }
}
