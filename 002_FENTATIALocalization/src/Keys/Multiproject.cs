using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

#pragma warning disable CS1591

/// <summary>
/// Localization keys for Multiproject.
/// </summary>
public static class Multiproject
{
    /// <summary>
    /// Header strings.
    /// </summary>
    public static class Header
    {
        /// <summary>
        /// These header keys are separate from the MainPanel keys even where the wording overlaps.
        /// </summary>
        public static readonly Key ControllerAddress = "ControllerAddress";
        public static readonly Key IdeSettings = "IdeSettings";
        public static readonly Key Applications = "Applications";
        public static readonly Key PrefixFamily = "PrefixFamily";
    }

    /// <summary>
    /// Error message keys.
    /// </summary>
    public static class Error
    {
        /// <summary>
        /// This key is the message for a password left empty, so it belongs with validation text
        /// rather than with headers.
        /// </summary>
        public static readonly Key NoEmptyPassword = "NoEmptyPassword";
    }
}
#pragma warning restore CS1591
