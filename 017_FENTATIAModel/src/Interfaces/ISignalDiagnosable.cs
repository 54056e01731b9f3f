namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// A signal that reports the diagnostic state of its provider (bus fault, missing module, ...)
    /// rather than a value of the installation.
    /// </summary>
    public interface ISignalDiagnosable : ISignal {
        Diagnostics.DiagnosticInfo Diagnostic { get; set; }
    }
}
