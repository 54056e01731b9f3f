/*
 * Configuration change event passing its fixed name and a state to the base class.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public class Change : ConfigurationEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.Change";

        public Change(States state) : base(Configurations.Events.Change.Name, state)
        {
        }
    }
}
