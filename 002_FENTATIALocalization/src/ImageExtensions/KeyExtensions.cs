/*
 * Extension methods that map a localization key's FullKey to image pack URIs, sized 16, 32 or 80
 * or unsized, and to BitmapImage objects at 16 or 32. All file naming goes through
 * ImageCache.ToImageUri.
 */
using System;
using System.Windows.Media.Imaging;
using ResourceLoader.Images;
using FENTATIA.Localization.Keys;

namespace FENTATIA.Localization.ImageExtensions
{
    public static class KeyExtensions
    {
        public static BitmapImage ToBitMapImg16x16(this BaseKey key)
        {
            // Unlike ImageCache.ToImage, there is no try/catch and no decode width here: an empty
            // FullKey gives an empty string, which new Uri rejects with UriFormatException.
            return new BitmapImage(new Uri(ToImg16x16(key), UriKind.Absolute));
        }

        public static BitmapImage ToBitMapImg32x32(this BaseKey key)
        {
            return new BitmapImage(new Uri(ToImg32x32(key), UriKind.Absolute));
        }

        public static string ToImg16x16(this BaseKey key)
        {
            return ImageCache.ToImageUri(key.FullKey, 16);
        }

        public static string ToImg32x32(this BaseKey key)
        {
            return ImageCache.ToImageUri(key.FullKey, 32);
        }

        public static string ToImg80x80(this BaseKey key)
        {
            return ImageCache.ToImageUri(key.FullKey, 80);
        }

        public static string ToImg(this BaseKey key)
        {
            return ImageCache.ToImageUri(key.FullKey, -1);
        }
    }
}
