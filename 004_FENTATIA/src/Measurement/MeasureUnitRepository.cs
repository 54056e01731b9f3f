/*
 * Keeps a fixed catalogue of measure units, filled by Init when the repository is built, and
 * answers lookups by system name. Instance is created once when the type is first used, but the
 * constructor is public, so each additional repository gets its own copy of the same catalogue.
 * Every lookup scans the set linearly and compares SystemName with ordinal, case-sensitive string
 * equality.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;
using MeasureUnitKeys = FENTATIA.Localization.Keys.MeasureUnit;

namespace FENTATIA.Measurement
{
    public class MeasureUnitRepository
    {
        #region Singleton Pattern

        public MeasureUnitRepository()
        {
            // The set must exist before Init adds to it; the field's null initializer runs before
            // this constructor body.
            _measureUnits = new HashSet<IMeasureUnit>();
            Init();
        }

        /// <summary>
        /// Returns unique instance of MeasureUnitRepository
        /// </summary>
        public static MeasureUnitRepository Instance { get; } = new MeasureUnitRepository();

        #endregion

        private HashSet<IMeasureUnit> _measureUnits = null;

        public IMeasureUnit GetMeasureUnit(string sysName)
        {
            // An unknown name gives null. SingleOrDefault would throw on two matches, which
            // AddMeasureUnit prevents by skipping repeated names.
            return _measureUnits.SingleOrDefault(m => m.SystemName == sysName);
        }

        private void Init()
        {
            AddMeasureUnit("Eu.None", MeasureUnitKeys.Symbol.None, MeasureUnitKeys.None);
            AddMeasureUnit("Eu.Percentage", MeasureUnitKeys.Symbol.Percentage, MeasureUnitKeys.Percentage);
            AddMeasureUnit("Eu.Min", MeasureUnitKeys.Symbol.Min, MeasureUnitKeys.Minute);
            AddMeasureUnit("Eu.Sec", MeasureUnitKeys.Symbol.Sec, MeasureUnitKeys.Second);
            AddMeasureUnit("Eu.Lux", MeasureUnitKeys.Symbol.Lux, MeasureUnitKeys.Lux);
            AddMeasureUnit("Eu.Mirek", MeasureUnitKeys.Symbol.Mirek, MeasureUnitKeys.MireK);
            AddMeasureUnit("Eu.Degree", MeasureUnitKeys.Symbol.Degrees, MeasureUnitKeys.Degrees);
            // The zone units reuse the None symbol and description keys, so they display the same
            // text as Eu.None.
            AddMeasureUnit("Eu.LongitudeZone", MeasureUnitKeys.Symbol.None, MeasureUnitKeys.None);
            AddMeasureUnit("Eu.LongitudeDegrees", MeasureUnitKeys.Symbol.LongitudeDegrees, MeasureUnitKeys.LongitudeDegrees);
            AddMeasureUnit("Eu.LongitudeMinutes", MeasureUnitKeys.Symbol.LongitudeMinutes, MeasureUnitKeys.LongitudeMinutes);
            AddMeasureUnit("Eu.LongitudeSeconds", MeasureUnitKeys.Symbol.LongitudeSeconds, MeasureUnitKeys.LongitudeSeconds);
            AddMeasureUnit("Eu.LatitudeZone", MeasureUnitKeys.Symbol.None, MeasureUnitKeys.None);
            AddMeasureUnit("Eu.LatitudeDegrees", MeasureUnitKeys.Symbol.LatitudeDegrees, MeasureUnitKeys.LatitudeDegrees);
            AddMeasureUnit("Eu.LatitudeMinutes", MeasureUnitKeys.Symbol.LatitudeMinutes, MeasureUnitKeys.LatitudeMinutes);
            AddMeasureUnit("Eu.LatitudeSeconds", MeasureUnitKeys.Symbol.LatitudeSeconds, MeasureUnitKeys.LatitudeSeconds);
            AddMeasureUnit("Eu.AngleDegreeDecimal", MeasureUnitKeys.Symbol.AngleDegreeDecimal, MeasureUnitKeys.AngleDegreeDecimal);
        }

        private void AddMeasureUnit(string sysName, ILocalizationKey symbol, ILocalizationKey description = null)
        {
            // MeasureUnit has no value equality, so the set alone would keep duplicates; this
            // check ensures the first registration of a name is the one kept.
            if (_measureUnits.Any(m => m.SystemName == sysName))
                return;

            MeasureUnit unit = new MeasureUnit(sysName, symbol, description);
            _measureUnits.Add(unit);
        }

        /// <summary>
        /// Uses the same exact, case-sensitive name match as GetMeasureUnit.
        /// </summary>
        public bool GetIsKnownUnit(string sysName)
        {
            return _measureUnits.Any(m => m.SystemName == sysName);
        }
    }
}
