/*
 * An item with a scheduler priority, a settable current value and a diagnostic family. It reports
 * errors through HasErrors, its description and its diagnostic info.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Diagnostics;

namespace FENTATIA.Model.Interfaces {
    public interface IDiagnosable {
        SchedulerPriority Priority { get; }
        double CurrentValue { get; set; }
        bool HasErrors { get; }
        string Description { get; }
        DiagnosticInfo Diagnostic { get; }
        DiagnosticFamily DiagnosticFamily { get; set; }
    }
}
