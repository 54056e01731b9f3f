/*
 * Defines the JSON shape of the astronomical clock UI preferences: three booleans under camel-case
 * keys, with identity passed through to JSonParameter. AstronomicalClockUiPreferences fills this
 * object when serializing and reads it back when deserializing.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public class AstronomicalClockUiPreferencesJSon : JSonParameter
    {
        public AstronomicalClockUiPreferencesJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }
        [JsonProperty("isInvolvedSignalStatus")]
        public bool IsInvolvedSignalStatus { get; set; }

        [JsonProperty("isInvolvedCurrentLocation")]
        public bool IsInvolvedCurrentLocation { get; set; }

        [JsonProperty("isInvolvedDisableAutomation")]
        public bool IsInvolvedDisableAutomation { get; set; }
    }
}
