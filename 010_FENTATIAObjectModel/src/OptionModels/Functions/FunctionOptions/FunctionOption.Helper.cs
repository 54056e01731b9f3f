/*
 * Factory methods that build function options from a freshly drawn id and the owning function's
 * id. Most overloads take an IIdHelper and call GetNewId(false). The two that also set a measure
 * unit take an IUniqueIdentifierHelper and call its parameterless GetNewId, then build the option
 * and call SetMeasureUnit on its Content before returning it. Every method returns the option
 * typed as FunctionOptionBase, so callers that need Content must cast.
 */
using NLog;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public static class FunctionOptionHelper
    {
        private const string TagLogDeserialization = "Deserialization";
        private const string TagLogFunctionOptionBase = "FunctionOptionBase";
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// fxId becomes the option's owner id; symbol defaults to an empty string and
        /// localizationKey to null when omitted.
        /// </summary>
        public static FunctionOptionBase GetOptionInt(string sysName, int fxId, IIdHelper uidHlp, int min, int max, int current, FormatEnum format, string symbol = "", ILocalizationKey localizationKey = null)
        {
            var uId = uidHlp.GetNewId(false);
            return new FunctionOptionInt(uId, fxId, sysName, min, max, current, format, symbol, localizationKey);
        }

        /// <summary>
        /// The unit is a measure unit system name, such as "Eu.Sec"; the id comes from the element's
        /// unique identifier helper.
        /// </summary>
        public static FunctionOptionBase GetOptionInt(string sysName, int fxId, IUniqueIdentifierHelper uidHlp, int min, int max, int current, string measureUnit, ILocalizationKey localizationKey)
        {
            // Format is fixed to FormatEnum.None with an empty symbol, and the unit comes only
            // from the SetMeasureUnit call that follows.
            var option = new FunctionOptionInt(uidHlp.GetNewId(), fxId, sysName, min, max, current, FormatEnum.None, string.Empty, localizationKey);
            option.Content.SetMeasureUnit(measureUnit);
            return option;
        }

        public static FunctionOptionBase GetOptionString(string sysName, int fxId, IUniqueIdentifierHelper uidHlp, string current, string measureUnit, ILocalizationKey localizationKey)
        {
            var option = new FunctionOptionString(uidHlp.GetNewId(), fxId, sysName, current, localizationKey);
            option.Content.SetMeasureUnit(measureUnit);
            return option;
        }
        public static FunctionOptionBase GetOptionBool(string sysName, int fxId, IIdHelper uidHlp, bool current, ILocalizationKey localizationKey)
        {
            var uId = uidHlp.GetNewId(false);
            return new FunctionOptionBool(uId, fxId, sysName, current, localizationKey);
        }

        public static FunctionOptionBase GetOptionDouble(string sysName, int fxId, IIdHelper uidHlp, double min, double max, double current, FormatEnum format, string symbol, ILocalizationKey localizationKey)
        {
            var uId = uidHlp.GetNewId(false);
            return new FunctionOptionDouble(uId, fxId, sysName, min, max, current, format, symbol, localizationKey);
        }

        public static FunctionOptionBase GetOptionString(string sysName, int fxId, IIdHelper uidHlp, string current, ILocalizationKey localizationKey)
        {
            var uId = uidHlp.GetNewId(false);
            return new FunctionOptionString(uId, fxId, sysName, current, localizationKey);
        }
        /// <summary>
        /// min, max and current are integer positions handed straight to
        /// FunctionOptionEnum&lt;T&gt;; T must be a struct implementing IConvertible, as the option
        /// class requires.
        /// </summary>
        public static FunctionOptionBase GetOptionEnum<T>(string sysName, int fxId, IIdHelper uidHlp, int min, int max, int current, string symbol, ILocalizationKey localizationKey) where T : struct, System.IConvertible
        {
            var uId = uidHlp.GetNewId(false);
            return new FunctionOptionEnum<T>(uId, fxId, sysName, min, max, current, localizationKey);
        }

    }
}
