/*
 * A parameter with typed current, running, minimum and maximum values. It also has a UseOptions
 * flag, a value-to-label option map and a label getter for event states.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Interfaces {

    public interface IParameterRangeValued<T> : IParameter, IEditable {
        T CurrentValue { get; set; }
        T MaxValue { get; set; }
        T MinValue { get; set; }
        T RunningValue { get; set; }
        bool UseOptions { get; set; }
        IDictionary<T, string> AvailableOptions { get; set; }
        GetLabelDelegate EventStateLabelGetter { get; set; }
    }

}
