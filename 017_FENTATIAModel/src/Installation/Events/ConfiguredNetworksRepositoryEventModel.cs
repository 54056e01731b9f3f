using FENTATIA.IO;
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Installation.Events
{
    public class ConfiguredNetworksRepositoryEventModel : ManagerEventModel
    {
        /// <summary>
        /// Holds the same value as the command event name, so handlers selecting by name cannot
        /// tell the two events apart.
        /// </summary>
        public static string Name = "Model.Installation.Events.CommandEvent";

        public ConfiguredNetworksRepositoryEventModel() : base(Name)
        {
        }

    }
}
