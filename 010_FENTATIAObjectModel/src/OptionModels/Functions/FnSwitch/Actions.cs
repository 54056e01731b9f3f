#region Using directives

#endregion Using directives

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    /// <summary>
    /// Action names as lowercase string tokens; they must match exactly where they are parsed.
    /// </summary>
    public static class Actions
    {
        /// <summary>
        /// Toggle action
        /// </summary>
        public const string Toggle = "toggle";

        /// <summary>
        /// Turn on the activity action
        /// </summary>
        public const string TurnOn = "turn_on";

        /// <summary>
        /// Turn off the activity action
        /// </summary>
        public const string TurnOff = "turn_off";

        /// <summary>
        /// Enables or disables automation action
        /// </summary>
        public const string AutomationToggle = "automation_toggle";

        /// <summary>
        /// Undefined action
        /// </summary>
        public const string None = "none";
    }
}
