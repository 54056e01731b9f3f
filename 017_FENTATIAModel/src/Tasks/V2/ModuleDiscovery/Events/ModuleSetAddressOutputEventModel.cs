/*
 * A discovery event carrying a list of AddressedModuleInfo entries. The list starts empty so
 * handlers can append to it, and its public setter also lets callers replace the list.
 */
using System.Collections.Generic;
using static FENTATIA.Model.Helpers.CarPark.CarParkRemoteTaskInfoAutoAddressing;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events {
    public class ModuleSetAddressOutputEventModel : ModuleDiscoveryEventModel {
        public static string Name = "UWP.Model.Tasks.V2.ModuleDiscovery.Events.ModuleSetAddressOutputEventModel";

        public ModuleSetAddressOutputEventModel() : base(Name) {
            AddressedModule = new List<AddressedModuleInfo>();
        }
        public IList<AddressedModuleInfo> AddressedModule { get; set; }
    }
}
