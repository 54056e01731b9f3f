namespace FENTATIA.Model.Serializations.Common
{
    /// <summary>
    /// Specify the kind of format of serialization/deserializer
    /// </summary>
    public enum SerializedFormat
    {
        /// <summary>
        /// Binary format
        /// </summary>
        Binary,

        /// <summary>
        /// Document format
        /// </summary>
        Document
    }
}
