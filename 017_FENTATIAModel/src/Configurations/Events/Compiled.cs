/*
 * Configuration event whose Name constant and the name given to its base both equal Imported.Name.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public class Compiled: ConfigurationEventBase
    {
        public const string Name = Configurations.Events.Imported.Name; // "UWP.Model.Configurations.Events.Imported";

        public Compiled(States state) : base(Configurations.Events.Imported.Name, state)
        {            
        }
    }
}
