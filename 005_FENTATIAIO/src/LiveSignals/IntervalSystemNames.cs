namespace FENTATIA.IO
{
    /// <summary>
    /// System names of the intervals of a function's configuration; the controller reports the
    /// active one of a live function by its number.
    /// </summary>
    public enum IntervalSystemNames
    {
        null_,
        Timeless,
        DefaultActivity,
        OverActivity2011,
        NoComparator,
        NoINI,
        TotalCold,
        TotalHot,
        HEATING_UNDERHEATLIMITTEMP,
        HEATING_OVERHEATLIMITTEMP,
        COOLING_UNDERCOOLLIMITTEMP,
        COOLING_OVERCOOLLIMITTEMP,
        Temp_TemperatureSystem_Heat_TempLow,
        Temp_TemperatureSystem_Heat_TempHigh,
        LowTemperatureInterval_0,
        HighTemperatureInterval_0,
        WindInterval_0,
        WindInterval_2,
        no_wind,
        low_wind,
        high_wind,
        WindWeak,
        WindStrong,
        too_dark,
        very_dark,
        DayHours,
        NightHours,
        DayHoursLuxmeterInProtection,
        DayHoursLuxmeterExitProtection,
        NightHoursLuxmeterInProtection,
        NightHoursLuxmeterExitProtection,
        first_entry_stuck,
        second_entry_stuck_entry_night,
        third_entry_stuck_entry_day,
    }
}
