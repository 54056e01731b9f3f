/*
 * Resettable holder of parameter lists split into available and unavailable, plus the available
 * function states and additional function states.
 */
using System.Collections.Generic;

namespace FENTATIA.Model.Interfaces {
    public interface IParameterManager : IResettable {
        IList<IParameter> AvailableParameters { get; }
        IList<IParameter> UnavailableParameters { get; }
        IList<ISignalState> AvailableFunctionStates { get; }
        IList<IAdditionalState> AvailableAdditionalFunctionStates { get; }
    }
}
