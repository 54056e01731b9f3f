namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Kind of a calendar activity (v2 calendars): which window edits it and how its actions read.
    /// Kept in OptionCalendarActivityV2.ActivityType as its number.
    /// </summary>
    public enum ActivityType
    {
        Standard,
        Binary,
        Tristate,
        Level,
        Tilt,
        LightDali,
        LightDaliDisable,
        CarHeatingControl,
        WakeUpAlarm,
        Ready,
        ManualService,
        StableService,
        TiltingService,
        Washer,
        Restroom,
        LevelCalendar,
        RollerCalendar,
        LightDaliCalendar,
        LightDaliDisableCalendar,
        CarHeatingCalendar
    }
}
