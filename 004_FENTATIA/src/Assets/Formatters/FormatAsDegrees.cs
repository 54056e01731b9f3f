/*
 * Formats double and int assets as their current value, live if present, with two decimals and a
 * degree sign: 12.5 gives "12.50°" and 0.5 gives ".50°".
 */
namespace FENTATIA.Assets.Formatters
{
    internal class FormatAsDegrees : FormatAsText
    {
        internal FormatAsDegrees(IAsset asset)
            : base(asset)
        { }

        protected override string OnFormatAssetDouble(AssetDouble assetDouble)
        {
            return assetDouble.CurrentValue.ToString(".00") + "°";
        }

        protected override string OnFormatAssetInt(AssetInt assetInt)
        {
            return assetInt.CurrentValue.ToString(".00") + "°";
        }
    }
}
