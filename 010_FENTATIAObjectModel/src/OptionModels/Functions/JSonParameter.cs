using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    /// <summary>
    /// Base shape for the JSON written for each function parameter; the three identifiers are
    /// omitted from the output when they hold their unset values. It is a parameter like the signal
    /// and module ones, under its own Json names.
    /// </summary>
    public abstract class JSonParameter : FENTATIA.ObjectModel.OptionModels.JSonParameter
    {
        /// <summary>
        /// Sets -1 as the value meaning "no unique id", which ShouldSerializeUniqueId checks for.
        /// </summary>
        private JSonParameter() : base(null, 0, -1) { UniqueId = -1; }

        public JSonParameter(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
            UniqueId = uId;
            SystemName = sysName;
            OwnerId = ownerId;
        }

        public void RestoreUniqueId(int id)
        {
            UniqueId = id;
        }

        [JsonProperty("uniqueId")]
        public override int UniqueId { get; protected set; }

        [JsonProperty("systemName")]
        public override string SystemName { get; protected set; }

        [JsonProperty("ownerId")]
        public override int OwnerId { get; protected set; }

        /// <summary>
        /// Json.NET calls ShouldSerialize methods by name convention, so renaming a property
        /// requires renaming its method too.
        /// </summary>
        public bool ShouldSerializeUniqueId()
        {
            return UniqueId != -1;
        }

        public bool ShouldSerializeSystemName()
        {
            return !string.IsNullOrEmpty(SystemName);
        }

        /// <summary>
        /// An owner id of zero or less is treated as unset and left out of the JSON.
        /// </summary>
        public bool ShouldSerializeOwnerId()
        {
            return OwnerId > 0;
        }
    }
}
