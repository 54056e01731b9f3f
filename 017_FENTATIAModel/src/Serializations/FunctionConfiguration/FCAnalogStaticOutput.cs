/*
 * Holds one static analog output value, kept as a tagged string.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCAnalogStaticOutput : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.value)]
        public string Value { get; set; }
    }
}
