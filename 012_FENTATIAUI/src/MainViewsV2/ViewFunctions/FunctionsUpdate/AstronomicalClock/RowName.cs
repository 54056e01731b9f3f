/*
 * Holds the string names of the astronomical clock view's rows, each constant's value being
 * identical to its identifier.
 */
namespace FENTATIA.UI.MainViewsV2.ViewFunctions.FunctionsUpdate.AstronomicalClock
{
    public class RowName
    {
        /// <summary>
        /// The group name comes first, followed by longitude and latitude rows, each split into
        /// zone, degrees, minutes and seconds.
        /// </summary>
        public const string GrpCompass = "GrpCompass";
        public const string CompassLongitudeZone = "CompassLongitudeZone";
        public const string CompassLongitudeDegrees = "CompassLongitudeDegrees";
        public const string CompassLongitudeMinutes = "CompassLongitudeMinutes";
        public const string CompassLongitudeSeconds = "CompassLongitudeSeconds";
        public const string CompassLatiduteZone = "CompassLatiduteZone";
        public const string CompassLatiduteDegrees = "CompassLatiduteDegrees";
        public const string CompassLatiduteMinutes = "CompassLatiduteMinutes";
        public const string CompassLatiduteSeconds = "CompassLatiduteSeconds";
        /// <summary>
        /// Sunrise and sunset each have an offset row and an angle row, spelled as given here.
        /// </summary>
        public const string CompassOffsetSunrise = "CompassOffsetSunrise";
        public const string CompassOffsetSunSet = "CompassOffsetSunSet";
        public const string CompassAngleSunrise = "CompassAngleSunrise";
        public const string CompassAngleSunSet = "CompassAngleSunSet";
        /// <summary>
        /// DisableTimer carries neither the Grp nor the Compass prefix.
        /// </summary>
        public const string DisableTimer = "DisableTimer";
    }
}
