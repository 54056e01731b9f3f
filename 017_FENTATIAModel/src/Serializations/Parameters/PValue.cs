using System.Xml.Serialization;

namespace FENTATIA.Model.Serializations.Parameters
{
    /// <summary>
    /// Clase de Serializacion de la propiedad Value del parametro
    /// </summary>
    internal class PValue : PSerializableBase
    {
        /// <summary>
        /// The string is stored as given. It is emitted under the value tag.
        /// </summary>
        public PValue(string value)
        {
            Value = value;
        }

        [SerializationTagAttribute(ParameterTags.value)]
        public string Value { get; set; }
    }
}
