/*
 * A sub-master that adds settable LoRa bus info to the base bus info.
 */
using FENTATIA.Model.Core.Modules.LoRa;

namespace FENTATIA.Model.Interfaces {
    public interface IModuleSubMasterLoRa : IModuleSubMasterBase {
        SubMasterLoRaInfo LoRaBusInfo { get; set; }
    }
}
