/*
 * Carries the compass settings as a JSON parameter: Newtonsoft.Json writes each property under the
 * name in its JsonProperty attribute, and AstronomicalClockCompass both fills and reads every
 * field.
 */
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public class AstronomicalClockCompassJson : JSonParameter
    {
        /// <summary>
        /// Short wire names for the offsets and angles, kept as constants; the position fields
        /// below use literal names instead.
        /// </summary>
        public const string FieldOffsetSunrise = "or";
        public const string FieldOffseSunset = "os";
        public const string FieldAngleSunrise = "ar";
        public const string FieldAngleSunset = "as";

        public AstronomicalClockCompassJson(string sysName, int ownerId, int uId)
            : base(sysName, ownerId, uId)
        {
        }

        // The position, under the names the compass's other JSON form (AstronomicalClockCompassJSon) gives it.
        [JsonProperty("longZone")]
        public int LongitudeZone { get; set; }

        [JsonProperty("longDeg")]
        public int LongitudeDegrees { get; set; }

        [JsonProperty("longMin")]
        public int LongitudeMinutes { get; set; }

        [JsonProperty("longSec")]
        public int LongitudeSeconds { get; set; }

        [JsonProperty("calvarexZone")]
        public int LatitudeZone { get; set; }

        [JsonProperty("calvarexDeg")]
        public int LatitudeDegrees { get; set; }

        [JsonProperty("calvarexMin")]
        public int LatitudeMinutes { get; set; }

        [JsonProperty("calvarexSec")]
        public int LatitudeSeconds { get; set; }

        [JsonProperty(FieldOffsetSunrise)]
        public int OffsetSunrise { get; set; }

        [JsonProperty(FieldOffseSunset)]
        public int OffseSunset { get; set; }

        /// <summary>
        /// Angles are strings rather than doubles and hold invariant-culture text, which the
        /// compass writes and then parses back.
        /// </summary>
        [JsonProperty(FieldAngleSunrise)]
        public string AngleSunrise { get; set; }

        [JsonProperty(FieldAngleSunset)]
        public string AngleSunset { get; set; }
    }
}
