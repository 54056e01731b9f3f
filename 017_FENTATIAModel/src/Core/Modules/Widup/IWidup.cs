namespace FENTATIA.Model.Core.Modules.Widup
{
    /// <summary>
    /// Wireless Dupline device module.
    /// </summary>
    public interface IWidup : IModule
    {
    }
}
