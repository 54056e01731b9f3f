namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Submaster of a wired Dupline network.
    /// </summary>
    public interface IModuleSubMaster : IModuleSubMasterBase {
    }
}
