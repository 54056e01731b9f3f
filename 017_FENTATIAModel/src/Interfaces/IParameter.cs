/*
 * An editable additional state with a setter strategy and an enabled flag. SetCurrentValue takes
 * the new value together with its sender, and the parameter lists its memory paths.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Interfaces
{
    public interface IParameter : IAdditionalState, IEditable
    {
        ParameterSetterStrategy ParameterSetValueStrategy { get; }
        bool IsEnabled { get; }
        void SetCurrentValue(double newValue, object sender);
        IList<string> GetParameterMemoryPaths();
    }

}
