/*
 * String constants for measure unit system names. Each value is the prefix "Eu." followed by the
 * member name, so Sec is "Eu.Sec" and Mirek is "Eu.Mirek".
 */
namespace FENTATIA.Measurement
{
    public static class MeasureUnitSystemNames
    {
        public const string None = @"Eu.None";
        public const string Percentage = @"Eu.Percentage";
        public const string Lux = @"Eu.Lux";
        public const string Mirek = @"Eu.Mirek";       
        public const string Sec = @"Eu.Sec";
        public const string Min = @"Eu.Min";

        public const string Volt = @"Eu.Volt";        
       
        
        /// <summary>
        /// The geographic entries split a longitude or a latitude into zone, degrees, minutes and
        /// seconds, next to plain degrees and decimal angle degrees.
        /// </summary>
        public const string Degree = @"Eu.Degree";
        public const string AngleDegreeDecimal = @"Eu.AngleDegreeDecimal";
        public const string LongitudeZone = @"Eu.LongitudeZone";
        public const string LongitudeDegrees = @"Eu.LongitudeDegrees";
        public const string LongitudeMinutes = @"Eu.LongitudeMinutes";
        public const string LongitudeSeconds = @"Eu.LongitudeSeconds";
        public const string LatitudeZone = @"Eu.LatitudeZone";
        public const string LatitudeDegrees = @"Eu.LatitudeDegrees";
        public const string LatitudeMinutes = @"Eu.LatitudeMinutes";
        public const string LatitudeSeconds = @"Eu.LatitudeSeconds";
    }
}
