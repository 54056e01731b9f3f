/*
 * Sets a compass's longitude, latitude and sunrise offset, serializes it to JSON and checks some
 * of its short keys. It then reads the JSON into a second compass with another first argument and
 * checks that every set field comes back.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class AstronomicalClockCompassTests
    {
        [Fact]
        public void CompassPositionIsSentAndReadBackWithTheOffsets()
        {
            var compass = new AstronomicalClockCompass(1, 7, "Compass", null);
            compass.LongitudeZone.Value = 1;
            compass.LongitudeDegrees.Value = 9;
            compass.LongitudeMinutes.Value = 11;
            compass.LatitudeDegrees.Value = 45;
            compass.LatitudeSeconds.Value = 30;
            compass.OffsetSunrise.Value = 15;

            JObject sent = JObject.Parse(compass.GetSerializedObject());
            // The JSON uses short keys: latitude degrees appear under calvarexDeg and the sunrise
            // offset under or.
            Assert.Equal((1, 9, 45, 15), ((int)sent["longZone"], (int)sent["longDeg"], (int)sent["calvarexDeg"], (int)sent["or"]));

            var read = new AstronomicalClockCompass(2, 7, "Compass", null);
            // Minutes and seconds are not checked in the JSON, but they must still survive the
            // round trip.
            read.UpdateFromSerializedObject(sent.ToString());
            Assert.Equal((1, 9, 11, 45, 30, 15), (read.LongitudeZone.Value, read.LongitudeDegrees.Value, read.LongitudeMinutes.Value,
                read.LatitudeDegrees.Value, read.LatitudeSeconds.Value, read.OffsetSunrise.Value));
        }
    }
}
