/*
 * Network module with a submaster mode, a read-only owned-network name and a physical-presence
 * flag.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules.Dali;

namespace FENTATIA.Model.Core.Modules.Net
{
    public interface INet : IModule
    {
        SubMasterModes Mode { get; set; }
        string OwnedNetwork { get; }

        bool IsPhisicallyPresent { get; set; }
    }
}
