namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// A signal provided by a field module (its provider is the module).
    /// </summary>
    public interface ISignalModule : ISignal {
    }
}
