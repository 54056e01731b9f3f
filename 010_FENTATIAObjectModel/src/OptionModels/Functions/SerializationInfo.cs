namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// How a function option should be serialized.
    /// </summary>
    public class SerializationInfo
    {
        /// <summary>
        /// Indicates whether the serialization is intended for live data
        /// </summary>
        public bool IsForLiveData { get; set; } = false;
    }
}
