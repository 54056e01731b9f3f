using System.Collections.Generic;
using FENTATIA.Common;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models
{
    /// <summary>
    /// One sub-master as discovery sees it: found on the bus, configured in the installation, or
    /// both, with the modules found under it. As in InstalledSubMasterInfo, -1 and empty strings
    /// mark a sub-master without a database id, name or location.
    /// </summary>
    public class DiscoveredSubMasterModel
    {
        public DiscoveredSubMasterModel()
        {
            Sin = new SinAddress();
            SubMasterId = -1;
            SubMasterName = string.Empty;
            LocationId = -1;
            LocationName = string.Empty;
            FoundModules = new List<DiscoveredModuleModel>();
        }

        public string PartNumber { get; set; }

        public SinAddress Sin { get; set; }

        public int NetworkAddress { get; set; }

        public bool PhysicallyConnected { get; set; }

        public bool IsConfigured { get; set; }

        public bool IsDiscovered { get; set; }

        public int SubMasterId { get; set; }

        public string SubMasterName { get; set; }

        public int LocationId { get; set; }

        public string LocationName { get; set; }

        public IList<DiscoveredModuleModel> FoundModules { get; private set; }
    }
}
