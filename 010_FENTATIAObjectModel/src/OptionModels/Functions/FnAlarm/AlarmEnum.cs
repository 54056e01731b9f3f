namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm
{
    /// <summary>
    /// Enumerations of the alarm function.
    /// </summary>
    public static partial class AlarmEnum
    {
        /// <summary>
        /// Sub type of an alarm function, stored as its number in the function's signal type
        /// option. The ...Alarm names are the same types as the link filters name them.
        /// </summary>
        public enum AlarmType
        {
            Generic = 0,
            Intrusion = 1,
            Smoke = 2,
            Water = 3,
            TemperatureAlarm = 4,

            IntruderAlarm = Intrusion,
            SmokeAlarm = Smoke,
            WaterAlarm = Water
        }
    }
}
