/*
 * Wraps one string value under the value tag; FCBacnetData collects these through AddFCValueList.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCValue : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.value)]
        public string Value { get; set; }

        public FCValue(string value)
        {
            Value = value;
        }
    }
}
