/*
 * Translates the application's measure units into BACnet engineering units and copies unit,
 * scaling and range data onto MappedObject entries. Units arrive in two forms: values of the
 * MeasureUnits enum, mapped by an explicit switch, and IMeasureUnit objects, mapped by matching
 * their SystemName string; anything unmatched becomes UNITS_NO_UNITS in both.
 * UpdateMappedObjectByMeasureUnit fills a mapped object from an enum value, taking its text from
 * localization and its multiplier and limits from MeasureUnitConversionHelper.
 * UpdateMappedObjectByAsset fills it from an asset's own unit and then, for integer and double
 * assets, from the asset's Min, Max and Default. The two paths write overlapping fields, so
 * whichever runs last on an object decides their values.
 */
namespace FENTATIA.Model.Management.Bacnet.Helper
{
    using FENTATIA.Common;
    using FENTATIA.Assets;
    using FENTATIA.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Management.Bacnet.MemoryMaps;
    using FENTATIA.Model.Management.Common.Bacnet;

    /// <summary>
    /// All members are static, and the public ones are extension methods on MeasureUnits,
    /// IMeasureUnit or MappedObject, so callers use them as instance-style calls on those types.
    /// </summary>
    public static class BacnetMeasureUnitHelper
    {
        /// <summary>
        /// Pure lookup with no side effects and no exceptions. An integer cast to MeasureUnits that
        /// matches no case, such as a value outside the declared members, falls to the default
        /// branch like any unlisted unit.
        /// </summary>
        private static BACnetEnums.BACNET_ENGINEERING_UNITS GetMeasureUnitBacnetEngineeringUnit(
            MeasureUnits measureUnit)
        {
            // Cases that share a result are stacked, so None, Number and Mirek all report a
            // dimensionless value to BACnet.
            switch (measureUnit)
            {
                case MeasureUnits.None:
                case MeasureUnits.Number:
                case MeasureUnits.Mirek:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
                    }

                case MeasureUnits.Celsius:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS;
                    }

                case MeasureUnits.Fahrenheit:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_FAHRENHEIT;
                    }

