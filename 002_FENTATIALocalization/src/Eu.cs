namespace FENTATIA.Localization
{
    /// <summary>
    /// System names of the measure units, as the options hand them to an asset's SetDefault (the same
    /// names as FENTATIA.Measurement.MeasureUnitSystemNames); a name the unit repository does not know
    /// falls back to "Eu.None".
    /// </summary>
    public static class Eu
    {
        public const string None = "Eu.None";
        public const string Sec = "Eu.Sec";
        public const string Mirek = "Eu.Mirek";
        public const string Volt = "Eu.Volt";
        public const string Bool = "Eu.Bool";
    }
}
