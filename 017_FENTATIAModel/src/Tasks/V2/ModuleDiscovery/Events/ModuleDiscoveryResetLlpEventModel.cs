/*
 * A discovery event reporting a lane, line and position as three settable integers. Nothing is
 * initialized, so unset values read as zero.
 */
namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events
{
    public class ModuleDiscoveryResetLlpEventModel : ModuleDiscoveryEventModel
    {
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.ModuleDiscoveryResetLlpEventModel";
        
        public ModuleDiscoveryResetLlpEventModel()
            : base(Name)
        {
        }

        public int ResettedLane { get; set; }

        public int ResettedLine { get; set; }

        public int ResettedPosition { get; set; }

    }
}
