/*
 * Turns model enums and some strings into localized text by searching key catalogs under
 * FENTATIA.Localization.OldKeys. Each enum type has a private ToLocalizationKey overload that
 * searches its catalog's AllKeys by the member's name. Public Localize methods, and
 * LocalizeTooltip for some types, then render the key that was found. The catalog is chosen only
 * by the enum's type, so renaming an enum member changes what its lookup searches for unless the
 * catalog key changes with it. Live commands add a lookup that includes the part number, with a
 * fallback; TCPIP network names are built from parts; report headers accept an explicit culture.
 */
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.Management.Common.ModBus;
using System;
using System.Globalization;

namespace FENTATIA.Model.Extensions
{
   
      public static class LocalizationExtensions
    {
        /// <summary>
        /// The search text is the member's name from ToString, so SignalDirections.Input searches
        /// for "Input". An undefined numeric value searches for its digits.
        /// </summary>
        private static ILocalizationKey ToLocalizationKey(this SignalDirections enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.SignalDirections.AllKeys.Search(value);
        }

        public static string Localize(this SignalDirections enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }


        private static ILocalizationKey ToLocalizationKey(this SignalModalities enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.SignalModalities.AllKeys.Search(value);
        }

        public static string Localize(this SignalModalities enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        /// <summary>
        /// Uses the same key as Localize, rendered as its tooltip text.
        /// </summary>
        public static string LocalizeTooltip(this SignalModalities enumValue)
        {
            return enumValue.ToLocalizationKey().LocalizeTooltip();
        }

        /// <summary>
        /// There is no separate short-name key; the short name is the same text that Localize
        /// returns.
        /// </summary>
        public static string LocalizeShortName(this SignalModalities enumValue)
        {
            return enumValue.Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this ElementFamilies enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.ElementFamilies.AllKeys.Search(value);
        }

        public static string Localize(this ElementFamilies enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this SubMasterModes enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.SubMasterModes.AllKeys.Search(value);
        }

        public static string Localize(this SubMasterModes enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this ParameterGroupCategory enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.ParameterGroupCategory.AllKeys.Search(value);
        }

        public static string Localize(this ParameterGroupCategory enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this FunctionSignalStateOptions enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.FunctionSignalStateOptions.AllKeys.Search(value);
        }

        public static string Localize(this FunctionSignalStateOptions enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this ModbusFunctionCode enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.ModbusFunctionCode.AllKeys.Search(value);
        }

        public static string Localize(this ModbusFunctionCode enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this ModelLabels enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.ModelLabels.AllKeys.Search(value);
        }

        public static string Localize(this ModelLabels enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        public static string LocalizeTooltip(this ModelLabels enumValue)
        {
            return enumValue.ToLocalizationKey().LocalizeTooltip();
        }

        /// <summary>
        /// BACnet object types are searched in the BacnetObjectTypes catalog, so each member name
        /// must match a key there.
        /// </summary>
        private static ILocalizationKey ToLocalizationKey(this BACnetEnums.BACNET_OBJECT_TYPE enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.BacnetObjectTypes.AllKeys.Search(value);
        }

        public static string Localize(this BACnetEnums.BACNET_OBJECT_TYPE enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }



        private static ILocalizationKey ToLocalizationKey(this LogsLabels enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.LogsLabels.AllKeys.Search(value);
        }

        public static string Localize(this LogsLabels enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this Infos enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.Infos.AllKeys.Search(value);
        }

        public static string Localize(this Infos enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this DiscoveryMessages enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.DiscoveryMessages.AllKeys.Search(value);
        }

        public static string Localize(this DiscoveryMessages enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this SequenceDimmerActionOptions enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.SequenceDimmerActionOptions.AllKeys.Search(value);
        }

        public static string Localize(this SequenceDimmerActionOptions enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        private static ILocalizationKey ToLocalizationKey(this TemperatureActions enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.TemperatureActions.AllKeys.Search(value);
        }

        public static string Localize(this TemperatureActions enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        /// <summary>
        /// CommandsLocalization members are searched in the LiveCommands catalog, not in a catalog
        /// named after the enum.
        /// </summary>
        private static ILocalizationKey ToLocalizationKey(this CommandsLocalization enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.LiveCommands.AllKeys.Search(value);
        }

        /// <summary>
        /// First searches the prefix plus the part number with "FN" removed, then falls back to the
        /// bare prefix. Example: a member X with partNumber "FN123" searches "X123", and if that
        /// gives null or a MissingTranslationKey it searches "X". Replace removes every "FN", not
        /// only a leading one. A null partNumber makes the first search use the bare prefix, so
        /// both searches look for the same key.
        /// </summary>
        public static string Localize(this CommandsLocalization enumValue, string partNumber = null)
        {
            string prefix = enumValue.ToString();
            string partNumberWithoutFN = partNumber?.Replace("FN", string.Empty);
            string searchKey = prefix + partNumberWithoutFN;
            var key = FENTATIA.Localization.OldKeys.LiveCommands.AllKeys.Search(searchKey);
            if (key == null || key is MissingTranslationKey)
            {
                key = FENTATIA.Localization.OldKeys.LiveCommands.AllKeys.Search(prefix);
            }
            return key.Localize();
        }

        #region Modules Localization

        /// <summary>
        /// Module groups are searched in the ModuleGroups catalog by member name.
        /// </summary>
        private static ILocalizationKey ToLocalizationKey(this ModuleGroups enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.ModuleGroups.AllKeys.Search(value);
        }
        public static string Localize(this ModuleGroups enumValue)
        {
            return enumValue.ToLocalizationKey().Localize();
        }

        #endregion

        #region ReportHeaderLabels

        private static ILocalizationKey ToLocalizationKey(this ReportHeaderLabels enumValue)
        {
            string value = enumValue.ToString();
            return FENTATIA.Localization.OldKeys.ReportHeaderLabels.AllKeys.Search(value);
        }

        /// <summary>
        /// Unlike the other overloads, this one passes a culture on to the key. Null is passed on
        /// unchanged, so the key's Localize makes the choice.
        /// </summary>
        public static string Localize(this ReportHeaderLabels enumValue, CultureInfo culture = null)
        {
            return enumValue.ToLocalizationKey().Localize(culture);

        }

        #endregion


        #region Networks

        /// <summary>
        /// Searches the Networks catalog using the raw network string as the key.
        /// </summary>
        private static ILocalizationKey ToLocalizationKey_Network(this string network)
        {
            return FENTATIA.Localization.OldKeys.Networks.AllKeys.Search(network);
        }

        public static string LocalizeNetwork(this string network)
        {
            // Names starting with TCPIP are built instead of looked up: every "TCPIP" is replaced
            // by the localized TCPIP label plus a space, and the end is trimmed. Example: "TCPIP"
            // becomes the label alone, and "TCPIP2" becomes the label, a space and "2".
            if (network.StartsWith("TCPIP"))
            {
                return network.Replace("TCPIP", FENTATIA.Localization.OldKeys.Networks.TCPIP.Localize() + " ").TrimEnd();
            }
            // Other names are searched directly, such as the OwnedNetwork strings that
            // ModuleExtensions.GetNetworkEnum returns (an empty string when no network is found).
            return network.ToLocalizationKey_Network().Localize();
        }
        #endregion


        #region ResponseFactoryCmd
        private static ILocalizationKey ToLocalizationKey_CmdResponse(this string cmdResponse)
        {
            // Response strings are searched exactly as given in the ResponseFactoryCmd catalog
            // inside ModelLabels.
            return FENTATIA.Localization.OldKeys.ModelLabels.ResponseFactoryCmd.AllKeys.Search( cmdResponse);
        }

        public static string LocalizeCmdResponse(this string cmdResponse)
        {
            return cmdResponse.ToLocalizationKey_CmdResponse().Localize();
        }

        #endregion

    }
}
