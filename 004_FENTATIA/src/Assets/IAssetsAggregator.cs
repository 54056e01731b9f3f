/*
 * Contract for an object that groups assets. It looks them up by name or as a list, and declares
 * group-level live-data, save, reset and release operations.
 */
using System.Collections.Generic;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.Assets
{

    public interface IAssetsAggregator
    {
        Asset.AssetState FullAssetsState { get; }
        IAssetsAggregatorIdentifier Identifier { get; }
        bool IsCopyable { get; }
        ILocalizationKey LocalizationKey { get; }
        IAsset GetManagedAsset(string assetName);
        IList<IAsset> GetManagedAssets();
        void LiveDataClean();
        void LiveDataStore();
        void Release();
        void Reset();
        void Save();
        void ResetIsNotSave();
    }
}
