/*
 * A discovery event holding a module's lane, line and position together with its SIN address and
 * id. Every field is settable, and any field left unassigned keeps its type's default value.
 */
using FENTATIA.Common;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery;

namespace FENTATIA.Model.Tasks.V2.ModuleDiscovery.Events {
    public class ModuleLlpChangedEventModel : ModuleDiscoveryEventModel {
        public static string Name = "Model.Tasks.V2.ModuleDiscovery.Events.ModuleLlpChangedEventModel";

        public ModuleLlpChangedEventModel()
            : base(Name)
        {
        }

        public int Lane { get; set; }

        public int Line { get; set; }

        public int Position { get; set; }

        public SinAddress SinAddress { get; set; }

        public int Id { get; set; }
    }
}
