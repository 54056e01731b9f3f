/*
 * Configuration load event passing its fixed name and the given state to the base.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public class Load : ConfigurationEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.Load";

        public Load(States state) : base(Configurations.Events.Load.Name, state)
        {
        }
    }
}
