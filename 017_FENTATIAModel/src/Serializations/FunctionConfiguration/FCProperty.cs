using System.Diagnostics.CodeAnalysis;
namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    /// <summary>
    /// Represent 'Properties' for the function configuration.
    /// NOTE: This class is empty on purpose because a list of properties is set directly
    /// </summary>
    internal abstract class FCProperty : FCSerializableBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FCProperty"/> class.
        /// </summary>
        protected FCProperty()
        {
        }
    }
}
