/*
 * A discovery event that stores the caller's sub-master list by reference without copying it.
 * Later changes to that list therefore show through FoundSubMasters.
 */
using System.Collections.Generic;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events {
    public class NetworkDiscoveryOutputEventModel : ModuleDiscoveryEventModel{
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.NetworkDiscoveryOutputEventModel";
    
        public NetworkDiscoveryOutputEventModel(IList<DiscoveredSubMasterModel> found) : base(Name) {
            FoundSubMasters = found;
        }

        public IList<DiscoveredSubMasterModel> FoundSubMasters { get; private set; }
    }
}
