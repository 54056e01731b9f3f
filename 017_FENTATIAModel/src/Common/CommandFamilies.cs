namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Family of a command (Interfaces.ICommand.CommandFamily). No code sets or reads a particular
    /// family, so the enum holds only the default.
    /// </summary>
    public enum CommandFamilies
    {
        None = 0
    }
}
