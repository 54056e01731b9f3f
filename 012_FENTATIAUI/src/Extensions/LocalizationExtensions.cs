using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Localization.OldKeys;

namespace FENTATIA.UI.Extensions
{
    /// <summary>
    /// LocalizationExtensions class defines localization extensions for the UI's labels
    /// </summary>
    public static class LocalizationExtensions
    {
        /// <summary>
        /// Returns the localization key of the label
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static BaseKey ToLocalizationKey(this Common.UILabels enumValue)
        {
            // The enum member name must match a key in the UI label keys exactly, or the search
            // finds no label.
            string enumValueName = enumValue.ToString();
            // search the label with key = enum value name
            return UILabels.AllKeys.Search(enumValueName);
        }

        /// <summary>
        /// A plain text used as a step name's key (the wizards' first names before localization).
        /// </summary>
        public static BaseKey ToBaseKey(this string key)
        {
            return new BaseStringKey(key);
        }

        /// <summary>
        /// The same as ToBaseKey, by the name the function wizards' steps call it.
        /// </summary>
        public static BaseKey ToLocalizationKeyFromString(this string key)
        {
            return key.ToBaseKey();
        }


        /// <summary>
        /// Returns cached localized string
        /// </summary>
        /// <param name="enumValue"></param>
        /// <returns></returns>
        public static string Localize(this Common.UILabels enumValue)
        {
            // Depends on the key search above returning a key for this label.
            return ToLocalizationKey(enumValue).Localize();
        }
    }
}
