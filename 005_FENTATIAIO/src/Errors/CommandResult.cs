namespace FENTATIA.IO.Errors
{
    /// <summary>
    /// Result code that the controller puts after the header of a reply. The names are the keys of
    /// FENTATIA.Localization.OldKeys.CommandResult and the values their places in that table.
    /// </summary>
    public enum CommandResult
    {
        CommandExecutedOk = 0,
        AlreadyExecuting = 3,
        PROTECTED_WITH_PASSWORD = 9,
        WRONG_PASSWORD = 10,
        SUPER_SECURITY_MODE_ACTIVE = 11,
    }
}
