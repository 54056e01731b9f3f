namespace FENTATIA.IO.RemoteCommands.BaseCommand
{
    /// <summary>
    /// Where a command stands: not sent, sent and waiting for its reply, or answered.
    /// </summary>
    public enum CommandState
    {
        NotSent,
        Executing,
        Executed,
    }
}
