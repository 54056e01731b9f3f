/*
 * Carries a temperature zone command: an action value plus heating and cooling settings, each with
 * a setpoint selector, three setpoints, an offset and a fan speed mode, and a disable value.
 * Newtonsoft.Json writes each property under the short key in its attribute. Both constructors
 * give every setting zero, with setpoints and offsets as the string "0".
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.Commands
{
    public class ActionTemperatureZone : BaseAction
    {
        /// <summary>
        /// The parameterless constructor lets the serializer create instances and defaults the
        /// action to 0.
        /// </summary>
        public ActionTemperatureZone() : this(0)
        {
        }

        public ActionTemperatureZone(int act)
        {
            Action = act;
            HeatingSpSel = 0;
            HeatingS1 = "0";
            HeatingS2 = "0";
            HeatingS3 = "0";
            HeatingOffset = "0";
            HeatingFanSpeedMode = 0;
            CoolingSpSel = 0;
            CoolingS1 = "0";
            CoolingS2 = "0";
            CoolingS3 = "0";
            CoolingOffset = "0";
            CoolingFanSpeedMode = 0;
            Disable = 0;
        }

        [JsonProperty("val")]
        public int Action { get; set; }

        [JsonProperty("hs")]
        public int HeatingSpSel { get; set; }

        [JsonProperty("hs1")]
        public string HeatingS1 { get; set; }

        [JsonProperty("hs2")]
        public string HeatingS2 { get; set; }

        [JsonProperty("hs3")]
        public string HeatingS3 { get; set; }

        [JsonProperty("ho")]
        public string HeatingOffset { get; set; }

        [JsonProperty("hf")]
        public int HeatingFanSpeedMode { get; set; }

        [JsonProperty("cs")]
        public int CoolingSpSel { get; set; }

        [JsonProperty("cs1")]
        public string CoolingS1 { get; set; }

        [JsonProperty("cs2")]
        public string CoolingS2 { get; set; }

        [JsonProperty("cs3")]
        public string CoolingS3 { get; set; }

        [JsonProperty("co")]
        public string CoolingOffset { get; set; }

        [JsonProperty("cf")]
        public int CoolingFanSpeedMode { get; set; }

        [JsonProperty("d")]
        public int Disable { get; set; }
    }
}
