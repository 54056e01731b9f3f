/*
 * A parameter that exposes a list of calendar activities through a get-only property.
 */
using System.Collections.Generic;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.Model.Interfaces {
    public interface IParameterScheduler : IParameter, IEditable {
        IList<OptionCalendarActivityV2> Activities { get; }
    }
}
