/*
 * A signal carrying a numeric state. It has current, running, minimum and maximum values, an
 * output action, a system name and memory paths, plus label delegates for event, level and live.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    public interface ISignalState : ISignal {
        OutputActions OutputAction { get; }
        GetLabelDelegate GetLabelEvent { get; }
        GetLabelDelegate GetLabelLevel { get; }
        GetLabelDelegate GetLabelLive { get; }
        double CurrentValue { get; set; }
        double MaxValue { get; set; }
        double MinValue { get; set; }
        double RunningValue { get; set; }
        string StateSystemName { get; }
        IList<string> GetStateMemoryPaths();
    }
}
