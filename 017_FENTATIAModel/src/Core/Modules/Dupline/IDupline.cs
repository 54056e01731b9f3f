namespace FENTATIA.Model.Core.Modules.Dupline
{
    /// <summary>
    /// Module on the two-wire Dupline bus.
    /// </summary>
    public interface IDupline : IModule
    {
    }
}
