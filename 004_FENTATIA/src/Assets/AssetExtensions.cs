/*
 * Extension methods that turn an asset into display text. When no formatter is passed, each one
 * builds the matching text, time-span or degrees formatter from FormatterFactory and returns that
 * formatter's text.
 */
using FENTATIA.Assets.Formatters;

namespace FENTATIA.Assets
{
    public static class AssetExtensions
    {
        public static string GetValueAsText(this IAsset asset, IAssetFormatter assetFormatter = null)
        {
            // A formatter the caller passes is used as is, even if it wraps a different asset from
            // the one being extended.
            if (assetFormatter == null)
                assetFormatter = FormatterFactory.GetFormatAsText(asset);

            return assetFormatter.ToFromattedText();
        }

        public static string GetValueAsTimeSpan(this IAsset asset, IAssetFormatter assetFormatter = null)
        {
            if (assetFormatter == null)
                assetFormatter = FormatterFactory.GetFormatAsTimeSpan(asset);

            return assetFormatter.ToFromattedText();
        }

        public static string GetValueAsDegrees(this IAsset asset, IAssetFormatter assetFormatter = null)
        {
            if (assetFormatter == null)
                assetFormatter = FormatterFactory.GetFormatAsDegrees(asset);

            return assetFormatter.ToFromattedText();
        }
    }
}
