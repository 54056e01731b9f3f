/*
 * Maps each MeasureUnits value to the rules a value in that unit follows: its allowed minimum and
 * maximum, a decimal-place count and a step multiplier string, and a parameter data type. The two
 * limit switches feed SetCurrentValueForMeasureUnit, SetMaxMinValue and both
 * ChangeOptionLimitMeasureUnit overloads, which clamp a decimal or an OptionRangeValued<double>
 * into a range. The temperature helpers convert between Celsius and Fahrenheit, rounding to one
 * decimal. Those that depend on the installation read the temperature unit from the Installation
 * singleton's document on every call, so their result follows that setting at call time. Further
 * string switches translate .NET integer type names to ParameterDataType names and pick Modbus
 * register type names by word count.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Every member is static and the class keeps no fields; apart from the installation document's
    /// temperature unit, results depend only on the arguments.
    /// </summary>
    public static class MeasureUnitConversionHelper
    {
        /// <summary>
        /// Returns the upper bound for a value in the unit. With isDctSignal set, the unit is
        /// ignored and the range is left open at Double.MaxValue. Otherwise a unit matched by no
        /// case, such as UnknownUnit, keeps the 10000 default. The lower bounds live in a separate
        /// switch in SetMinValueForCurrentMeasureUnit, so a unit added here needs a matching entry
        /// there.
        /// </summary>
        public static double SetMaxValueForCurrentMeasureUnit(this MeasureUnits measureUnits, bool isDctSignal = false)
        {
            double maxLimitValue = 10000;
            if (isDctSignal)
            {
                maxLimitValue = Double.MaxValue;
                return maxLimitValue;
            }
            // Several cases fall through to one shared assignment; for example centi_currency,
            // milli_u, milli_m3_100, milli_ln and milli_currency all get 1000000000.
            switch (measureUnits)
            {
                case MeasureUnits.insufficient_val:
                case MeasureUnits.balance_unit:
                case MeasureUnits.Celsius_10:
                case MeasureUnits.deci_current:
                    maxLimitValue = 100000;
                    break;
                case MeasureUnits.current:
                    maxLimitValue = 10000;
                    break;
                case MeasureUnits.deci_perc:
                    maxLimitValue = 1000;
                    break;
                case MeasureUnits.Percentage:
                case MeasureUnits.tenth_of_sec:
                    maxLimitValue = 100;
                    break;
                case MeasureUnits.Seconds:
                case MeasureUnits.Minutes:
                    maxLimitValue = 60;
                    break;
                case MeasureUnits.Hour:
                    maxLimitValue = 24;
                    break;
                case MeasureUnits.deci_currency:
                    maxLimitValue = 20000;
                    break;
                case MeasureUnits.centi_currency:
                case MeasureUnits.milli_u:
                case MeasureUnits.milli_m3_100:
                case MeasureUnits.milli_ln:
                case MeasureUnits.milli_currency:
                    maxLimitValue = 1000000000;
                    break;
                case MeasureUnits.scale:
                    maxLimitValue = 230000;
                    break;
                case MeasureUnits.centi_u:
                    maxLimitValue = 1000000000;
                    break;
                case MeasureUnits.k2_deg:
                    maxLimitValue = 230000;
                    break;
                case MeasureUnits.Degrees:
                    maxLimitValue = 230000;
                    break;
                case MeasureUnits.FahrenheitDegrees:
                    // The Fahrenheit bound is derived from the Celsius bound rather than stored,
                    // so the two stay in step: 850 * 9 / 5 + 32 = 1562, which gives 1562.0 after
                    // rounding.
                    maxLimitValue = CelsiusToFahrenheit(850);
                    break;
                case MeasureUnits.CelsiusDegrees:
                    maxLimitValue = 850;
                    break;
                case MeasureUnits.perc_per_min:
                    maxLimitValue = 230000;
                    break;
                case MeasureUnits.milli:
                    maxLimitValue = 1000000;
                    break;
                case MeasureUnits.deciper10:
                    maxLimitValue = 0.99; //Máximo, número inferior a 0.99 para poder introducir valores con el wizard de configuración
                    break;
                case MeasureUnits.PartsPerMillion:
                    maxLimitValue = 500;
                    break;
                case MeasureUnits.ml_m3:
                    maxLimitValue = 99999999;
                    break;
                case MeasureUnits.sngl:
                    maxLimitValue = 99999999;
                    break;
                case MeasureUnits.degC_360:
                    maxLimitValue = 360;
                    break;
                case MeasureUnits.m3_ms:
                    maxLimitValue = 35;
                    break;
                case MeasureUnits.scl:
                    maxLimitValue = 99999999;
                    break;
                case MeasureUnits.hu:
                case MeasureUnits.instant:
                case MeasureUnits.Volt:
                case MeasureUnits.cent_volt:
                    maxLimitValue = 99999999;
                    break;
                case MeasureUnits.centi_ln:
                    maxLimitValue = 1000000000;
                    break;
                case MeasureUnits.g_h:
                    maxLimitValue = 1000000000;
                    break;
                case MeasureUnits.clamp:
                    // Together with the -1 minimum in SetMinValueForCurrentMeasureUnit, this
                    // limits clamp to the range -1 to 1.
                    maxLimitValue = 1;
                    break;
                case MeasureUnits.deciMiliAmp:
                    maxLimitValue = 1000000000;
                    break;
                case MeasureUnits.pulses:
                    maxLimitValue = 2147483648;
                    break;
                case MeasureUnits.Lux:
                case MeasureUnits.bcd:
                    maxLimitValue = 65535;
                    break;
            }
            return maxLimitValue;
        }

        /// <summary>
        /// Returns the symbol text produced by the LocalizeSymbol extension for the unit and adds
        /// no logic of its own.
        /// </summary>
        public static string CreateMeasureUnitString(MeasureUnits measureUnit)
        {
            return measureUnit.LocalizeSymbol();
        }

        /// <summary>
        /// Returns the lower bound for the unit. With isDctSignal set, the unit is ignored and
        /// Double.MinValue, the most negative double, is returned. Otherwise most listed units
        /// start at 0 and only six allow negatives. Units with no case, such as Lux, milli_ln,
        /// milli_currency and pulses, also get 0.
        /// </summary>
        public static double SetMinValueForCurrentMeasureUnit(this MeasureUnits measureUnits, bool isDctSignal = false)
        {
            // new Double() is 0.0, so this is the result for any unit that no case below matches.
            double minLimitValue = new Double();
            if (isDctSignal)
            {
                minLimitValue = Double.MinValue;
                return minLimitValue;
            }
            switch (measureUnits)
            {
                case MeasureUnits.insufficient_val:
                case MeasureUnits.hu:
                case MeasureUnits.Percentage:
                case MeasureUnits.Volt:
                case MeasureUnits.Seconds:
                case MeasureUnits.tenth_of_sec:
                case MeasureUnits.Minutes:
                case MeasureUnits.Hour:
                case MeasureUnits.instant:
                case MeasureUnits.deci_current:
                case MeasureUnits.m3_ms:
                case MeasureUnits.balance_unit:
                case MeasureUnits.current:
                case MeasureUnits.sngl:
                case MeasureUnits.scl:
                case MeasureUnits.deci_currency:
                case MeasureUnits.centi_currency:
                case MeasureUnits.scale:
                case MeasureUnits.centi_u:
                case MeasureUnits.ml_m3:
                case MeasureUnits.milli_u:
                case MeasureUnits.k2_deg:
                case MeasureUnits.Degrees:
                case MeasureUnits.perc_per_min:
                case MeasureUnits.milli:
                case MeasureUnits.PartsPerMillion:
                case MeasureUnits.milli_m3_100:
                case MeasureUnits.centi_ln:
                case MeasureUnits.g_h:
                case MeasureUnits.deci_perc:
                case MeasureUnits.cent_volt:
                case MeasureUnits.deciMiliAmp:
                case MeasureUnits.bcd:
                    minLimitValue = 0;
                    break;
                // Each negative minimum from here on mirrors the unit's maximum, except the
                // temperature units, whose range runs from -200 °C up to 850 °C.
                case MeasureUnits.Celsius_10:
                    minLimitValue = -100000;
                    break;
                case MeasureUnits.clamp:
                    minLimitValue = -1;
                    break;
                case MeasureUnits.degC_360:
                    minLimitValue = -360;
                    break;
                case MeasureUnits.deciper10:
                    minLimitValue = -0.99;
                    break;
                case MeasureUnits.FahrenheitDegrees:
                    // Derived from the Celsius minimum: -200 * 9 / 5 + 32 = -328, so the
                    // Fahrenheit range is -328 to 1562.
                    minLimitValue = CelsiusToFahrenheit(-200);
                    break;
                case MeasureUnits.CelsiusDegrees:
                    minLimitValue = -200;
                    break;
            }
            return minLimitValue;
        }

        /// <summary>
        /// Clamps a value into the unit's normal range and, for a non-float value inside that
        /// range, drops the fractional part. isDctSignal is not passed, so the DCT limits never
        /// apply here. With Percentage, 150.4 returns 100 and -3 returns 0; 42.7 returns 42 when
        /// isFloatValue is false and 42.7 when it is true.
        /// </summary>
        public static decimal SetCurrentValueForMeasureUnit(decimal currentValue, MeasureUnits measureUnits, bool isFloatValue)
        {
            // Both double bounds are converted to decimal so the comparisons and the returned
            // bound are decimals; for deciper10 the bounds become -0.99 and 0.99.
            decimal min = (decimal)SetMinValueForCurrentMeasureUnit(measureUnits);
            decimal max = (decimal)SetMaxValueForCurrentMeasureUnit(measureUnits);

            if (currentValue < min)
            {
                return min;
            }
            if (currentValue > max)
            {
                return max;
            }

            // The value is truncated in decimal. A clamped bound is returned before this
            // line, so it is never truncated.
            return isFloatValue ? currentValue : decimal.Truncate(currentValue);
        }

        public static Common.ParameterDataType ManageDatatypeByMeasureUnit(this MeasureUnits measureUnit)
        {
            var dataType = Common.ParameterDataType.@int;
            switch (measureUnit)
            {
                case MeasureUnits.insufficient_val:
                case MeasureUnits.Percentage:
                case MeasureUnits.deci_currency:
                case MeasureUnits.hu:
                case MeasureUnits.Volt:
                case MeasureUnits.current:
                case MeasureUnits.instant:
                case MeasureUnits.cent_volt:
                case MeasureUnits.deci_perc:
                case MeasureUnits.deci_current:
                case MeasureUnits.m3_ms:
                case MeasureUnits.balance_unit:
                case MeasureUnits.Lux:
                case MeasureUnits.scl:
                case MeasureUnits.scale:
                case MeasureUnits.Degrees:
                case MeasureUnits.degC_360:
                case MeasureUnits.k2_deg:
                case MeasureUnits.perc_per_min:
                case MeasureUnits.milli:
                case MeasureUnits.centi_currency:
                case MeasureUnits.centi_u:
                case MeasureUnits.centi_ln:
                case MeasureUnits.milli_u:
                case MeasureUnits.milli_m3_100:
                case MeasureUnits.PartsPerMillion:
                case MeasureUnits.ml_m3:
                case MeasureUnits.g_h:
                case MeasureUnits.clamp:
                case MeasureUnits.deciMiliAmp:
                case MeasureUnits.bcd:
                    dataType = Common.ParameterDataType.@int;
                    break;
                case MeasureUnits.sngl:
                    dataType = Common.ParameterDataType.@int;
                    break;

            };
            return dataType;
        }
        /// <summary>
        /// Returns a decimal-place count from 0 to 4; units with no case, such as Seconds or Volt,
        /// get 0. The multiplier strings come from a separate switch in
        /// GetMultiplierForCurrentMeasureUnit; for example, Hour gets 2 here and "0.01" there.
        /// </summary>
        public static int GetPadRightValueForCurrenMeasureUnit(this MeasureUnits measureUnit)
        {
            int decimals = 0;
            switch (measureUnit)
            {
                case MeasureUnits.deci_currency:
                case MeasureUnits.insufficient_val:
                case MeasureUnits.Percentage:
                case MeasureUnits.tenth_of_sec:
                case MeasureUnits.FahrenheitDegrees:
                case MeasureUnits.CelsiusDegrees:
                case MeasureUnits.m3_ms:
                case MeasureUnits.scale:
                case MeasureUnits.Degrees:
                case MeasureUnits.degC_360:
                case MeasureUnits.k2_deg:
                case MeasureUnits.perc_per_min:
                case MeasureUnits.ml_m3:
                case MeasureUnits.PartsPerMillion:
                    decimals = 1;
                    break;
                case MeasureUnits.deci_perc:
                case MeasureUnits.Hour:
                case MeasureUnits.deci_current:
                    decimals = 2;
                    break;
                case MeasureUnits.current:
                case MeasureUnits.deciper10:
                case MeasureUnits.balance_unit:
                case MeasureUnits.Celsius_10:
                    decimals = 3;
                    break;
                case MeasureUnits.milli_u:
                case MeasureUnits.milli_m3_100:
                case MeasureUnits.g_h:
                case MeasureUnits.centi_u:
                case MeasureUnits.centi_ln:
                case MeasureUnits.centi_currency:
                case MeasureUnits.deciMiliAmp:
                case MeasureUnits.milli_ln:
                case MeasureUnits.milli_currency:
                    decimals = 4;
                    break;
                case MeasureUnits.Minutes:
                case MeasureUnits.scl:
                case MeasureUnits.sngl:
                    decimals = 0;
                    // Minutes, scl and sngl are listed explicitly but get the same 0 as any
                    // unlisted unit.
                    break;


            };
            return decimals;
        }


        /// <summary>
        /// Math.Round with two arguments uses midpoint-to-even rounding to one decimal. For
        /// example, 100 °F gives 68 * 5 / 9 = 37.777…, which becomes 37.8.
        /// </summary>
        public static double FahrenheitToCelsius(double fahrenheitTo)
        {
            return Math.Round((fahrenheitTo - 32) * 5 / 9, 1);
        }

        /// <summary>
        /// For example, 37 °C gives 333 / 5 + 32 = 98.6, and FahrenheitToCelsius turns 98.6 back
        /// into 37.0.
        /// </summary>
        public static double CelsiusToFahrenheit(double celsius)
        {
            return Math.Round((celsius * 9) / 5 + 32, 1);
        }

        /// <summary>
        /// Converts a Celsius value only when the installation unit is FahrenheitDegrees; any other
        /// setting returns the input unchanged. The Installation singleton and its Document are
        /// read on each call, so they must be set before this runs.
        /// </summary>
        public static double ConvertToSelectedTemperatureMeasureUnit(double celsius)
        {
            if (Installation.Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.FahrenheitDegrees)
            {
                return CelsiusToFahrenheit(celsius);
            }
            return celsius;
        }

        /// <summary>
        /// Works in the opposite direction to the method above: with Fahrenheit selected, 212
        /// becomes (212 - 32) * 5 / 9 = 100, and with any other setting the value passes through.
        /// </summary>
        public static double ConvertToCelsiusTemperatureMeasureUnit(double temperature)
        {
            if (Installation.Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.FahrenheitDegrees)
            {
                return FahrenheitToCelsius(temperature);
            }
            return temperature;
        }

        /// <summary>
        /// Maps a .NET integer type name, such as those from GetModbusDatatype, to a
        /// ParameterDataType member name. Matching is exact and case-sensitive, and any other
        /// string, null included, yields an empty string; "Float32" is not a case, so it yields
        /// empty too.
        /// </summary>
        internal static string GetDataTypeAsStringForSentilo(string dataType)
        {
            string dataTypeResult = string.Empty;
            switch (dataType)
            {
                case "UInt16":
                    dataTypeResult = Common.ParameterDataType.unsignedShort.ToString();
                    break;
                case "Int16":
                    dataTypeResult = Common.ParameterDataType.@short.ToString();
                    break;
                case "UInt32":
                    dataTypeResult = Common.ParameterDataType.unsignedInt.ToString();
                    break;
                case "Int32":
                    dataTypeResult = Common.ParameterDataType.@int.ToString();
                    break;
                case "UInt64":
                    dataTypeResult = Common.ParameterDataType.unsignedInt64.ToString();
                    break;
                case "Int64":
                    dataTypeResult = Common.ParameterDataType.int64.ToString();
                    break;
            }
            return dataTypeResult;
        }

        /// <summary>
        /// Uses the same mapping as GetDataTypeAsStringForSentilo, but as a string extension. The
        /// only difference is that UInt64 gives the literal "uint64" instead of an enum member
        /// name.
        /// </summary>
        internal static string GetDataTypeAsStringForBtm(this string dataType)
        {
            string dataTypeResult = string.Empty;
            switch (dataType)
            {
                case "UInt16":
                    dataTypeResult = Common.ParameterDataType.unsignedShort.ToString();
                    break;
                case "Int16":
                    dataTypeResult = Common.ParameterDataType.@short.ToString();
                    break;
                case "UInt32":
                    dataTypeResult = Common.ParameterDataType.unsignedInt.ToString();
                    break;
                case "Int32":
                    dataTypeResult = Common.ParameterDataType.@int.ToString();
                    break;
                case "UInt64":
                    dataTypeResult = "uint64";
                    break;
                case "Int64":
                    dataTypeResult = Common.ParameterDataType.int64.ToString();
                    break;
            }
            return dataTypeResult;
        }

        /// <summary>
        /// Returns the unit's scaling step as a string, from "1" down to "0.0001"; units with no
        /// case, such as UnknownUnit, keep "1". The literals use a dot separator, so parsing them
        /// under a culture with a comma separator would not read them as written.
        /// </summary>
        public static string GetMultiplierForCurrentMeasureUnit(MeasureUnits measureUnit)
        {
            string decimals = "1";
            switch (measureUnit)
            {
                case MeasureUnits.insufficient_val:
                case MeasureUnits.hu:
                case MeasureUnits.Volt:
                case MeasureUnits.Seconds:
                case MeasureUnits.instant:
                case MeasureUnits.cent_volt:
                case MeasureUnits.scl:
                case MeasureUnits.sngl:
                case MeasureUnits.Lux:
                case MeasureUnits.Minutes:
                case MeasureUnits.clamp:
                case MeasureUnits.milli:
                case MeasureUnits.bcd:
                case MeasureUnits.pulses:
                    decimals = "1";
                    break;
                // The temperature units are listed in their own case but get the same "0.1" as the
                // group below.
                case MeasureUnits.FahrenheitDegrees:
                case MeasureUnits.CelsiusDegrees:
                    decimals = "0.1";
                    break;
                case MeasureUnits.tenth_of_sec:
                case MeasureUnits.Percentage:
                case MeasureUnits.deci_currency:
                case MeasureUnits.scale:
                case MeasureUnits.m3_ms:
                case MeasureUnits.Degrees:
                case MeasureUnits.degC_360:
                case MeasureUnits.k2_deg:
                case MeasureUnits.perc_per_min:
                case MeasureUnits.PartsPerMillion:
                case MeasureUnits.ml_m3:
                    decimals = "0.1";
                    break;
                case MeasureUnits.deci_perc:
                case MeasureUnits.deci_current:
                case MeasureUnits.Hour:
                    decimals = "0.01";
                    break;
                case MeasureUnits.current:
                case MeasureUnits.deciper10:
                case MeasureUnits.balance_unit:
                case MeasureUnits.Celsius_10:
                    decimals = "0.001";
                    break;
                case MeasureUnits.milli_u:
                case MeasureUnits.milli_m3_100:
                case MeasureUnits.centi_u:
                case MeasureUnits.centi_ln:
                case MeasureUnits.centi_currency:
                case MeasureUnits.g_h:
                case MeasureUnits.deciMiliAmp:
                case MeasureUnits.milli_ln:
                case MeasureUnits.milli_currency:
                    decimals = "0.0001";
                    break;
            };
            return decimals;
        }

        /// <summary>
        /// Unknown system names return MeasureUnits.UnknownUnit, which
        /// callers must handle.
        /// </summary>
        internal static MeasureUnits GetMeasureUnitFromSystemName(string sytemName)
        {
            // Starts at UnknownUnit so that a name matching no case passes through unchanged;
            // names are matched exactly.
            var measureUnitResult = MeasureUnits.UnknownUnit;
            switch (sytemName)
            {
                case "temp_value":
                    // Any installation setting other than CelsiusDegrees yields FahrenheitDegrees,
                    // so temp_value always maps to one of the two temperature units.
                    measureUnitResult = Installation.Installation.GetInstance().Document.TemperatureMeasureUnit == MeasureUnits.CelsiusDegrees ? MeasureUnits.CelsiusDegrees : MeasureUnits.FahrenheitDegrees;
                    break;
                case "wind_value":
                    measureUnitResult = MeasureUnits.m3_ms;
                    break;
                case "lux_value":
                    measureUnitResult = MeasureUnits.Lux;
                    break;
            }
            return measureUnitResult;
        }

        /// <summary>
        /// Moves an option onto a unit's default range, taken without the DCT flag. CurrentValue is
        /// clamped into the new limits before MinValue, MaxValue and MeasureUnit are replaced. For
        /// example, an option at 150 switched to Percentage ends with CurrentValue 100 and a range
        /// of 0 to 100.
        /// </summary>
        public static void ChangeOptionLimitMeasureUnit(OptionRangeValued<double> option, MeasureUnits measureUnit)
        {
            double limitMaxValue = SetMaxValueForCurrentMeasureUnit(measureUnit);
            double limitMinValue = SetMinValueForCurrentMeasureUnit(measureUnit);

            if (option.CurrentValue > limitMaxValue)
                option.CurrentValue = limitMaxValue;

            if (option.CurrentValue < limitMinValue)
                option.CurrentValue = limitMinValue;

            option.MinValue = limitMinValue;
            option.MaxValue = limitMaxValue;
            option.MeasureUnit = measureUnit;

        }

        /// <summary>
        /// Works like the overload above, but with limits supplied by the caller. The maximum is
        /// checked before the minimum, so if maxValUser is below minValUser the minimum wins: with
        /// max 5, min 10 and current 7, the value becomes 5 and then 10. A null measureUnit leaves
        /// the option's unit as it was.
        /// </summary>
        public static void ChangeOptionLimitMeasureUnit(OptionRangeValued<double> option, double maxValUser, double minValUser, MeasureUnits? measureUnit = null)
        {
            if (option.CurrentValue > maxValUser)
                option.CurrentValue = maxValUser;

            if (option.CurrentValue < minValUser)
                option.CurrentValue = minValUser;

            option.MinValue = minValUser;
            option.MaxValue = maxValUser;

            if (measureUnit != null)
                option.MeasureUnit = measureUnit.Value;

        }

        /// <summary>
        /// Picks a Modbus type name from the word count, signed when minValue is below zero and
        /// unsigned otherwise. For example, 2 words with minValue -5 gives "Int32", and 4 words
        /// with minValue 0 gives "UInt64".
        /// </summary>
        internal static string GetModbusDatatype(int numOfWords, int minValue)
        {
            string result = "Int16";

            switch (numOfWords)
            {
                case 1:
                    result = (minValue < 0) ? "Int16" : "UInt16";
                    break;
                case 2:
                    result = (minValue < 0) ? "Int32" : "UInt32";
                    break;
                case 4:
                    result = (minValue < 0) ? "Int64" : "UInt64";
                    break;
                // A count of 0 keeps the "Int16" starting value whatever the sign of minValue.
                case 0:
                    break;
                // Any other count, such as 3 or a negative number, is treated like two words.
                default:
                    result = (minValue < 0) ? "Int32" : "UInt32";
                    break;
            }

            return result;
        }

        /// <summary>
        /// Returns how many words a type name occupies; unknown names, null included, count as 1.
        /// </summary>
        internal static int GetModbusNumOfWords(string mapType)
        {
            switch (mapType)
            {
                case "Int16":
                case "UInt16":
                    return 1;

                case "Int32":
                case "UInt32":
                // Float32 shares the 2-word count, so passing that count back to GetModbusDatatype
                // yields Int32 or UInt32, not Float32.
                case "Float32":
                    return 2;

                case "Int64":
                case "UInt64":
                    return 4;

                default:
                    return 1;
            }
        }

        /// <summary>
        /// Returns both default limits of a unit through out parameters, using the non-DCT ranges;
        /// for example, CelsiusDegrees gives a maximum of 850 and a minimum of -200.
        /// </summary>
        internal static void SetMaxMinValue(MeasureUnits measureUnit, out double maxValue, out double minValue)
        {
            maxValue = SetMaxValueForCurrentMeasureUnit(measureUnit);
            minValue = SetMinValueForCurrentMeasureUnit(measureUnit);


        }
    }
}