                case MeasureUnits.PartsPerMillion:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PARTS_PER_MILLION;
                    }

                case MeasureUnits.MeterPerSecond:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_METERS_PER_SECOND;
                    }

                case MeasureUnits.Humidity:
                    {
                        // Humidity maps to relative-humidity percent, while Percent maps to
                        // plain UNITS_PERCENT.
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT_RELATIVE_HUMIDITY;
                    }

                case MeasureUnits.Seconds:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_SECONDS;
                    }

                case MeasureUnits.Minutes:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_MINUTES;
                    }

                case MeasureUnits.Hours:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_HOURS;
                    }

                case MeasureUnits.Hertz:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_HERTZ;
                    }

                case MeasureUnits.Lux:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_LUXES;
                    }

                case MeasureUnits.Ampere:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_AMPERES;
                    }

                case MeasureUnits.MilliAmpere:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_MILLIAMPERES;
                    }

                case MeasureUnits.Volt:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLTS;
                    }

                case MeasureUnits.KilowattHour:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOWATT_HOURS;
                    }

                case MeasureUnits.Watt:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_WATTS;
                    }

                case MeasureUnits.Kilowatt:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOWATTS;
                    }

                case MeasureUnits.VoltAmpere:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLT_AMPERES;
                    }

                case MeasureUnits.KilovoltAmpere:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOVOLT_AMPERES;
                    }

                case MeasureUnits.VoltAmpereReactive:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLT_AMPERES_REACTIVE;
                    }

                case MeasureUnits.KilovoltAmpereReactive:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOVOLT_AMPERES_REACTIVE;
                    }

                case MeasureUnits.AmpereReactiveHour:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_AMPERES_REACTIVE_HOURS;
                    }

                case MeasureUnits.KilovoltAmpereReactiveHour:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOVOLT_AMPERES_REACTIVE_HOURS;
                    }

                case MeasureUnits.PowerFactor:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_POWER_FACTOR;
                    }

                case MeasureUnits.Percent:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT;
                    }

                case MeasureUnits.MeterCube:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_CUBIC_METERS;
                    }

                case MeasureUnits.Degrees:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_ANGULAR;
                    }

                case MeasureUnits.Radians:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_RADIANS;
                    }

                case MeasureUnits.Kilojoules:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOJOULES;
                    }

                case MeasureUnits.Kg:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOGRAMS;
                    }

                // Units with no BACnet counterpart here share the default result.
                default:
                    return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
            }
        }

        /// <summary>
        /// Matches on SystemName rather than on the enum, so only the seven exact strings below are
        /// recognised. C# string switches compare ordinally and case-sensitively, so "eu.lux" would
        /// not match "Eu.Lux". A null SystemName reaches the default branch, but a null measureUnit
        /// throws a NullReferenceException when SystemName is read.
        /// </summary>
        private static BACnetEnums.BACNET_ENGINEERING_UNITS GetMeasureUnitBacnetEngineeringUnit(FENTATIA.Measurement.IMeasureUnit measureUnit)
        {
            switch (measureUnit.SystemName)
            {
                case "Eu.Lux":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_LUXES;
                    }

                // The string "Eu.Percentage" maps to plain UNITS_PERCENT, unlike the
                // MeasureUnits.Humidity case, which maps to relative humidity.
                case "Eu.Percentage":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT;
                    }

                // Mirek is given no BACnet unit here, the same as MeasureUnits.Mirek in the enum
                // mapping.
                case "Eu.Mirek":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
                    }

                case "Eu.Sec":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_SECONDS;
                    }

                case "Eu.Min":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_MINUTES;
                    }

                case "Eu.Volt":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLTS;
                    }

                case "Eu.None":
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
                    }

                // Any other SystemName, including names for units the enum mapping does support
                // such as hours or watts, yields UNITS_NO_UNITS.
                default:
                    {
                        return BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
                    }
            }
        }

        /// <summary>
        /// Public entry for the enum form. For every case listed, it gives the same result as the
        /// switch in UpdateMappedObjectByMeasureUnit, because the two switches hold the same pairs.
        /// </summary>
        public static BACnetEnums.BACNET_ENGINEERING_UNITS GetBacnetEngineeringUnit(this MeasureUnits sdsMu)
        {
            return GetMeasureUnitBacnetEngineeringUnit(sdsMu);
        }

        /// <summary>
        /// Public entry for the IMeasureUnit form, which delegates to the string-based switch and
        /// so inherits its small set of recognised names and its throw on a null unit.
        /// </summary>
        public static BACnetEnums.BACNET_ENGINEERING_UNITS GetBacnetEngineeringUnit(this FENTATIA.Measurement.IMeasureUnit mu)
        {
            return GetMeasureUnitBacnetEngineeringUnit(mu);
        }

        /// <summary>
        /// Returns the multiplier as a string. For example, KilowattHour returns "0.1" directly,
        /// while Celsius or any other unit returns whatever MeasureUnitConversionHelper gives for
        /// it.
        /// </summary>
        public static string GetMultiplierByMeasureUnit(MeasureUnits sdsMeasureUnits)
        {
            switch (sdsMeasureUnits)
            {
                // This case is checked before the helper is consulted, so the helper's own
                // multiplier for KilowattHour is never used through this method.
                case MeasureUnits.KilowattHour:
                    {
                        return "0.1";
                    }

                default:
                    {
                        return MeasureUnitConversionHelper.GetMultiplierForCurrentMeasureUnit(sdsMeasureUnits);
                    }
            }
        }

        /// <summary>
        /// Sets text, multiplier, limits and BACnet unit from a single enum value. For example,
        /// Humidity gives MeasureUnit UNITS_PERCENT_RELATIVE_HUMIDITY, MeasureUnitText from
        /// Localize(), a multiplier from the helper and min and max from the helper. Any MinValue,
        /// MaxValue, text or multiplier already on the object is overwritten.
        /// </summary>
        public static void UpdateMappedObjectByMeasureUnit(this MappedObject mappedObject, MeasureUnits sdsMeasureUnits)
        {
            mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;

            // The text comes from the localization extension on the enum, not from a unit symbol,
            // so it follows the current localization rather than a fixed string.
            mappedObject.MeasureUnitText = sdsMeasureUnits.Localize();
            // Routed through GetMultiplierByMeasureUnit so that KilowattHour gets its "0.1"
            // override here too, matching the UNITS_KILOWATT_HOURS unit set in the switch below.
            mappedObject.MeasureUnitMultiplier = GetMultiplierByMeasureUnit(sdsMeasureUnits);
            // Both limits are computed with the same false argument, so min and max always come
            // from the same mode of the helper.
            mappedObject.MinValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(sdsMeasureUnits, false);
            mappedObject.MaxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(sdsMeasureUnits, false);

            // Repeats the pairs of the private enum switch case by case, with the same default.
            // When a MeasureUnits member is added to one switch, adding it to the other keeps the
            // public GetBacnetEngineeringUnit and the stored MeasureUnit in agreement.
            switch (
                sdsMeasureUnits)
            {
                case MeasureUnits.None:
                case MeasureUnits.Number:
                case MeasureUnits.Mirek:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;

                        break;
                    }

                case MeasureUnits.Celsius:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_CELSIUS;

                        break;
                    }

                case MeasureUnits.Fahrenheit:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_FAHRENHEIT;

                        break;
                    }

                case MeasureUnits.PartsPerMillion:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PARTS_PER_MILLION;

                        break;
                    }

                case MeasureUnits.MeterPerSecond:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_METERS_PER_SECOND;

                        break;
                    }

                case MeasureUnits.Humidity:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT_RELATIVE_HUMIDITY;

                        break;
                    }

                case MeasureUnits.Seconds:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_SECONDS;

                        break;
                    }

                case MeasureUnits.Minutes:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_MINUTES;

                        break;
                    }

                case MeasureUnits.Hours:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_HOURS;

                        break;
                    }

                case MeasureUnits.Hertz:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_HERTZ;

                        break;
                    }

                case MeasureUnits.Lux:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_LUXES;

                        break;
                    }

                case MeasureUnits.Ampere:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_AMPERES;

                        break;
                    }

                case MeasureUnits.MilliAmpere:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_MILLIAMPERES;

                        break;
                    }

                case MeasureUnits.Volt:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLTS;

                        break;
                    }

                // Stored alongside the "0.1" multiplier set above, so a mapped kWh object carries
                // both the unit and its scale.
                case MeasureUnits.KilowattHour:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOWATT_HOURS;

                        break;
                    }

                case MeasureUnits.Watt:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_WATTS;

                        break;
                    }

                case MeasureUnits.Kilowatt:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOWATTS;

                        break;
                    }

                case MeasureUnits.VoltAmpere:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLT_AMPERES;

                        break;
                    }

                case MeasureUnits.KilovoltAmpere:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOVOLT_AMPERES;

                        break;
                    }

                case MeasureUnits.VoltAmpereReactive:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_VOLT_AMPERES_REACTIVE;

                        break;
                    }

                case MeasureUnits.KilovoltAmpereReactive:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOVOLT_AMPERES_REACTIVE;

                        break;
                    }

                case MeasureUnits.AmpereReactiveHour:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_AMPERES_REACTIVE_HOURS;

                        break;
                    }

                case MeasureUnits.KilovoltAmpereReactiveHour:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOVOLT_AMPERES_REACTIVE_HOURS;

                        break;
                    }

                case MeasureUnits.PowerFactor:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_POWER_FACTOR;

                        break;
                    }

                case MeasureUnits.Percent:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_PERCENT;

                        break;
                    }

                case MeasureUnits.Degrees:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_DEGREES_ANGULAR;

                        break;
                    }

                case MeasureUnits.Radians:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_RADIANS;

                        break;
                    }

                case MeasureUnits.MeterCube:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_CUBIC_METERS;

                        break;
                    }

                case MeasureUnits.Kilojoules:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOJOULES;

                        break;
                    }

                case MeasureUnits.Kg:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_KILOGRAMS;

                        break;
                    }

                // Values without a case of their own end up here as UNITS_NO_UNITS.
                default:
                    {
                        mappedObject.MeasureUnit = BACnetEnums.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;

                        break;
                    }
            }
        }

        /// <summary>
        /// Applies the asset's own unit first and then, by runtime type, its range and default.
        /// Every asset, whatever its subtype, gets text, unit and multiplier from the first call.
        /// Only AssetInt and AssetDouble also get Min, Max and Default. The asset and its
        /// MeasureUnit must be non-null, because both are dereferenced before any type check.
        /// </summary>
        public static void UpdateMappedObjectByAsset(this MappedObject mappedObject, Asset asset)
        {
            // Unit data comes from the asset's IMeasureUnit, so the string-based mapping applies
            // here, not the enum switch.
            UpdateMappedObjectByAssetMeasureUnit(mappedObject, asset.MeasureUnit);
            // The local has static type AssetInt, so overload resolution picks the private
            // AssetInt overload and does not call back into this method.
            if (asset is AssetInt)
            {
                var assetInt = asset as AssetInt;

                UpdateMappedObjectByAsset(mappedObject, assetInt);

                // Returning here keeps the AssetDouble check from also running once an AssetInt
                // has been handled.
                return;
            }

            // Reached only for non-AssetInt assets. Any other subtype leaves MinValue, MaxValue
            // and DefaultValue as they were.
            if (asset is AssetDouble)
            {
                var assetDouble = asset as AssetDouble;

                UpdateMappedObjectByAsset(mappedObject, assetDouble);
            }
        }

        /// <summary>
        /// Writes the three unit-related fields together so the text, BACnet unit and multiplier on
        /// the object always describe the same unit.
        /// </summary>
        private static void UpdateMappedObjectByAssetMeasureUnit(MappedObject mappedObject, FENTATIA.Measurement.IMeasureUnit measureUnit)
        {
            // Uses the unit's Symbol directly, unlike the enum path, which localizes its text.
            mappedObject.MeasureUnitText = measureUnit.Symbol;
            // An unrecognised SystemName still overwrites any earlier unit with UNITS_NO_UNITS.
            mappedObject.MeasureUnit = GetMeasureUnitBacnetEngineeringUnit(measureUnit);
            // The multiplier is fixed at "1.0" whatever the unit. A kWh asset therefore gets "1.0"
            // here, but "0.1" through UpdateMappedObjectByMeasureUnit.
            mappedObject.MeasureUnitMultiplier = "1.0";
        }

        private static void UpdateMappedObjectByAsset(MappedObject mappedObject, AssetBool asset)
        {
        }

        /// <summary>
        /// Copies the asset's limits and default as they are, replacing any values previously set
        /// from the enum-based helper.
        /// </summary>
        private static void UpdateMappedObjectByAsset(MappedObject mappedObject, AssetDouble asset)
        {
            mappedObject.MinValue = asset.Min;
            mappedObject.MaxValue = asset.Max;
            mappedObject.DefaultValue = asset.Default;
        }

        /// <summary>
        /// Same copy as the double overload, reached for AssetInt through the explicit type check
        /// in the public Asset overload.
        /// </summary>
        private static void UpdateMappedObjectByAsset(MappedObject mappedObject, AssetInt asset)
        {
            mappedObject.MinValue = asset.Min;
            mappedObject.MaxValue = asset.Max;
            mappedObject.DefaultValue = asset.Default;
        }

        private static void UpdateMappedObjectByAsset(MappedObject mappedObject, AssetDateTime asset)
        {
        }

        /// <summary>
        /// This is a public extension with a more specific parameter than Asset, so a call whose
        /// argument is statically typed AssetString binds here rather than to the Asset overload.
        /// In that case none of the unit fields are written.
        /// </summary>
        public static void UpdateMappedObjectByAsset(
            this MappedObject mappedObject,
            AssetString asset)
        {
        }
    }
}
