#region

using FENTATIA.Assets.Commands;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Measurement;
using FENTATIA.Memento;

#endregion

namespace FENTATIA.Assets
{
    /// <summary>
    /// A configurable data point: its value, measurement unit, state and a memento snapshot for
    /// restoring earlier values.
    /// </summary>
    public interface IAsset
    {
        bool IsCopyable { get; }
        ILocalizationKey LocalizationKey { get; }
        IMeasureUnit MeasureUnit { get; }
        string Name { get; }
        int Ordinal { get; set; }
        Asset.AssetState State { get; }
        /// <summary>
        /// Takes the concrete Asset type rather than IAsset, so the source must be Asset-derived.
        /// </summary>
        void CopyValueFrom(Asset source);
        /// <summary>
        /// The snapshot returned here is what SetMemento takes to bring the asset back to that
        /// state.
        /// </summary>
        Memento.Memento CreateMemento();
        AssetCommand GetCommand();
        void LiveDataClean();
        void LiveDataStore();
        void Save();
        void SetIsEnabled(bool enb = true);
        /// <summary>
        /// Takes a unit key such as those in MeasureUnitSystemNames.
        /// </summary>
        void SetMeasureUnit(string sysName);
        void SetMemento(Memento.Memento mem);
        void SetReadOnly(bool ro = true);
    }
}
