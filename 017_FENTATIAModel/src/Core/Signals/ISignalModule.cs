namespace FENTATIA.Model.Core.Signals
{
    /// <summary>
    /// A signal provided by a module.
    /// </summary>
    public interface ISignalModule : ISignal
    {
    }
}
