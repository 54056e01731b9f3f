using System;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.OldKeys;

namespace SxTOOL
{
    /// <summary>
    /// Extension methods to get a localized string from an enum.
    /// </summary>
    public static class LocalizationExtensions
    {
        /// <summary>
        /// Convert a MainWindowsLables enum string to ILocalizationKey.
        /// </summary>
        /// <param name="enumValue">Enum</param>
        /// <returns>ILocalizationKey</returns>
        public static ILocalizationKey ToLocalizationKey(this MainWindowsLables enumValue)
        {
            // The enum member name is the lookup text, so renaming a MainWindowsLables member
            // changes which key is found.
            string enumName = enumValue.ToString();
            // The enum type is spelled MainWindowsLables while the key table is MainWindowsLabels;
            // both names are used as they stand.
            return MainWindowsLabels.AllKeys.Search(enumName);
        }

        /// <summary>
        /// Extention method to get the MainWindowsLables localized from a string.
        /// </summary>
        /// <param name="enumValue">Enum</param>
        /// <returns>Translation of enum, ready to use</returns>
        public static string Localize(this MainWindowsLables enumValue)
        {
            // Builds the key first and then localizes it, so any label the key search does not
            // find goes through Localize the same way.
            return enumValue.ToLocalizationKey().Localize();
        }
    }
}
