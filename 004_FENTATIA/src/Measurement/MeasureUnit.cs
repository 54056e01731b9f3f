/*
 * Describes one measure unit by its system name and two localization keys, and resolves the symbol
 * and description text from those keys on every read.
 */
using FENTATIA.Localization;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Localization.Keys;

namespace FENTATIA.Measurement
{
    internal class MeasureUnit : IMeasureUnit
    {
        public MeasureUnit(string sysName, ILocalizationKey symbol, ILocalizationKey description)
        {
            SystemName = sysName;
            SymbolLocalizationKey = symbol;
            DescriptionLocalizationKey = description;
        }

        public string SystemName { get; private set; }

        public ILocalizationKey SymbolLocalizationKey { get; private set; } = null;

        public ILocalizationKey DescriptionLocalizationKey { get; private set; } = null;

        /// <summary>
        /// A null key gives null here, not an empty string.
        /// </summary>
        public string Symbol => SymbolLocalizationKey?.Localize(null);

        public string Description => DescriptionLocalizationKey?.Localize(null);
    }
}
