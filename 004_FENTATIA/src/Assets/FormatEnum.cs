namespace FENTATIA.Assets
{
    /// <summary>
    /// Display format of an asset value; Dp1 to Dp3 give the number of decimal places.
    /// </summary>
    public enum FormatEnum
    {
        None,
        Dp0,
        Dp1,
        Dp2,
        Dp3,
        Enum,
        Epoch,
        DataTime,
        TimeSpan,
        Text,
        Bool,

        // Other names the option models give these formats: whole numbers, decimals, seconds of a day.
        NoFormat = None, KeepRange = None, ExcludeMin = None, Frozen = None, IntSpecial = None,
        F35_255 = None, Hex = None, Hexadecimal = None, Engineering = None,
        Int = Dp0, Integer = Dp0, IntNormal = Dp0, NumberInt = Dp0, Uint = Dp0, DecNoDecimals = Dp0,
        Percentage = Dp0, EngTimeSec = Dp0, EngineeringTimeSecond = Dp0, TimeSec = Dp0, Timeshort = Dp0,
        Number = Dp1, One = Dp1, WindSpeed = Dp1, Engineering3 = Dp3,
        Duration = TimeSpan, Date = TimeSpan,
    }
}
