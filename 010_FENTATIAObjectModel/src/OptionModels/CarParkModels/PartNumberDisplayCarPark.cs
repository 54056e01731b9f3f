/*
 * Holds 32 display part numbers as string constants, each equal to its own name. Most come in
 * pairs that differ only by a trailing T. Because the values are const, they are compiled into
 * callers, so any change requires rebuilding the code that uses them.
 */
#region Using Directives

#endregion //Using Directives


namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    public static class PartNumberDisplayCarPark
    {
        public const string CP2 = "CP2";
        public const string SBPDISA = "SBPDISA";
        public const string SBPDISAT = "SBPDISAT";
        public const string SBPDISALH = "SBPDISALH";
        public const string SBPDISALHT = "SBPDISALHT";
        public const string SBPDISARH = "SBPDISARH";
        public const string SBPDISARHT = "SBPDISARHT";
        public const string SBPDIS2 = "SBPDIS2";
        public const string SBPDIS2T = "SBPDIS2T";
        public const string SBPDIS2AL = "SBPDIS2AL";
        public const string SBPDIS2ALT = "SBPDIS2ALT";
        public const string SBPDIS2AR = "SBPDIS2AR";
        public const string SBPDIS2ART = "SBPDIS2ART";
        public const string SBPDIS2ARH = "SBPDIS2ARH";
        public const string SBPDIS3 = "SBPDIS3";
        public const string SBPDIS3T = "SBPDIS3T";
        public const string SBPDIS3AL = "SBPDIS3AL";
        public const string SBPDIS3ALT = "SBPDIS3ALT";
        public const string SBPDIS3AR = "SBPDIS3AR";
        public const string SBPDIS3ART = "SBPDIS3ART";
        public const string SBPDIS1ARH = "SBPDIS1ARH";
        public const string SBPDIS1ARHT = "SBPDIS1ARHT";
        public const string SBPDIS1ALH = "SBPDIS1ALH";
        public const string SBPDIS1ALHT = "SBPDIS1ALHT";
        public const string SBPDIS4 = "SBPDIS4";
        public const string SBPDIS4T = "SBPDIS4T";
        public const string SBPDIS9 = "SBPDIS9";
        public const string SBPDIS9T = "SBPDIS9T";
        public const string DISARSE = "DISARSE";
        public const string DISBRSE = "DISBRSE";
        public const string DISCRSE = "DISCRSE";
        public const string PARKHELP = "PARKHELP";
    }
}
