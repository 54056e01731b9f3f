using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// Submaster that is the master of a Modbus TCP/IP network; its bus info holds the polling
    /// settings.
    /// </summary>
    internal class ModuleSubMasterTcpIpMaster : ModuleSubmasterBase, IModuleSubMasterTcpIpMaster
    {
        #region Constructors
        public ModuleSubMasterTcpIpMaster(string partNumber, ElementFamilies family, NetworkFamilies nf = NetworkFamilies.ModbusTCP)
            : base(partNumber, family, nf)
        {
            this.BusInfo = new SubMasterModbusTcpIpMasterBusInfo();
        }

        public ModuleSubMasterTcpIpMaster(string partNumber, ElementFamilies family, int restoredUid, NetworkFamilies nf = NetworkFamilies.ModbusTCP)
            : base(partNumber, family, restoredUid, nf)
        {
            this.BusInfo = new SubMasterModbusTcpIpMasterBusInfo();
        }
        #endregion
    }
}
