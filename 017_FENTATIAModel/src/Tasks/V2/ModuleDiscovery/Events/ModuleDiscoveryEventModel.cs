/*
 * Abstract root for module discovery events. Subclasses pass their own name string to
 * BaseEventModel, and the parameterless constructor falls back to this class's static Name.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events {
    public abstract class ModuleDiscoveryEventModel : BaseEventModel
    {
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.ModuleDiscoveryEventModel";
        
        
        public ModuleDiscoveryEventModel() : base(Name)
        {
        }

        public ModuleDiscoveryEventModel(string sysName) : base(sysName)
        {
        }
    }
}
