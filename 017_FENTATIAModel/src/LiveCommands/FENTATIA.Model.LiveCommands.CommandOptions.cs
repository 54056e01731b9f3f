/*
 * Defines a shared string constant that names a command option.
 */
namespace FENTATIA.Model.LiveCommands
{
    public class CommandOptions
    {
        public const string ENERGY_SAVE = "energy_save";
    }
}
