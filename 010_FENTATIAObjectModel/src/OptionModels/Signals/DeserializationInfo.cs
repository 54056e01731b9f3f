using FENTATIA.Extensions;

namespace FENTATIA.ObjectModel.OptionModels.Signals
{
    /// <summary>
    /// Collects information on how serialization must be performed or how to interpret the content of
    /// a served Json string.
    /// For example, in most cases it is not necessary to serialize / deserialize properties (ex. Assets) that
    /// are automatically managed by the software.
    /// </summary>
    public class DeserializationInfo
    {
        /// <summary>
        /// JSon text object to de-serialize
        /// </summary>
        public string SerializedContent { get; set; }

        /// <summary>
        /// Allows you to indicate whether deserialization involves a client that
        /// is requesting live data
        /// </summary>
        public bool LiveDataStore { get; set; }
    }
}
