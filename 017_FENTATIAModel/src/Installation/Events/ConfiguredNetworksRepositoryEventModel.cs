using FENTATIA.IO;
using FENTATIA.IO.Events;

namespace FENTATIA.Model.Installation.Events
{
    public class ConfiguredNetworksRepositoryEventModel : ManagerEventModel
    {
        /// <summary>
        /// Distinct event name, so handlers selecting by name can tell this event apart from
        /// the command event.
        /// </summary>
        public static string Name = "Model.Installation.Events.ConfiguredNetworksRepositoryEvent";

        public ConfiguredNetworksRepositoryEventModel() : base(Name)
        {
        }

    }
}
