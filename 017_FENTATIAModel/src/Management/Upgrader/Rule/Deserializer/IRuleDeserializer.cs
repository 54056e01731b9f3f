using FENTATIA.Model.Management.Upgrader.Rule.Deserializer.V02;

namespace FENTATIA.Model.Management.Upgrader.Rule.Deserializer
{
    /// <summary>
    /// Deserialize the document in a model
    /// </summary>
    public interface IRuleDeserializer
    {
        /// <summary>
        /// Deserialize the doc
        /// </summary>
        /// <returns></returns>
        RuleVersion Deserializer();
    }
}
