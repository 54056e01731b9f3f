/*
 * A parameter holding one typed, settable current value.
 */
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Interfaces
{
    public interface IParameterSingleValued<T> : IParameter, IEditable
    {
        T CurrentValue { get; set; }
    }
}
