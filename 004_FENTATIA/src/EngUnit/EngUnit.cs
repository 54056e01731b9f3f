/*
 * Keeps one fixed catalog of engineering units, each row pairing a group, a lookup key, a display
 * symbol and a BacEnum code, and answers queries against it. The static constructor creates the
 * shared Instance, and every constructor call fills that object's own list through Init, so the
 * catalog is ready as soon as Instance is read. GetItemList hands out a copy of the rows,
 * GetSymbol finds a row by key only, and GetBacnetCode tries the key, then the symbol, and
 * otherwise returns a fixed number.
 */
using System.Collections.Generic;
using System.Linq;

// ReSharper disable ReplaceWithStringIsNullOrEmpty

namespace FENTATIA.EngUnit
{
    /// <summary>
    /// Each instance owns a full catalog of 111 rows, built in its constructor and not changed by
    /// this class's methods afterwards; lookups scan the rows in order.
    /// </summary>
    public class EngUnit
    {
        /// <summary>
        /// Rows in Init's add order; GetItemList copies it, and both lookups take the first
        /// matching row, so row order decides any tie.
        /// </summary>
        private IList<EngUnitItem> _rep;

        #region Singleton

        /// <summary>
        /// Runs once, before Instance or any other static member is first used, so every reader of
        /// Instance gets the same filled catalog.
        /// </summary>
        static EngUnit()
        {
            Instance = new EngUnit();
        }

        /// <summary>
        /// Set only by the static constructor; code that builds its own EngUnit gets a separate
        /// list, not this one.
        /// </summary>
        public static EngUnit Instance { get; }
        #endregion

        /// <summary>
        /// Public, so further instances can be made beside Instance; each builds its own 111 rows
        /// through Init.
        /// </summary>
        public EngUnit()
        {
            Init();
        }

