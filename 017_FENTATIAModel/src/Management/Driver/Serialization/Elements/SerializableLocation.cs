namespace FENTATIA.Model.Management.Driver.Serialization.Elements
{
    [System.Serializable]
    public class SerializableLocation : SerializableAbstractElement
    {
        /// <summary>
        /// A null value is written with xsi:nil rather than left out, so a root location still
        /// shows an explicit parent_id element.
        /// </summary>
        private int? _parentId;

        /// <summary>
        /// Parent id is a nullable int because if this location its the root,
        /// It will dont have a parent, so the value will be null, not blank or -1.
        /// </summary>
        [System.Xml.Serialization.XmlElement("parent_id")]
        public int? ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }
    }
}
