/*
 * JSON shape of one live signal sample, mapped with Newtonsoft.Json, plus a helper that turns the
 * text value into a double.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Globalization;
using FENTATIA.Extensions;
using Lgr = FENTATIA.Localization.Keys.Logger;

namespace FENTATIA.Model.Parameters.v2
{
    public class LiveSignalJson
    {
        protected static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // v - value
        public string V { get; set; }
        // l - label
        public string L { get; set; }
        // s - state
        public int S { get; set; }
        /// <summary>
        /// Read from the key "c"; it stays -1 when the key is absent from the JSON.
        /// </summary>
        [JsonProperty("c")]
        public int Tc { get; set; } = -1;
        // d - diagnostic
        [JsonProperty("d")]
        public int Diag { get; set; }
        /// <summary>
        /// Returns 0.0 for a null or empty V. Otherwise it parses with the invariant culture, so a
        /// dot is the decimal separator whatever the machine's culture; a parse failure is logged
        /// and also yields 0.0.
        /// </summary>
        public double GetValueDouble()
        {
            if (string.IsNullOrEmpty(V))
            {
                return 0.0;
            }

            double v = 0.0;
            try
            {
                v = Convert.ToDouble(V, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                Logger.AddError(string.Format((string)Lgr.Errors.lgrErrLiveValue, V.ToString(), ex.Message), new[] { "TagLogFunctionOptionBase" });
            }
            return v;
        }
    }
}
