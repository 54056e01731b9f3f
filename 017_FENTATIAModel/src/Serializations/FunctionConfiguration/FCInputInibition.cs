/*
 * Describes an input_inhibition entry as a bus type string plus nullable subnet, module address
 * and channel numbers. The class does not check that they form a complete address.
 */
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.input_inhibition)]
    internal class FCInputInibition : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.bus_type)]
        public string BusType { get; set; }

        [SerializationTag(FunctionConfigurationTags.subnet)]
        public int? SubNet { get; set; }

        [SerializationTag(FunctionConfigurationTags.module)]
        public int? ModuleAddress { get; set; }

        [SerializationTag(FunctionConfigurationTags.channel)]
        public int? Channel { get; set; }
    }
}
