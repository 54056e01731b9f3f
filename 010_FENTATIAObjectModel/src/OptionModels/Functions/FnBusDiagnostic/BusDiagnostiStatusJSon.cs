/*
 * Defines the JSON shape of the bus diagnostic status: one double under the key voltage, plus the
 * identity held by JSonParameter.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnBusDiagnostic
{
    public class BusDiagnostiStatusJSon : JSonParameter
    {
        public BusDiagnostiStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        { }
        #region Serialization Diagnostic Private
        [JsonProperty("voltage")]
        public double Voltage { get; set; }
        #endregion
    }
}
