/*
 * Defines the JSON layout of the switch UI preferences: six booleans bound to camel-case keys by
 * JsonProperty, plus the identity held by JSonParameter. Newtonsoft.Json writes the keys in this
 * declaration order and matches them by name when reading.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch
{
    public class SwitchUiPreferencesJSon : JSonParameter
    {
        public SwitchUiPreferencesJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }
        [JsonProperty("isInvolvedSignalStatus")]
        public bool IsInvolvedSignalStatus { get; set; }

        [JsonProperty("isInvolvedCurrentLocation")]
        public bool IsInvolvedCurrentLocation { get; set; }

        [JsonProperty("isInvolvedLocalCalendar")]
        public bool IsInvolvedLocalCalendar { get; set; }

        [JsonProperty("isInvolvedDisableAutomation")]
        public bool IsInvolvedDisableAutomation { get; set; }

        [JsonProperty("isInvolvedFunctionState")]
        public bool IsInvolvedFunctionState { get; set; }

        [JsonProperty("isInvolvedCommandDisplay")]
        public bool IsInvolvedCommandDisplay { get; set; }
    }
}
