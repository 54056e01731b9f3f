/*
 * Wraps one tagged module number, which is a plain int and so reads as 0 until it is set.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    class FCModule : FCSerializableBase
    {
        [SerializationTagAttribute(FunctionConfigurationTags.module)]
        public int Module { get; set; }

        public FCModule()
        {

        }        
    }
}
