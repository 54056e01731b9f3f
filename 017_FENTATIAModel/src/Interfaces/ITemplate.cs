/*
 * Creates an element instance from the given instance parameters.
 */
using FENTATIA.ObjectModel;

namespace FENTATIA.Model.Interfaces {
    public interface ITemplate {
        IElement GetElementInstance(IInstanceParameter instParam);
    }
}
