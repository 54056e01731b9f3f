/*
 * Plain data holders for XML serialisation: SerializableFieldModule carries one module's fields,
 * and SerializableRoot gathers them in an untyped ArrayList.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace FENTATIA.Model.Management.FieldManager.SerializzationElements
{
    [Serializable]
	public class SerializableFieldModule
	{
	    public string   Sin;
	    public int      Family;
	    public int      SubFamily;
	    public int      FwRevision;
	    public string   NetworkSin;
	    public string   NetworkType;
	    public int      NetworkAddress;
	    public int      ModuleAddress;
	    /// <summary>
	    /// These are non-nullable ints, so a car-park value that is absent cannot be told apart
	    /// from zero in this form.
	    /// </summary>
	    public int      CarparkLane;
	    public int      CarparkLine;
	    public int      CarparkPosition;
	    public DateTime LastUpdate;
	}

    [Serializable]
    public class SerializableRoot
    {
        /// <summary>
        /// XmlArrayItem names each item and declares its type, so XmlSerializer can write the
        /// untyped ArrayList entries as SerializableFieldModule elements.
        /// </summary>
        [XmlArray("SerializableFieldModuleList")]
        [XmlArrayItem("SerializableFieldModuleList", typeof(SerializableFieldModule))]
        public ArrayList  SerializableFieldModuleList = new ArrayList();
        
        /// <summary>
        /// Appends without checking for duplicates or null.
        /// </summary>
        public void AddFieldModuleList(SerializableFieldModule module)
        {
            SerializableFieldModuleList.Add(module);
        }      
    }
}
