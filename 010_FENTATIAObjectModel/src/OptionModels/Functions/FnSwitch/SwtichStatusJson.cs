/*
 * Defines the JSON layout of a switch status: the status integer under the key value, three
 * booleans and two integer timers, plus the identity held by JSonParameter. SwitchStatus fills
 * every property when serializing and reads each one back when deserializing.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class SwtichStatusJson : JSonParameter
    {
        public SwtichStatusJson(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }
        #region Serialization
        [JsonProperty("value")]
        public int StatusValue { get; set; }
        [JsonProperty("disableAutomation")]
        public bool DisableAutomation { get; set; }
        [JsonProperty("overrideOff")]
        public bool OverrideOff { get; set; }
        [JsonProperty("overrideOn")]
        public bool OverrideOn { get; set; }
        [JsonProperty("disableTimer")]
        public int DisableTimer { get; set; }
        [JsonProperty("timerOff")]
        public int TimerOff { get; set; }
        #endregion
    }

}
