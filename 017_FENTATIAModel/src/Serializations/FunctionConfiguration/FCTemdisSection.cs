/*
 * Holds a nullable work mode of type FunctionConfigurationTagsContent and a nullable channel
 * number, tagged datalink_channel but exposed as DatalinkTemdis. The class-level tag names no tag.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag]
    internal class FCTemdisSection : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.work_mode)]
        public FunctionConfigurationTagsContent? WorkMode { get; set; }

        [SerializationTag(FunctionConfigurationTags.datalink_channel)]
        public int? DatalinkTemdis { get; set; }
    }
}