        /// <summary>
        /// Appends every row to _rep; nothing clears the list first, so a second call on the same
        /// instance would append all 111 rows again.
        /// </summary>
        private void Init()
        {
            // On a new instance _rep is still null, so the list is created here before any row is
            // added.
            if (_rep == null)
            {
                _rep = new List<EngUnitItem>();
            }

            // i numbers the rows as they are added: each i++ passes the current value and then
            // raises it, so Index matches the row's position in _rep.
            int i = 0;
            // Electric rows take Index 0 (EngEleAh) to 10 (EngEleV); inserting or moving any row
            // renumbers every row after it.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleAh", "Ah", EngUnitHelper.BacEnum.GAV350_AMPERE_HOURS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleA", "A", EngUnitHelper.BacEnum.UNITS_AMPERES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleHz", "Hz", EngUnitHelper.BacEnum.UNITS_HERTZ));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleKva", "kVA", EngUnitHelper.BacEnum.UNITS_KILOVOLT_AMPERES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleKvah", "kVAh", EngUnitHelper.BacEnum.UNITS_KILOVOLT_AMPERE_HOURS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleKvar", "kvar", EngUnitHelper.BacEnum.UNITS_KILOVOLT_AMPERES_REACTIVE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleKvarh", "kvarh", EngUnitHelper.BacEnum.UNITS_KILOVOLT_AMPERE_HOURS_REACTIVE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleKw", "kW", EngUnitHelper.BacEnum.UNITS_KILOWATTS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleKWh", "kWh", EngUnitHelper.BacEnum.UNITS_KILOWATT_HOURS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleAm", "mA", EngUnitHelper.BacEnum.UNITS_MILLIAMPERES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Electric, "EngEleV", "V", EngUnitHelper.BacEnum.UNITS_VOLTS));

            // Pressure rows take Index 11 to 21; rows such as atm carry a GAV-named BacEnum value
            // where others carry a UNITS_ one, and GetBacnetCode returns both kinds the same way.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreAtm", "atm", EngUnitHelper.BacEnum.GAV304));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreBar", "bar", EngUnitHelper.BacEnum.UNITS_BARS));
            // Symbols with superscripts or a degree sign are verbatim strings without backslashes
            // or quotes, so the @ changes nothing and a caller must pass the same characters to
            // match them.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreFtH2O", @"ftH²O", EngUnitHelper.BacEnum.GAV306));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreKgcm2", @"kg/cm²", EngUnitHelper.BacEnum.GAV305));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreKPa", "kPa", EngUnitHelper.BacEnum.UNITS_KILOPASCALS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreMca", "mca", EngUnitHelper.BacEnum.GAV301));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreMh2O", @"mH²O", EngUnitHelper.BacEnum.GAV302));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreMmHg", "mmHg", EngUnitHelper.BacEnum.UNITS_MILLIMETERS_OF_MERCURY));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreMpa", "Mpa", EngUnitHelper.BacEnum.GAV300));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPreNcm2", @"N/cm²", EngUnitHelper.BacEnum.GAV303));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Pressure, "EngPrePsi", "psi", EngUnitHelper.BacEnum.UNITS_POUNDS_FORCE_PER_SQUARE_INCH));

            // Flow rows take Index 22 to 32; symbols such as Imp gpm hold spaces and slashes and
            // are matched as whole strings.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowFeet3Min", @"ft³/min", EngUnitHelper.BacEnum.UNITS_CUBIC_FEET_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowGalMin", "gpm", EngUnitHelper.BacEnum.UNITS_US_GALLONS_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowImpGalMin", "Imp gpm", EngUnitHelper.BacEnum.UNITS_IMPERIAL_GALLONS_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowImpGalHour", "Imp gph", EngUnitHelper.BacEnum.GAV308));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowInc3Min", @"In³/min", EngUnitHelper.BacEnum.GAV307));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowLitHour", "l/h", EngUnitHelper.BacEnum.UNITS_LITERS_PER_HOUR));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowLitMin", "l/min", EngUnitHelper.BacEnum.UNITS_LITERS_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowLitsec", "l/s", EngUnitHelper.BacEnum.UNITS_LITERS_PER_SECOND));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowMet3Hour", @"m³/h", EngUnitHelper.BacEnum.UNITS_CUBIC_METERS_PER_HOUR));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowMet3Min", @"m³/min", EngUnitHelper.BacEnum.UNITS_CUBIC_METERS_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Flow, "EngFlowMet3Sec", @"m³/s", EngUnitHelper.BacEnum.UNITS_CUBIC_METERS_PER_SECOND));

            // Speed rows take Index 33 to 42.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeFeetHour", "ft/h", EngUnitHelper.BacEnum.GAV311));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeFeetMin", "ft/min", EngUnitHelper.BacEnum.UNITS_FEET_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeFeetSec", "ft/s", EngUnitHelper.BacEnum.UNITS_FEET_PER_SECOND));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeIncMin", "in/min", EngUnitHelper.BacEnum.GAV310));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeIncSec", "in/s", EngUnitHelper.BacEnum.GAV309));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeKmHour", "km/h", EngUnitHelper.BacEnum.UNITS_KILOMETERS_PER_HOUR));
            // Symbol kn here and kN in the weight group differ only in case; == is ordinal, so
            // GetBacnetCode("kn") finds this row and GetBacnetCode("kN") finds EngWeiKn.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeKn", "kn", EngUnitHelper.BacEnum.GAV312));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeMetMin", "m/min", EngUnitHelper.BacEnum.UNITS_METERS_PER_MINUTE));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeMetSec", "m/s", EngUnitHelper.BacEnum.UNITS_METERS_PER_SECOND));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Speed, "EngSpeMph", "mph", EngUnitHelper.BacEnum.UNITS_MILES_PER_HOUR));

            // Acceleration rows take Index 43 to 48.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Acceleration, "EngAccCmSec2", @"cm/s²", EngUnitHelper.BacEnum.GAV313));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Acceleration, "EngAccFeetSec2", @"ft/s²", EngUnitHelper.BacEnum.GAV315));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Acceleration, "EngAccIncSec2", @"in/s²", EngUnitHelper.BacEnum.GAV316));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Acceleration, "EngAccKmSec2", @"km/s²", EngUnitHelper.BacEnum.GAV314));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Acceleration, "EngAccMetSec2", @"m/s²", EngUnitHelper.BacEnum.UNITS_METERS_PER_SECOND_PER_SECOND));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Acceleration, "EngAccMiSec2", @"mi/s²", EngUnitHelper.BacEnum.GAV317));

            // Density rows take Index 49 to 57.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenGrCm3", @"g/cm³", EngUnitHelper.BacEnum.GAV321));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenKgCm3", @"kg/cm³", EngUnitHelper.BacEnum.GAV319));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenKgDm33", @"kg/dm³", EngUnitHelper.BacEnum.GAV318));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenKgMet3", @"kg/m³", EngUnitHelper.BacEnum.UNITS_KILOGRAMS_PER_CUBIC_METER));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenLibFeet3", @"lb/ft³", EngUnitHelper.BacEnum.GAV322));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenLibInc3", @"lb/in³", EngUnitHelper.BacEnum.GAV323));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenOzGal", "oz/gal", EngUnitHelper.BacEnum.GAV325));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenTonMet3", @"t/m³", EngUnitHelper.BacEnum.GAV320));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Density, "EngDenTonYf3", @"ton/yd³", EngUnitHelper.BacEnum.GAV324));

            // Area rows take Index 58 to 66.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreAc", "ac", EngUnitHelper.BacEnum.GAV330));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreCm2", @"cm²", EngUnitHelper.BacEnum.UNITS_SQUARE_CENTIMETERS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreFeet2", @"ft²", EngUnitHelper.BacEnum.UNITS_SQUARE_FEET));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreHa", "ha", EngUnitHelper.BacEnum.GAV327));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreLn2", @"in²", EngUnitHelper.BacEnum.UNITS_SQUARE_INCHES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreKm2", @"km²", EngUnitHelper.BacEnum.GAV326));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreMet2", @"m²", EngUnitHelper.BacEnum.UNITS_SQUARE_METERS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreMi2", @"mi²", EngUnitHelper.BacEnum.GAV329));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Area, "EngAreYd2", @"yd²", EngUnitHelper.BacEnum.GAV328));

            // Volume rows take Index 67 to 74.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolCm3", @"cm³", EngUnitHelper.BacEnum.GAV332));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolDm3", @"dm³", EngUnitHelper.BacEnum.GAV331));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolFeet3", @"ft³", EngUnitHelper.BacEnum.UNITS_CUBIC_FEET));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolImpGal", "Imp gal", EngUnitHelper.BacEnum.UNITS_IMPERIAL_GALLONS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolInc3", @"in³", EngUnitHelper.BacEnum.GAV333));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolMet3", @"m³", EngUnitHelper.BacEnum.UNITS_CUBIC_METERS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolUsGal", "US gal", EngUnitHelper.BacEnum.UNITS_US_GALLONS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Volume, "EngVolYd3", @"yd³", EngUnitHelper.BacEnum.GAV334));

            // Length rows take Index 75 to 82; bare symbols like m are whole-string matches, so
            // GetBacnetCode("m") finds this group's row, never m/s or m².
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenCm", "cm", EngUnitHelper.BacEnum.UNITS_CENTIMETERS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenFeet", "ft", EngUnitHelper.BacEnum.UNITS_FEET));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenInc", "in", EngUnitHelper.BacEnum.UNITS_INCHES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenKm", "km", EngUnitHelper.BacEnum.UNITS_KILOMETERS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenMet", "m", EngUnitHelper.BacEnum.UNITS_METERS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenMi", "mi", EngUnitHelper.BacEnum.GAV336));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenNm", "NM", EngUnitHelper.BacEnum.GAV337));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.LenghtHeight, "EngLenYd", "yd", EngUnitHelper.BacEnum.GAV335));

            // Force and weight rows take Index 83 to 92.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiGrm", "g", EngUnitHelper.BacEnum.GAV339));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiGr", "gr", EngUnitHelper.BacEnum.GAV343));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiKg", "kg", EngUnitHelper.BacEnum.UNITS_KILOGRAMS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiKn", "kN", EngUnitHelper.BacEnum.GAV338));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiLib", "lb", EngUnitHelper.BacEnum.UNITS_POUNDS_MASS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiN", "N", EngUnitHelper.BacEnum.UNITS_NEWTON));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiOz", "oz", EngUnitHelper.BacEnum.GAV341));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiOzt", "ozt", EngUnitHelper.BacEnum.GAV340));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiT", "t", EngUnitHelper.BacEnum.UNITS_TONS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.ForceWeight, "EngWeiTon", "ton", EngUnitHelper.BacEnum.GAV342));

            // Data rows take Index 93 to 95.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Data, "EngDatGb", "GB", EngUnitHelper.BacEnum.GAV346));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Data, "EngDatKb", "kB", EngUnitHelper.BacEnum.GAV344));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Data, "EngDatMb", "MB", EngUnitHelper.BacEnum.GAV345));

            // Time rows take Index 96 to 100; symbol min matches only this group's row, not in/min
            // or m/min.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Time, "EngTimeDay", "day", EngUnitHelper.BacEnum.UNITS_DAYS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Time, "EngTimeHour", "hour", EngUnitHelper.BacEnum.UNITS_HOURS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Time, "EngTimeMin", "min", EngUnitHelper.BacEnum.UNITS_MINUTES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Time, "EngTimeSecMilli", "ms", EngUnitHelper.BacEnum.UNITS_MILLISECONDS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Time, "EngTimeSec", "s", EngUnitHelper.BacEnum.UNITS_SECONDS));
            // Temperature rows, Index 101 to 103, follow the time rows without a blank line but
            // carry their own group.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Temperature, "EngTempC", @"°C", EngUnitHelper.BacEnum.UNITS_DEGREES_CELSIUS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Temperature, "EngTempF", @"°F", EngUnitHelper.BacEnum.UNITS_DEGREES_FAHRENHEIT));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Temperature, "EngTempK", @"°K", EngUnitHelper.BacEnum.UNITS_DEGREES_KELVIN));

            // The Other group ends the catalog at Index 104 to 110; a row appended after it takes
            // Index 111 and shifts no earlier index.
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngAng", "°", EngUnitHelper.BacEnum.UNITS_DEGREES_ANGULAR));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngPer", "%", EngUnitHelper.BacEnum.UNITS_PERCENT));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngLux", "Lux", EngUnitHelper.BacEnum.UNITS_LUXES));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngPpm", "ppm", EngUnitHelper.BacEnum.UNITS_PARTS_PER_MILLION));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngRad", "rad", EngUnitHelper.BacEnum.UNITS_RADIANS));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngWft2", @"W/ft²", EngUnitHelper.BacEnum.UNITS_WATTS_PER_SQUARE_FOOT));
            _rep.Add(new EngUnitItem(i++, EngUnitHelper.GrpEnum.Other, "EngWm2", @"W/m²", EngUnitHelper.BacEnum.UNITS_WATTS_PER_SQUARE_METER));
        }

        /// <summary>
        /// ToList returns a new list on each call, so adding or removing items in it leaves the
        /// catalog alone; the EngUnitItem objects are shared, though, and setting their properties
        /// changes what the lookups see.
        /// </summary>
        public IList<EngUnitItem> GetItemList()
        {
            return _rep.ToList();
        }

        /// <summary>
        /// Returns the symbol for a key, wrapped with a leading space as " (°C)" when brakets is
        /// true; an unknown key or an empty symbol gives an empty string either way.
        /// </summary>
        public string GetSymbol(string key, bool brakets = false)
        {
            string s = string.Empty;
            // Matches the key only, with ordinal case-sensitive equality; a symbol passed here
            // finds nothing, unlike in GetBacnetCode.
            EngUnitItem item = _rep.FirstOrDefault(o => o.Key == key);
            if (item != null && string.IsNullOrEmpty(item.Symbol) == false)
            {
                s = brakets ? @" (" + item.Symbol + @")" : item.Symbol;
            }

            return s;
        }

        /// <summary>
        /// Resolves a key or a symbol to the int value of its row's BacEnum, key first, so
        /// GetBacnetCode("EngEleKw") and GetBacnetCode("kW") give the same code.
        /// </summary>
        public int GetBacnetCode(string key)
        {
            EngUnitItem item = _rep.FirstOrDefault(o => o.Key == key);
            if (item != null)
            {
                return (int)item.BacnetUnit;
            }
            //cerco per symbol instead of Key
            item = _rep.FirstOrDefault(o => o.Symbol == key);
            // Reached only when no key matched; every key begins with Eng and no symbol does, so
            // one string cannot match one row by key and another by symbol.
            if (item != null)
            {
                return (int)item.BacnetUnit;
            }

            // Neither key nor symbol matched, an empty argument included; the caller gets 349
            // instead of an error.
            return 349;
        }
    }

    /// <summary>
    /// One catalog row; every property is settable, so a row handed out by GetItemList can be
    /// changed in place.
    /// </summary>
    public class EngUnitItem
    {
        /// <summary>
        /// Init passes its running counter as index; a row built elsewhere keeps whatever index its
        /// caller gives, and EngUnit does not check it.
        /// </summary>
        public EngUnitItem(int index, EngUnitHelper.GrpEnum group, string key, string sym, EngUnitHelper.BacEnum b)
        {
            Index = index;
            Group = group;
            Key = key;
            // A null symbol is stored as an empty string, so GetSymbol's empty check and
            // GetBacnetCode's symbol match see "" rather than null.
            Symbol = sym ?? "";
            BacnetUnit = b;
        }

        /// <summary>
        /// The group Init assigns; neither lookup in EngUnit reads it.
        /// </summary>
        public EngUnitHelper.GrpEnum Group { get; set; }

        /// <summary>
        /// The row's position in Init's order, 0 to 110; EngUnit looks up no row by it.
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// Lookup name compared with == by both GetSymbol and GetBacnetCode; it is not the display
        /// text.
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Display text; GetBacnetCode matches it only when no key matches.
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// GetBacnetCode returns this value cast to int.
        /// </summary>
        public EngUnitHelper.BacEnum BacnetUnit { get; set; }
    }
}
