/*
 * A sub-master that adds settable wireless bus info to the base bus info.
 */
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.Interfaces {
    public interface IModuleSubMasterWireless : IModuleSubMasterBase {
        SubMasterWirelessInfo WirelessBusInfo { get; set; }
    }
}
