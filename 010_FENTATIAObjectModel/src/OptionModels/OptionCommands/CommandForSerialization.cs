/*
 * Abstract base for serializable commands, carrying a uniqueId that is -1 when the parameterless
 * constructor is used.
 */
namespace FENTATIA.ObjectModel.OptionModels.OptionCommands
{
    public abstract class CommandForSerialization
    {
        public CommandForSerialization(int parameterId)
        {
            uniqueId = parameterId;
        }

        public CommandForSerialization() : this(-1)
        {
        }

        public int uniqueId { get; set; }
    }
}
