/*
 * Describes an extra state exposed by an element. It gives the state's measure unit, system name,
 * group and subgroup categories, editor type, data format and providing element, and lists its
 * memory paths. Changes are notified through INotifyPropertyChanged, and the state is disposable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Interfaces {
    public interface IAdditionalState : IIdentificable, INotifyPropertyChanged, IDisposable {
        MeasureUnits MeasureUnit { get; set; }
        string ParameterSystemName { get; }
        ParameterGroupCategory ParSubGroupCategory { get; }
        ParameterGroupCategory ParGroupCategory { get; }
        IElement Provider { get; }
        ParameterEditorTypes EditorType { get; }
        ParameterDataType ParameterDataFormat { get; }
        IList<string> GetStateMemoryPaths();
    }
}
