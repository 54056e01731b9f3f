/*
 * Holds one fx entry: a unique id and three states, StateA to StateC. All four are non-nullable
 * ints, so unset values read as 0 rather than null.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.fx)]
    internal class FCFxList : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.unique_id)]
        public int UniqueId { get; set; }

        [SerializationTag(FunctionConfigurationTags.state_b)]
        public int StateB { get; set; }

        [SerializationTag(FunctionConfigurationTags.state_a)]
        public int StateA { get; set; }

        [SerializationTag(FunctionConfigurationTags.state_c)]
        public int StateC { get; set; }
    }
}
