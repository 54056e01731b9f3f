using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels
{
    /// <summary>
    /// Describes the basic properties to add to the class describing a parameter in json
    /// storage.
    /// </summary>
    public abstract class JSonParameter
    {
        /// <summary>
        /// Sets UniqueId to -1 to mark it as not yet assigned. Because it is private, derived
        /// classes can only use the constructor that takes a system name.
        /// </summary>
        private JSonParameter()
        {
            UniqueId = -1;
        }

        /// <summary>
        /// Constructor with the signal's elementary parameters
        /// </summary>
        public JSonParameter(string sysName, int ownerId, int uId)
        {
            UniqueId = uId;
            SystemName = sysName;
            OwnerId = ownerId;
        }

        /// <summary>
        /// Allows you to assign a specific id value without having to specify it in the constructor
        /// </summary>
        public void RestoreUniqueId(int id)
        {
            UniqueId = id;
        }

        /// <summary>
        /// Parameter id
        /// The ID is used to create an element in the dictionary and also as the key to access that element.
        /// The ID must be a unique number among all parameters to provide some uniqueness to the overall system
        /// </summary>
        [JsonProperty("id")]
        public virtual int UniqueId { get; protected set; }

        /// <summary>
        /// Id of the object to which the parameter is associated
        /// </summary>
        [JsonProperty("ido")]
        public virtual int OwnerId { get; protected set; }

        /// <summary>
        /// System name
        /// Property needed to do the mapping with the driver
        /// </summary>
        [JsonProperty("sys")]
        public virtual string SystemName { get; protected set; }
    }
}
