/*
 * A discovery event with no payload. It passes its static Name to the base as its system name.
 */
namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events
{
    public class ModuleDiscoveryDisconnectedEventModel : ModuleDiscoveryEventModel
    {
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.ModuleDiscoveryDisconnectedEventModel";
        
        public ModuleDiscoveryDisconnectedEventModel()
            : base(Name)
        {
        }
    }

}
