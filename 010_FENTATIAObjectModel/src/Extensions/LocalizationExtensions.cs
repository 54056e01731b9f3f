/*
 * Turns SmartLight enum values into localized text: each value's name is reshaped into a key,
 * searched in the matching AllKeys catalogue and localized. For the option and enable flag sets,
 * the list variants walk every defined member, skip the None member and join the localized names
 * of the set flags with a separator.
 */
using System;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;

namespace FENTATIA.ObjectModel.Extensions
{
    public static class LocalizationExtensions
    {
        private static ILocalizationKey ToLocalizationKey(this SmartLightWorkModes enumValue)
        {
            var strKey = enumValue.ToString();
            // Removes every underscore, so a member written X_Y is searched as XY.
            strKey = strKey.Replace("_", string.Empty);
            return FENTATIA.Localization.Keys.Function.Light.SmartLight.WorkModes.AllKeys.Search(strKey);
        }

        public static string Localize(this SmartLightWorkModes enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }


        private static ILocalizationKey ToLocalizationKey(this SmartLightOptionSet enumValue)
        {
            var strKey = enumValue.ToString();
            // Keeps the text after the first underscore, so Option0_None gives None. A name with
            // no underscore gets IndexOf -1, so the whole name is kept.
            strKey = strKey.Substring(strKey.IndexOf('_') + 1);
            return FENTATIA.Localization.Keys.Function.Light.SmartLight.OptionModes.AllKeys.Search(strKey);
        }

        public static string Localize(this SmartLightOptionSet enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        public static string LocalizeAsList(this SmartLightOptionSet enumFlags, string separator = null)
        {
            var result = string.Empty;

            if (separator == null)
                separator = Environment.NewLine;

            foreach (SmartLightOptionSet enumItem in Enum.GetValues(typeof(SmartLightOptionSet)))
                if ((enumItem != SmartLightOptionSet.Option0_None) && enumFlags.HasFlag(enumItem))
                    result += enumItem.Localize() + separator;

            // TrimEnd removes any trailing characters found in the separator, not the exact
            // string, so with ", " a trailing comma or space from the last localized text goes
            // too. When no flags are set, an empty string is returned.
            if (!string.IsNullOrEmpty(result))
                result = result.TrimEnd(separator.ToCharArray());

            return result;
        }

        private static ILocalizationKey ToLocalizationKey(this SmartLightEnableAutomationSet enumValue)
        {
            var strKey = enumValue.ToString();
            // Uses the same first-underscore rule as the option set, with keys searched in
            // EnableModes.
            strKey = strKey.Substring(strKey.IndexOf('_') + 1);
            return FENTATIA.Localization.Keys.Function.Light.SmartLight.EnableModes.AllKeys.Search(strKey);
        }

        public static string Localize(this SmartLightEnableAutomationSet enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        public static string LocalizeAsList(this SmartLightEnableAutomationSet enumFlags, string separator = null)
        {
            var result = string.Empty;

            if (separator == null)
                separator = Environment.NewLine;

            foreach (SmartLightEnableAutomationSet enumItem in Enum.GetValues(typeof(SmartLightEnableAutomationSet)))
                if ((enumItem != SmartLightEnableAutomationSet.Enable0_None) && enumFlags.HasFlag(enumItem))
                    result += enumItem.Localize() + separator;

            if (!string.IsNullOrEmpty(result))
                result = result.TrimEnd(separator.ToCharArray());

            return result;
        }
    }

}
