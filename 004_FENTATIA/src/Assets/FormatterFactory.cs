/*
 * Builds a new text, time-span or degrees formatter around the given asset on each call;
 * AssetExtensions uses these when no formatter is supplied.
 */
using FENTATIA.Assets.Formatters;

namespace FENTATIA.Assets
{
    public static class FormatterFactory
    {
        public static IAssetFormatter GetFormatAsText(IAsset assetToFormat)
        {
            return new FormatAsText(assetToFormat);
        }

        public static IAssetFormatter GetFormatAsTimeSpan(IAsset assetToFormat)
        {
            return new FormatAsTimeSpan(assetToFormat);
        }

        public static IAssetFormatter GetFormatAsDegrees(IAsset assetToFormat)
        {
            return new FormatAsDegrees(assetToFormat);
        }
    }
}
