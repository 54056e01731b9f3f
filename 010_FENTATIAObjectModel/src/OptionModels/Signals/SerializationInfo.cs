using FENTATIA.Extensions;

namespace FENTATIA.ObjectModel.OptionModels.Signals
{
    /// <summary>
    /// Collects information on how the parameter should be serialized.
    /// This includes the information that must be serialized (otherwise serialization produces
    /// an object that is too large).
    /// </summary>
    public class SerializationInfo
    {
        /// <summary>
        /// Indicates whether the serialization is intended for live data
        /// </summary>
        public bool IsForLiveData { get; set; } = false;
    }
}
