/*
 * Holds one five-value command frame together with its CommandReference tag.
 */
namespace FENTATIA.Remote.SmartCommands;


public class SmartDuplineCommand {
    private readonly int[] _command;
    private readonly CommandReference _rif;

    /// <summary>
    /// Only an array of exactly five elements is kept, and it is stored as given rather than
    /// copied. Any other length leaves both fields unset. A null array throws on Length.
    /// </summary>
    public SmartDuplineCommand(int[] command, CommandReference reference) {
        if(command.Length == 5) {
            _command = command;
            _rif     = reference;
        }
    }

    public int[] GetRawData() {
        return _command;
    }
    public CommandReference GetCommandReference() {
        return _rif;
    }
}
