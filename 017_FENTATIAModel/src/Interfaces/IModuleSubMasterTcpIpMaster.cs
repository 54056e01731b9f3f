namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Submaster that is a Modbus TCP/IP master.
    /// </summary>
    public interface IModuleSubMasterTcpIpMaster : IModuleSubMasterBase {
    }
}
