/*
 * Defines fixed lowercase, underscore-separated string values grouped in one static class so the
 * same spelling is reused wherever these values are written or compared. Because every member is
 * const, each value is compiled into any assembly that references it, so changing a string means
 * rebuilding those callers too.
 */
namespace FENTATIA.Model.Serializations.FunctionConfiguration.v2
{
    public static class ContentXml
    {
        public const string OnLevel = "on_level";
        public const string OnEveryChange = "on_every_change";
        public const string OnRising = "on_rising";
        public const string OnFalling = "on_falling";
        public const string OnShortPulse = "on_short_pulse";
        public const string OnLongPulse = "on_long_pulse";
        public const string OnVeryLongPulse = "on_very_long_pulse";
        public const string CanTrigger = "can_trigger";
        /// <summary>
        /// CantTrigger differs from CanTrigger by one letter in both name and value, so take care
        /// when picking between them.
        /// </summary>
        public const string CantTrigger = "cant_trigger";
        public const string TurnOff = "turn_off";
        public const string TurnOn = "turn_on";
        public const string Toggle = "toggle";
        public const string DisableAutomation = "disable_automation";
        /// <summary>
        /// Lowercase "true", unlike the "True" that bool.ToString() returns.
        /// </summary>
        public const string True = "true";
        public const string OverrideHigh = "override_high";
        public const string OverrideLow = "override_low";
        public const string Input = "input";
        public const string Start = "start";
        public const string Stop = "stop";
        public const string Pause = "pause";
        public const string Calendar = "calendar";
        public const string InputValue = "input_value";
        public const string Value = "value";
        public const string Enable = "enable";
        public const string DisableGroup = "disable_group";
    }
}
