using FENTATIA.Extensions;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using NLog;
using System;


namespace FENTATIA.ObjectModel.OptionModels
{
    /// <summary>
    /// Static helpers shared by option classes.
    /// </summary>
    public class OptionHelper
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// General system function for converting a text to a "double".
        /// Do not specify a language to handle the decimal point.
        /// </summary>
        public static double DoubleFromString(string txt)
        {
            double value = 0;

            try
            {
                value = System.Convert.ToDouble(txt, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Logger.AddError(string.Format(Keys.Logger.Errors.lgrErrAuxiliary, txt, ex.ToString()),
                    new string[] { "TagLogFunctionOptionBase" });
            }

            return value;
        }
    }
}
