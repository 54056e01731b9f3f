/*
 * Shows integer and double assets as a number of seconds in hh:mm:ss form, with doubles rounded
 * first and prefixed with "~ ". Every other type keeps FormatAsText's rendering. For example, 3725
 * gives "01:02:05" and 3725.4 gives "~ 01:02:05".
 */
using System;

namespace FENTATIA.Assets.Formatters
{
    class FormatAsTimeSpan : FormatAsText
    {
        internal FormatAsTimeSpan(IAsset asset) : base(asset)
        {
        }

        #region Methods

        protected override string OnFormatAssetInt(AssetInt assetInt)
        {
            var tSpan = new TimeSpan(0, 0, assetInt.CurrentValue);
            return tSpan.ToString(@"hh\:mm\:ss");
        }

        protected override string OnFormatAssetDouble(AssetDouble assetDouble)
        {
            int formattedInt = Convert.ToInt32(Math.Round(assetDouble.CurrentValue));
            var tSpan = new TimeSpan(0, 0, formattedInt);
            return tSpan.ToString(@"\~\ hh\:mm\:ss");
        }

        #endregion
    }
}
