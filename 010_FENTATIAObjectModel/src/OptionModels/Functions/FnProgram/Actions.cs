#region Using directives

#endregion //Using directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// None is zero, so it is the default for an unset field.
    /// </summary>
    public enum Actions
    {
        /// <summary>
        /// No action
        /// </summary>
        None,

        /// <summary>
        /// Start action
        /// </summary>
        Start,

        /// <summary>
        /// Stop action
        /// </summary>
        Stop,

        /// <summary>
        /// Pause action
        /// </summary>
        Pause,

        /// <summary>
        /// Control action (bitfield value)
        /// </summary>
        Ctrl,
    }
}
