/*
 * A discovery event carrying a list of sub-master models. The list is created empty so handlers
 * can add entries, and its private setter stops outside code from swapping the list itself.
 */
using System.Collections.Generic;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events {
    public class ModuleDiscoveryOutputEventModel : ModuleDiscoveryEventModel{
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.ModuleDiscoveryOutputEventModel";
    
        public ModuleDiscoveryOutputEventModel() : base(Name) {
            SubMasters = new List<DiscoveredSubMasterModel>();
        }

        public IList<DiscoveredSubMasterModel> SubMasters { get; private set; }
    }
}
