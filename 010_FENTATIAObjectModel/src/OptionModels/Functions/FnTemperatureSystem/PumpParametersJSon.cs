/*
 * Serialized form of PumpParameters: the pump delay under key "p" and the valve delay, named
 * DelayZone here, under key "z", plus the identity carried by JSonParameter.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    public class PumpParametersJSon : JSonParameter
    {
        public const string FieldDelayPump = "p";
        public const string FieldDelayZone = "z";

        public PumpParametersJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {

        }


        [JsonProperty(FieldDelayPump)]
        public int DelayPump { get; set; }

        [JsonProperty(FieldDelayZone)]
        public int DelayZone { get; set; }

    }
}
