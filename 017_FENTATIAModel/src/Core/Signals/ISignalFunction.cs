namespace FENTATIA.Model.Core.Signals
{
    /// <summary>
    /// A signal provided by a function.
    /// </summary>
    public interface ISignalFunction : ISignal
    {
    }
}
