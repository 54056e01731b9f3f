/*
 * Turns an asset's current value into display text. ToFromattedText casts the held asset to Asset,
 * then tests it against each known subtype in a fixed order and hands it to that type's protected
 * virtual hook. A subclass changes how one type is shown by overriding that type's hook. An asset
 * that is not an Asset, or is none of the tested subtypes, yields a fixed message instead of
 * throwing.
 */
namespace FENTATIA.Assets.Formatters
{
    class FormatAsText : IAssetFormatter
    {
        protected IAsset _asset;

        internal FormatAsText(IAsset asset)
        {
            _asset = asset;
        }

        public string ToFromattedText()
        {
            var assetObj = _asset as Asset;
            if (assetObj == null)
                return @"asset: invalid data format";

            if (assetObj is AssetBool)
                return OnFormatAssetBool(assetObj as AssetBool);
            if (assetObj is AssetDateTime)
                return OnFormatAssetDateTime(assetObj as AssetDateTime);
            if (assetObj is AssetDouble)
                return OnFormatAssetDouble(assetObj as AssetDouble);
            if (assetObj is AssetInt)
                return OnFormatAssetInt(assetObj as AssetInt);
            if (assetObj is AssetString)
                return OnFormatAssetString(assetObj as AssetString);
            if (assetObj is AssetObject)
                return OnFormatAssetObject(assetObj as AssetObject);
            return @"asset formatter: unknow asset to format";
        }

        #region Methods

        protected virtual string OnFormatAssetBool(AssetBool assetBool)
        {
            return assetBool.CurrentValue.ToString();
        }

        protected virtual string OnFormatAssetDateTime(AssetDateTime assetDateTime)
        {
            return assetDateTime.CurrentValue.ToLongDateString();
        }

        protected virtual string OnFormatAssetDouble(AssetDouble assetDouble)
        {
            // The ".00" custom format always shows two decimals and keeps no zero integer digit:
            // 3.456 becomes "3.46" and 0.5 becomes ".50".
            return assetDouble.CurrentValue.ToString(".00");
        }

        protected virtual string OnFormatAssetInt(AssetInt assetInt)
        {
            return assetInt.CurrentValue.ToString();
        }

        protected virtual string OnFormatAssetString(AssetString assetString)
        {
            return assetString.CurrentValue;
        }

        protected virtual string OnFormatAssetObject(AssetObject assetObject)
        {
            return @"";
        }

        #endregion
    }
}
