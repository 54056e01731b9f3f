/*
 * Holds one related function id as a string under the related_functions_id tag.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    internal class FCRelatedFunctionsId : FCSerializableBase
    {
        [SerializationTag(FunctionConfigurationTags.related_functions_id)]
        public string RelatedInternalFunctionId { get; set; }
    }
}
