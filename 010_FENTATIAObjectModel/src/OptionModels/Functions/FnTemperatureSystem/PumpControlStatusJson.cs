/*
 * Holds a pump controller's reported status for JSON transport: a state number, a flag word and
 * two timer values, each stored under a short key through Newtonsoft.Json attributes, on top of
 * the identity kept by JSonParameter.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem
{
    public class PumpControlStatusJson : JSonParameter
    {

        public const string FieldState = "s";
        public const string FieldFlags = "f";
        public const string FieldTimerPump = "tp";
        public const string FieldTimerValve = "tv";

        public PumpControlStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {

        }


        [JsonProperty(FieldState)]
        public int State { get; set; }

        [JsonProperty(FieldFlags)]
        public int StatusFlag { get; set; }

        [JsonProperty(FieldTimerPump)]
        public int DelayPumpLive { get; set; }

        [JsonProperty(FieldTimerValve)]
        public int DelayValveLive { get; set; }


    }
}
