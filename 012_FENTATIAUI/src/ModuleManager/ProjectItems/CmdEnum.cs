namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    /// <summary>
    /// ToElementUc must be revised when modified
    /// </summary>
    public enum CmdEnum
    {
        /// <summary>
        /// Starts at 1, so a default-zero CmdEnum value matches no member, not even CmdNone.
        /// </summary>
        CmdNone = 1,
        CmdGroupAdd,
        CmdGroupDel,
        CmdFindSin,
        CmdReplaceDevEui
    }
}
