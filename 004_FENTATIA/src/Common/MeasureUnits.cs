namespace FENTATIA.Common
{
    /// <summary>
    /// Numeric measurement-unit codes. They are listed out of numeric order, and each value is the
    /// code itself, so existing codes must not be renumbered.
    /// </summary>
    public enum MeasureUnits
    {
        /// <summary>
        /// Only negative code: marks a unit that is not recognised.
        /// </summary>
        UnknownUnit                     = -1,
        CelsiusDegrees                  = 62,
        FahrenheitDegrees               = 64,        
        PartsPerMillion                 = 96,
        MetersPerSecond                 = 74,        
        Humidity                        = 29,

        Seconds = 73,
        Minutes = 72,
        Hour = 71,

        Hz = 27,
        Lux = 37,
        Ampere = 3,
        Milliampere = 2,
        Volt = 5,
        Kwh = 19,
        Watt = 47,
        KW = 48,
        VA = 8,
        VAR = 11,
        kVAR = 12,
        VARh = 203,
        kVARh = 204,
        PF = 15,      
        

        /// <summary>
        /// Codes from 500 up form a separate range from the lower codes.
        /// </summary>
        WM = 500,       
        Percentage = 98,
        Number = 95,
        EmHour = 505,

        Degrees = 90,
        Radians = 103,
        
        CubicMeters = 80,
        Gas = 504,

        H2O_Cold = 502,
        H2O_Hot = 501,
        H2O_Kwh = 503,

        SignedNumber = 507,
        kVAh = 508,
        KVA = 509,

        Cpnumber = 510,

        kJ = 520,
        kcal = 521,
        NormalCubicMeters = 522,
        kg = 523,
        // Flow, read from meters as a counter unit.
        CubicMeterPerHour = 524,

        MireK = 550,

        // Units the option models name that had no code here, and the other names they give units.
        None = 0,
        Milliseconds = 511,
        SquareMeters = 512,
        _ = None, MU_NONE = None,
        ms = Milliseconds, s = Seconds, Min = Minutes, Minute = Minutes, Hours = Hour,
        // The names the BACnet unit helper gives units.
        Mirek = MireK, Celsius = CelsiusDegrees, Fahrenheit = FahrenheitDegrees, MeterPerSecond = MetersPerSecond,
        Hertz = Hz, MilliAmpere = Milliampere, KilowattHour = Kwh, Kilowatt = KW, VoltAmpere = VA, KilovoltAmpere = KVA,
        VoltAmpereReactive = VAR, KilovoltAmpereReactive = kVAR, AmpereReactiveHour = VARh, KilovoltAmpereReactiveHour = kVARh,
        PowerFactor = PF, Percent = Percentage, MeterCube = CubicMeters, Kilojoules = kJ, Kg = kg,
        // Names the older predefined functions give: raw converter values (ADU, ADC) are plain
        // numbers, a value without unit is None, times are seconds, minutes or hours.
        ADU = Number, ADC = Number, sign = SignedNumber, int_NA = None, NULL = None,
        TIME_S = Seconds, DelayOffTime = Seconds, M = Minutes, szTimeHours = Hour,
        PERCENTUAL_0_100 = Percentage,
        Default = None, Time = EmHour,
    }
}
