/*
 * Turns assets and measure-unit enum values into localized text. The asset methods return an empty
 * string when the asset has no localization key; otherwise they pass the call to that key with a
 * null argument. The measure-unit methods first look up the key for the enum value in the old
 * MeasureUnits key table.
 */
using System;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using OldKeys = FENTATIA.Localization.OldKeys;

namespace FENTATIA.Extensions
{
    public static class LocalizationExtensions
    {
        public static string Localize(this Asset asset)
        {
            if (asset.LocalizationKey == null)
            {
                return String.Empty;
            }
            return asset.LocalizationKey.Localize(null);
        }

        public static string LocalizeTooltip(this Asset asset)
        {
            if (asset.LocalizationKey == null)
            {
                return String.Empty;
            }
            return asset.LocalizationKey.LocalizeTooltip(null);
        }

        public static string LocalizeSymbol(this Asset asset)
        {
            if (asset.LocalizationKey == null)
            {
                return String.Empty;
            }
            return asset.LocalizationKey.LocalizeSymbol(null);
        }

        public static string LocalizeWithPostfix(this Asset asset, string postfix)
        {
            if (asset.LocalizationKey == null)
            {
                return String.Empty;
            }
            return asset.LocalizationKey.LocalizeWithPostfix(postfix, null);
        }

        #region MeasurementUnits

        private static ILocalizationKey ToLocalizationKey(this MeasureUnits enumValue)
        {
            // Several names share a value (the aliases), and ToString gives any one of them: the
            // key is the first of the value's names that the key table holds.
            var held = Enum.GetNames(typeof(MeasureUnits)).Where(n => Enum.Parse<MeasureUnits>(n) == enumValue)
                           .Select(n => OldKeys.MeasureUnits.AllKeys.Search(n)).FirstOrDefault(k => !(k is Localization.Keys.MissingTranslationKey));
            // When no alias matches, the value's own ToString name is searched once more, and
            // whatever Search returns for it is used.
            return held ?? OldKeys.MeasureUnits.AllKeys.Search(enumValue.ToString());
        }

        public static string Localize(this MeasureUnits enumValue)
        {
            // The key lookup runs on every call and parses each enum name again.
            return enumValue.ToLocalizationKey().Localize(null);
        }

        public static string LocalizeSymbol(this MeasureUnits enumValue)
        {
            return enumValue.ToLocalizationKey().LocalizeSymbol(null);
        }

        #endregion // MeasurementUnits
    }
}
