/*
 * Holds the astronomical clock's status as a JSON payload: a flag word, sunrise and sunset times,
 * two event values and a disable timer, all integers under their JsonProperty keys. The identity
 * given to the constructor goes to the JSonParameter base.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public class AstronomicalClockStatusJSon : JSonParameter
    {
        public AstronomicalClockStatusJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        { }

        //Serialization Status variables
        #region Serialization Status Private
        [JsonProperty("flags")]
        public int StatusFlag { get; set; }

        [JsonProperty("sunRiseTime")]
        public int SunRiseTime { get; set; }

        [JsonProperty("sunSetTime")]
        public int SunSetTime { get; set; }

        [JsonProperty("sunRiseEvent")]
        public int SunRiseEvent { get; set; }

        [JsonProperty("sunSetEvent")]
        public int SunSetEvent { get; set; }

        [JsonProperty("disableTimer")]
        public int DisableTimer { get; set; }
        #endregion
    }
}
