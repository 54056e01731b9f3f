using System;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.Database.SerializationItem
{
    /// <summary>
    /// Serializable history property
    /// </summary>
    [Serializable]
    public class SerializableHistoryProperty
    {
        /// <summary>
        /// Data Memory Duration
        /// </summary>
        [XmlElement(ElementName = "dmd_time")]
        public int Dmd;

        /// <summary>
        /// Optional - UId of the ItemDb that setup DMD
        /// </summary>
        [XmlElement(ElementName = "uid_dmd")]
        public int? UIdDmd;

        /// <summary>
        /// Optional - UId of the ItemDb that setup Max
        /// </summary>
        [XmlElement(ElementName = "uid_max")]
        public int? UIdMax;

        /// <summary>
        /// Optional - UId of the ItemDb that setup Min
        /// </summary>
        [XmlElement(ElementName = "uid_min")]
        public int? UIdMin;

        /// <summary>
        /// Optional - UId of the ItemDb that setup NumOfSample
        /// </summary>
        [XmlElement(ElementName = "uid_num_of_samples")]
        public int? UIdNumOfSamples;

        /// <summary>
        /// Serilaization condition for the Dmd. No need to export a Dmd egal to 0.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeDmd()
        {
            // A Dmd of zero or below leaves out dmd_time, so reading the XML back gives zero for
            // it.
            return this.Dmd > 0;
        }

        /// <summary>
        /// Serialization condition for the UIdDmd. No need to export if there is not value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeUIdDmd()
        {
            // XmlSerializer calls these ShouldSerialize methods by name; renaming a field without
            // renaming its method brings the element back.
            return this.UIdDmd != null;
        }

        /// <summary>
        /// Serialization condition for the UIdMax. No need to export if there is nont value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeUIdMax()
        {
            return this.UIdMax != null;
        }

        /// <summary>
        /// Serialization condition for the UIdMin. No need to export if there is not value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeUIdMin()
        {
            return this.UIdMin != null;
        }

        /// <summary>
        /// Serialization condition for UIdNumOfSamples. No need to export if there is not value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeUIdNumOfSamples()
        {
            return this.UIdNumOfSamples != null;
        }
    }

    /// <summary>
    /// Serializable ItemDb
    /// </summary>
    [Serializable]
    public class SerializableItemDb
    {
        /// <summary>
        /// Uid of the Signal or Event
        /// </summary>
        [XmlElement(ElementName = "uid")]
        public int UId;

        /// <summary>
        /// Name of the Signal or Event
        /// </summary>
        [XmlElement(ElementName = "name")]
        public String Name;

        /// <summary>
        /// Define if the Signal is used in any event or not
        /// </summary>
        [XmlElement(ElementName = "is_in_event")]
        public bool? IsInEvent;

        /// <summary>
        /// Define is the Signal is a counter or not
        /// </summary>
        [XmlElement(ElementName = "is_counter")]
        public bool? IsCounter;

        /// <summary>
        /// Define if we have to do some calculation on the Signal or not
        /// </summary>
        [XmlElement(ElementName = "no_calculation")]
        public bool? NoCalculation;

        /// <summary>
        /// Store HistoryProperty
        /// </summary>
        [XmlElement(ElementName = "history_property")]
        public SerializableHistoryProperty SerializableHistoryProperty;

        /// <summary>
        /// Serilaization condition for the IsInEvent. No need to export if there is not value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeIsInEvent()
        {
            // A null flag leaves out its element, so after reading it back it stays null rather
            // than becoming false.
            return this.IsInEvent != null;
        }

        /// <summary>
        /// Serialization condition for IsCounter. No need to export if there is not value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeIsCounter()
        {
            return this.IsCounter != null;
        }

        /// <summary>
        /// Serialization condition for NoCalculation. No need to export if there is not value.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerializeNoCalculation()
        {
            return this.NoCalculation != null;
        }
    }
}
