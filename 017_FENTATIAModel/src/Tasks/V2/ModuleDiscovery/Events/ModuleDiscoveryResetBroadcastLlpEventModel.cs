/*
 * A discovery event reporting a lane, line and position as three settable integers. None of them
 * is initialized, so any field left unset reads as zero.
 */
namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events
{
    public class ModuleDiscoveryResetBroadcastLlpEventModel : ModuleDiscoveryEventModel
    {
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.ModuleDiscoveryResetBroadcastLlpEventModel";
        
        public ModuleDiscoveryResetBroadcastLlpEventModel()
            : base(Name)
        {
        }

        public int ResettedLane { get; set; }

        public int ResettedLine { get; set; }

        public int ResettedPosition { get; set; }

    }
}
