namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// What a function option receives to load itself: the Json text, whether it is stored as live
    /// data, and the deserializer of the activity commands (RTC activities).
    /// </summary>
    public class DeserializationInfo
    {
        /// <summary>
        /// JSon text object to de-serialize
        /// </summary>
        public string SerializedContent { get; set; }

        /// <summary>
        /// Whether the received value is stored as the asset's value
        /// </summary>
        public bool LiveDataStore { get; set; }

        /// <summary>
        /// A value that is not stored only updates the live data
        /// </summary>
        public bool IsLiveUpdate => !LiveDataStore;

        /// <summary>
        /// Reads the commands of an activity, chosen from the function's part number
        /// </summary>
        public IActivityCommandsDeserializer ActivityCommandDeserializer { get; set; }
    }
}
