/*
 * Configuration save event passing its fixed name and the given state to the base.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public class Save : ConfigurationEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.Save";

        public Save(States state) : base(Configurations.Events.Save.Name, state)
        {
        }
    }
}
