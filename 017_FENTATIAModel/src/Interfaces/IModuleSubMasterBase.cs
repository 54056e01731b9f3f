/*
 * A module acting as a sub-master: it holds bus info and a mode, and names the network it owns.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;

namespace FENTATIA.Model.Interfaces {
    public interface IModuleSubMasterBase : IModule {
        SubMasterBusInfo BusInfo { get; set; }
        SubMasterModes Mode { get; set; }
        string OwnedNetwork { get; }
    }
}
