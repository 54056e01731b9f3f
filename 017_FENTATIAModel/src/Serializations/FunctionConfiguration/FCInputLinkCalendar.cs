/*
 * An input link entry, tagged input_link, whose only data is the id passed on to FCUniqueBase.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    [SerializationTag(FunctionConfigurationTags.input_link)]
    internal class FCInputLinkCalendar : FCUniqueBase
    {
        public FCInputLinkCalendar(int id)
            : base(id)
        {
        }
    }
}
