namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// The measure unit system names of <see cref="FENTATIA.Localization.Eu"/>, under the name the
    /// function options use.
    /// </summary>
    public static class LocKeysEu
    {
        public const string None = Eu.None;
        public const string Sec = Eu.Sec;
        public const string Volt = Eu.Volt;
        public const string Bool = Eu.Bool;
    }
}
