/*
 * Configuration creation event with a state, plus a settable path to the configuration file
 * concerned.
 */
namespace FENTATIA.Model.Configurations.Events
{
    public class Create: ConfigurationEventBase
    {
        public const string Name = "UWP.Model.Configurations.Events.Create";

        public Create(States state) : base(Configurations.Events.Create.Name, state)
        {            
        }

        public string ConfigurationFilePath { get; set; }
    }
}
