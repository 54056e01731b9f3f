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
        // Units of the Modbus (DCT) drivers that MeasureUnitConversionHelper gives limits, precision and
        // scale; they had no code here and are numbered from 600, after the others.
        insufficient_val = 600, balance_unit = 601, Celsius_10 = 602, deci_current = 603, current = 604, deci_perc = 605,
        tenth_of_sec = 606, deci_currency = 607, centi_currency = 608, milli_u = 609, milli_m3_100 = 610, milli_ln = 611,
        milli_currency = 612, scale = 613, centi_u = 614, k2_deg = 615, perc_per_min = 616, milli = 617,
        deciper10 = 618, ml_m3 = 619, sngl = 620, degC_360 = 621, m3_ms = 622, scl = 623,
        hu = 624, instant = 625, cent_volt = 626, centi_ln = 627, g_h = 628, clamp = 629,
        deciMiliAmp = 630, pulses = 631, bcd = 632,
        // The unit the VMUC import gives its general counter variables (genvar...).
        VMUC_CounterWR0 = 633,
        // Distance (car park sensors), luminance and litres (pulse counters) had no code here; numbered after the others.
        Meter = 634, cd_m2 = 635, Litri = 636,
        // The names the parameter editors and value converters of the UI give the temperature units and minutes.
        UNIT_GAS_TEMP_C = CelsiusDegrees, UNIT_GAS_TEMP_F = FahrenheitDegrees, Cels = CelsiusDegrees, Fahr = FahrenheitDegrees, UNIT_MINUTE = Minutes,
        // Names the older predefined functions give: text and enum states have no unit, a 24-bit value is a number,
        // a work-hour counter counts hours like the meters' run hours.
        STRING = None, Unit_ASCII = None, Custom = None, labelOnOff = None, ENUM_V = None, maximum_digits_of_24bit = Number, unheT = EmHour,
        // Names the model gives: a value with no unit, a unit not recognised, and the state units of the
        // constant light (LGT005) and hour counter functions that the report rules carry by name (numbered after the others: chosen).
        dimensionless = None, Unknown = UnknownUnit, LGT005State = 637, HourState = 638,
        // Names the live-data views give: lux, seconds, temperatures and wind speed; and the colour
        // temperature in Kelvin of the smart lights, which had no code here (numbered after the others).
        lx = Lux, lux = Lux, LUX = Lux, Luminance = Lux, Sec = Seconds, SEC = Seconds,
        C = CelsiusDegrees, F = FahrenheitDegrees, CentigradeDegrees = CelsiusDegrees,
        TEMP_CELSIUS = CelsiusDegrees, TEMP_FAHRENHEIT = FahrenheitDegrees, WindSpeed = MetersPerSecond, KelvinColor = 640,
        NA = None, tempo_min = Minutes,
        // The names the analogue option editors give: no unit chosen, parts per million, a DC voltage.
        NotSet = None, Ppm = PartsPerMillion, VoltDC = Volt,
        // Names the function wizards give: ampere, volt, degrees Celsius and percent by their short names, counts
        // as plain numbers; an hour counter may count in hundredths of an hour (no code here, numbered after the others).
        AMP = Ampere, V = Volt, GrdCel = CelsiusDegrees, PERCENTAGE = Percentage, PrcPrc = Percentage,
        Integer = Number, Numeric = Number, Digit = Number, Hours100 = 639, Hour100 = Hours100,
    }
}
