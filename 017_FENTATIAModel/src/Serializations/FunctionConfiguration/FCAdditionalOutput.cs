/*
 * Holds the fields of one additional_output entry (id, output type, relationship, system name and
 * debug name), all as strings.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.additional_output)]
    internal class FCAdditionalOutput : FCSerializableBase
    {
        /// <summary>
        /// FCFxList uses the same unique_id tag, but there the value is an int rather than a
        /// string.
        /// </summary>
        [SerializationTag(FunctionConfigurationTags.unique_id)]
        public string UniqueId { get; set; }

        [SerializationTag(FunctionConfigurationTags.output_type)]
        public string OutputType { get; set; }

        [SerializationTag(FunctionConfigurationTags.relationship)]
        public string Relationship { get; set; }

        [SerializationTag(FunctionConfigurationTags.sysname)]
        public string SystemName { get; set; }

        [SerializationTag(FunctionConfigurationTags.debug_name)]
        public string DebugName { get; set; }
    }
}
