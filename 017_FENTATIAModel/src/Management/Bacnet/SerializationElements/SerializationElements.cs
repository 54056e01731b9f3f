/*
 * Defines the XML shapes for BACnet map templates. A root holds map templates, each template holds
 * mapped objects for one element, and each mapped object holds its multi-state entries. Public
 * fields become XML content, and the Add methods only append to the untyped lists.
 */
namespace FENTATIA.Model.Management.Bacnet.SerializationElements
{
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using FENTATIA.Model.Management.Common.Bacnet;

    #region SerializableMultiState

    public class SerializableMultiState
    {
        public int BacnetState;
        public string StateName;
        public int DuplineState;
    }

    #endregion SerializableMultiState

    #region SerializableMappedObject

    public class SerializableMappedObject
    {
        public int Ordinal;
        public Double? DefaultValue;
        public int? InstanceNumber;
        public string Name;
        public BACnetEnums.BACNET_OBJECT_TYPE ObjectType;
        public string UId;
        public bool IsAvailable;
        public bool IsPublished;
        public int MapTemplateUid;
        public double CovIncrement;

        /// <summary>
        /// The item type tells the serializer which element name and type to use for entries of the
        /// untyped ArrayList.
        /// </summary>
        [XmlArray("MultiStates")]
        [XmlArrayItem("MultiState", typeof(SerializableMultiState))]
        public ArrayList MultiStates = new ArrayList();

        public void AddMultiState(SerializableMultiState multiState)
        {
            this.MultiStates.Add(multiState);
        }
    }
    #endregion SerializableMappedObject

    #region SerializableMapTemplate

    /// <summary>
    /// XmlSerializer does not require Serializable; the attribute matters only to other
    /// serializers.
    /// </summary>
    [Serializable]
    public class SerializableMapTemplate
    {
        public int MappedElementPrimaryId;
        public string MappedElementSecondaryId;

        /// <summary>
        /// The XML name comes from this attribute, so renaming the field would not change the
        /// element name written or read.
        /// </summary>
        [XmlArray("MappedOjects")]
        [XmlArrayItem("MappedObject", typeof(SerializableMappedObject))]
        public ArrayList MappedOjects = new ArrayList();

        public void AddMappedOject(SerializableMappedObject mappedObject)
        {
            this.MappedOjects.Add(mappedObject);
        }
    }
    #endregion SerializableMapTemplate

    #region SerializableMapTemplateRoot

    /// <summary>
    /// An empty namespace keeps the root and its children unqualified.
    /// </summary>
    [XmlRoot("SerializableMapTemplateRoot", Namespace = "", IsNullable = false)]
    public class SerializableMapTemplateRoot
    {
        [XmlArray("MapTemplates")]
        [XmlArrayItem("MapTemplate", typeof(SerializableMapTemplate))]
        public ArrayList MapTemplates = new ArrayList();

        public void AddMapTemplate(SerializableMapTemplate template)
        {
            this.MapTemplates.Add(template);
        }
    }
    #endregion SerializableMapTemplateRoot
}
