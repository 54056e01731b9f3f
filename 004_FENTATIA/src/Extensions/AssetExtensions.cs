/*
 * Reports that an asset needs saving only when its state flags include both IsPersistent and
 * IsNotSaved.
 */
using FENTATIA.Assets;

namespace FENTATIA.Extensions
{
    public static class AssetExtensions
    {
        public static bool NeedToBeSaved(this Asset asset)
        {
            return asset.State.NeedToBeSaved();
        }

        public static bool NeedToBeSaved(this Asset.AssetState assetState)
        {
            return assetState.HasFlag(Asset.AssetState.IsPersistent)
                && assetState.HasFlag(Asset.AssetState.IsNotSaved);
        }
    }
}
