namespace FENTATIA.ObjectModel.Settings
{
    /// <summary>
    /// Values of module settings that are chosen from a list.
    /// </summary>
    public static class SOption
    {
        /// <summary>
        /// How a car-park lane sensor is mounted (range 0 - 1).
        /// </summary>
        public static class InstallationMode
        {
            public enum Mode
            {
                Ceiling = 0,
                UpNW = 1
            }
        }
    }
}
