/*
 * Carries the astronomical clock's compass settings as one flat JSON object. It holds a geographic
 * position split into zone, degrees, minutes and seconds for each axis, plus sunrise and sunset
 * offsets and angles. Newtonsoft.Json maps each property to the short key in its JsonProperty
 * attribute, so those keys, not the property names, form the wire format.
 */
using Newtonsoft.Json;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public class AstronomicalClockCompassJSon : JSonParameter
    {
        public AstronomicalClockCompassJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        { }

        //Serialization Compass variables
        #region Serialization Compass Private
        [JsonProperty("longZone")]
        public int LongitudeZone { get; set; }

        [JsonProperty("longDeg")]
        public int LongitudeDegrees { get; set; }

        [JsonProperty("longMin")]
        public int LongitudeMinutes { get; set; }

        [JsonProperty("longSec")]
        public int LongitudeSeconds { get; set; }

        /// <summary>
        /// The latitude properties are read and written under the calvarex keys; if an attribute
        /// key changes, JSON that uses the old key leaves these properties at zero.
        /// </summary>
        [JsonProperty("calvarexZone")]
        public int LatitudeZone { get; set; }

        [JsonProperty("calvarexDeg")]
        public int LatitudeDegrees { get; set; }

        [JsonProperty("calvarexMin")]
        public int LatitudeMinutes { get; set; }

        [JsonProperty("calvarexSec")]
        public int LatitudeSeconds { get; set; }

        [JsonProperty("offsetSunrise")]
        public int OffsetSunrise { get; set; }

        [JsonProperty("offsetSunset")]
        public int OffseSunset { get; set; }

        [JsonProperty("angleSunrise")]
        public double AngleSunrise { get; set; }

        [JsonProperty("angleSunset")]
        public double AngleSunset { get; set; }
        #endregion

    }
}
