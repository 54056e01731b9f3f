using FENTATIA.UI.Wizards.Functions.AstronomicalClock;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The astronomical clock wizard shows the latitude and longitude both as a decimal and as
    // degrees, minutes and seconds; GeoCoordinatesHelper converts between the two.
    public class AstronomicalClockCoordinatesTests
    {
        [Fact]
        public void DecimalSplitsIntoDegreesMinutesSeconds()
        {
            var data = GeoCoordinatesHelper.GetGeoDataFromDecimal(45.4642);

            Assert.Equal(45, data.Deg);
            Assert.Equal(27, data.Min);
            Assert.Equal(51, data.Sec);
        }

        [Fact]
        public void DegreesMinutesSecondsGiveTheDecimalRoundedToSevenPlaces()
        {
            Assert.Equal(12.5, GeoCoordinatesHelper.GetGeoDataFromDMS(12, 30, 0).Decimal);
            Assert.Equal(45.4641667, GeoCoordinatesHelper.GetGeoDataFromDMS(45, 27, 51).Decimal);
        }
    }
}
