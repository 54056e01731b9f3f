/*
 * Read-only view of a measure unit: its description and symbol, each as text and as a localization
 * key, plus a system name.
 */
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.Measurement
{
    public interface IMeasureUnit
    {
        #region Properties

        string Description { get; }
        ILocalizationKey DescriptionLocalizationKey { get; }
        string Symbol { get; }
        ILocalizationKey SymbolLocalizationKey { get; }
        string SystemName { get; }        
        
        #endregion
    }
}
