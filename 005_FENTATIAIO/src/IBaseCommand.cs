using FENTATIA.IO.Errors;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO
{
    /// <summary>
    /// A command for the controller, as handed to CommunicationManager.SendCommand.
    /// </summary>
    public interface IBaseCommand
    {
        CommandState CommandState { get; }

        CommandResult ExecutionResult { get; }
    }
}
