/*
 * Configuration import event carrying a state and the fixed name that Compiled also uses.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public class Imported : ConfigurationEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.Imported";

        public Imported(States state) : base(Configurations.Events.Imported.Name, state)
        {
        }
    }
}
