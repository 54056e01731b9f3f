using System.Resources;
using NLog;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization
{
    /// <summary>
    /// This enum is used to indicate what to do when a missing localization key is encountered.
    /// <para><seealso cref="LocalizationNotFoundMode.FallbackToEnglish"/> falls back to the English text.</para>
    /// <para><seealso cref="LocalizationNotFoundMode.SilentFallbackToEnglish"/> falls back to the English text silently.</para>
    /// <para><seealso cref="LocalizationNotFoundMode.ShowNotAvailableMsg"/> shows a not available message.</para>
    /// </summary>
    public enum LocalizationNotFoundMode
    {
        /// <summary>
        /// Unlike the silent mode, this one falls back to English without suppressing notice of the
        /// missing key.
        /// </summary>
        FallbackToEnglish,
        SilentFallbackToEnglish,
        ShowNotAvailableMsg,
        GiveBackKey,
        GiveBackBracket,
        DisplayAsMessageLocalized = ShowNotAvailableMsg,

        /// <summary>
        /// Default is an alias, not a fourth mode: it holds the same value as
        /// SilentFallbackToEnglish, so switching on the enum cannot have separate cases for both.
        /// </summary>
        Default = SilentFallbackToEnglish
    }
}
