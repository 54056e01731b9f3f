/*
 * Holds one Key per option text of a panel combo box, as a flat list with no nesting. Every field
 * is static readonly rather than const, because a constant can only be a primitive, enum or string
 * type, and Key is built from a string literal through an implicit conversion. The fields are set
 * once, by static initialization in textual order, when the class is first used.
 */
namespace FENTATIA.Localization.Keys
{
    public static class PanelComboBox
    {
        /// <summary>
        /// Each literal repeats its field name character for character. Renaming a field with a
        /// refactoring tool therefore leaves the stored key text unchanged unless the literal is
        /// edited as well.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key Name = "Name";
        public static readonly ResourceLoader.Keys.Key Switch = "Switch";
        public static readonly ResourceLoader.Keys.Key LowM = "LowM";
        public static readonly ResourceLoader.Keys.Key MediumM = "MediumM";
        public static readonly ResourceLoader.Keys.Key HighM = "HighM";
        public static readonly ResourceLoader.Keys.Key PushButton = "PushButton";
        public static readonly ResourceLoader.Keys.Key Counter = "Counter";
        public static readonly ResourceLoader.Keys.Key NO = "NO";
        public static readonly ResourceLoader.Keys.Key NC = "NC";
        public static readonly ResourceLoader.Keys.Key LowF = "LowF";
        public static readonly ResourceLoader.Keys.Key HighF = "HighF";
        public static readonly ResourceLoader.Keys.Key White = "White";
        public static readonly ResourceLoader.Keys.Key Blue = "Blue";
        public static readonly ResourceLoader.Keys.Key Off_F = "Off_F";
        public static readonly ResourceLoader.Keys.Key Presence = "Presence";
        public static readonly ResourceLoader.Keys.Key Movement = "Movement";
        public static readonly ResourceLoader.Keys.Key Alarm = "Alarm";
        public static readonly ResourceLoader.Keys.Key GuideLight = "GuideLight";
        public static readonly ResourceLoader.Keys.Key AlwaysOn = "AlwaysOn";
        public static readonly ResourceLoader.Keys.Key AlwaysOff = "AlwaysOff";
        /// <summary>
        /// The literal is spelled exactly like the field name MantainStatus. Editing one without
        /// the other breaks the one-to-one match kept throughout this class.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key MantainStatus = "MantainStatus";
        public static readonly ResourceLoader.Keys.Key Recycling = "Recycling";
        public static readonly ResourceLoader.Keys.Key Timeout = "Timeout";
        public static readonly ResourceLoader.Keys.Key RoomTemp = "RoomTemp";
        public static readonly ResourceLoader.Keys.Key LowIntensity = "LowIntensity";
        public static readonly ResourceLoader.Keys.Key HighIntensity = "HighIntensity";
        public static readonly ResourceLoader.Keys.Key Lowest = "Lowest";
        public static readonly ResourceLoader.Keys.Key Level = "Level";
        public static readonly ResourceLoader.Keys.Key NoneF = "NoneF";
        public static readonly ResourceLoader.Keys.Key SinglePulse = "SinglePulse";
        public static readonly ResourceLoader.Keys.Key DoublePulse = "DoublePulse";
        public static readonly ResourceLoader.Keys.Key LocalFunction = "LocalFunction";
        public static readonly ResourceLoader.Keys.Key Toggle = "Toggle";
        public static readonly ResourceLoader.Keys.Key SelectDimmer = "SelectDimmer";
        public static readonly ResourceLoader.Keys.Key ExtTemp = "ExtTemp";
        /// <summary>
        /// The six EnableLog keys share a prefix and differ only by suffix. Each is a separate
        /// field with its own literal, so adding another one needs a new field and string.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key EnableLogAvg = "EnableLogAvg";
        public static readonly ResourceLoader.Keys.Key EnableLogCounter = "EnableLogCounter";
        public static readonly ResourceLoader.Keys.Key EnableLogDmd = "EnableLogDmd";
        public static readonly ResourceLoader.Keys.Key EnableLogMax = "EnableLogMax";
        public static readonly ResourceLoader.Keys.Key EnableLogMin = "EnableLogMin";
        public static readonly ResourceLoader.Keys.Key EnableLogSample = "EnableLogSample";
        public static readonly ResourceLoader.Keys.Key EnableEvent = "EnableEvent";
        public static readonly ResourceLoader.Keys.Key Disabled = "Disabled";
        /// <summary>
        /// The six keys from here on share the Disable prefix but are independent literals. Nothing
        /// builds one from another, so each must be added, renamed or removed on its own.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key DisableLedFeedackOnKeyRelease = "DisableLedFeedackOnKeyRelease";
        public static readonly ResourceLoader.Keys.Key DisableLedFeedbackOnKeyReleaseWhenOrphan = "DisableLedFeedbackOnKeyReleaseWhenOrphan";
        public static readonly ResourceLoader.Keys.Key DisableListenForConfigurationOnKeyRelease = "DisableListenForConfigurationOnKeyRelease";
        public static readonly ResourceLoader.Keys.Key DisableSendHeartbeatMessageOnKeyRelease = "DisableSendHeartbeatMessageOnKeyRelease";
        public static readonly ResourceLoader.Keys.Key DisableSendOrphanMessageOnKeyRelease = "DisableSendOrphanMessageOnKeyRelease";
        /// <summary>
        /// New keys added below this one are initialized in textual order after the others. That
        /// order matters only if a later static initializer reads an earlier field.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key DisableLedOnKeyPressing = "DisableLedOnKeyPressing";
    }
}
