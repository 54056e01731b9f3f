/*
 * Turns an asset's format and current value into a scale factor or display text. GetMultiplier
 * maps Dp1, Dp2 and Dp3 to 10, 100 and 1000, and any other format or a null asset to 1.
 * GetFormattedValue chooses a rendering first by the asset's concrete type and then by its format.
 * Each of its branches reads CurrentValue, so live data is shown when present.
 */
using System;
using FENTATIA.Extensions;

namespace FENTATIA.Assets
{
    public static class AssetHelper
    {
        public static double GetMultiplier(this IAsset asset)
        {
            if (asset != null)
            {
                switch (asset.Format)
                {
                    case FormatEnum.Dp1:
                        return 10;
                    case FormatEnum.Dp2:
                        return 100;
                    case FormatEnum.Dp3:
                        return 1000;
                }
            }

            return 1;
        }

        public static string GetFormattedValue(IAsset asset)
        {
            if (asset is AssetString assetString)
            {
                return assetString.CurrentValue;
            }

            if (asset is AssetInt assetInt)
            {
                if (assetInt.Format == FormatEnum.Epoch)
                {
                    // A zero Epoch value is shown as a placeholder rather than as the epoch start.
                    if (assetInt.CurrentValue == 0)
                    {
                        return "---";
                    }

                    // The value counts seconds from the Unix epoch in UTC and is converted to
                    // local time before formatting.
                    DateTime dateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                    DateTime localDateTime = dateTime.AddSeconds(assetInt.CurrentValue);
                    DateTime localTime = localDateTime.ToLocalTime();
                    return localTime.ToShortDateString() + " " + localTime.ToString("HH:mm:ss");
                }
                if (assetInt.Format == FormatEnum.DataTime)
                {
                    // The hh pattern shows only the hour part, so 3725 seconds gives 01:02:05 and
                    // any whole days are not shown.
                    TimeSpan t = new TimeSpan(0, 0, assetInt.CurrentValue);
                    return t.ToString(@"hh\:mm\:ss");
                }
                if (assetInt.Format == FormatEnum.TimeSpan)
                {
                    TimeSpan t = new TimeSpan(0, 0, assetInt.CurrentValue);
                    return t.ToString(@"hh\:mm\:ss");
                }

                return assetInt.CurrentValue.ToString();
            }

            if (asset is AssetDouble assetDouble)
            {
                // The default pattern has no decimals; Dp2, for example, switches it to 0.00.
                string formatter = "0";

                switch (asset.Format)
                {
                    case FormatEnum.Dp1:
                        formatter = "0.0";
                        break;
                    case FormatEnum.Dp2:
                        formatter = "0.00";
                        break;
                    case FormatEnum.Dp3:
                        formatter = "0.000";
                        break;
                }

                return assetDouble.CurrentValue.ToStringInvariantCulture(formatter);
            }

            if (asset is AssetBool assetBool)
            {
                return assetBool.CurrentValue.ToString();
            }

            // Any other asset type, or null, yields an empty string.
            return string.Empty;
        }
    }
}
