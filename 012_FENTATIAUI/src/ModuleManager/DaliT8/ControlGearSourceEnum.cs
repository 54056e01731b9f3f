namespace FENTATIA.UI.ModuleManager.DaliT8
{
    /// <summary>
    /// Where DALI T8 control-gear data came from.
    /// </summary>
    public enum ControlGearSourceEnum
    {
        /// <summary>
        /// From Field
        /// </summary>
        Field,
        /// <summary>
        /// From Gateway
        /// </summary>
        Gateway,
        /// <summary>
        /// From Project
        /// </summary>
        Project
    }
}
