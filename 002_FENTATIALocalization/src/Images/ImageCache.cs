/*
 * Builds pack URIs for image files in the Images folder of the UWP.Localization assembly and loads
 * them as BitmapImage objects. ToImageUri reduces a full key to a file name, and ToImage wraps
 * that name with an optional decode width. SvgToImage loads a caller-given relative path directly
 * and skips the key rules. The loaders return null instead of throwing.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ResourceLoader.Images
{
    public class ImageCache
    {
        public static string ToImageUri(string fullkey, int imgSize)
        {
            if (string.IsNullOrEmpty(fullkey))
            {
                return string.Empty;
            }

            // Keeps the text after the first colon; with no colon, IndexOf gives -1 and the whole
            // key is kept. Example: "Menu:Save.FromButton" becomes "Save.FromButton".
            fullkey = fullkey.Substring(fullkey.IndexOf(':') + 1);
            string name = fullkey;
            string[] suffixes = new string[3] { ".FromButton", ".FromContextMenu", ".Title" };
            // Suffixes are tried in array order, each at most once, so "Save.Title.FromButton"
            // becomes "Save" but "Save.FromButton.Title" ends as "Save.FromButton".
            foreach (string suffix in suffixes)
            {
                if (name.EndsWith(suffix))
                {
                    name = name.Substring(0, name.LastIndexOf(suffix));
                }
            }

            string packPrefix = "pack://application:,,,";
            string component = "UWP.Localization;component";
            string folder = "Images";
            string fileName;
            // A positive size picks a sized file: size 16 turns "Save" into "Save.16x16.png",
            // while -1 or 0 gives "Save.png".
            fileName = ((imgSize > 0) ? $"{name}.{imgSize}x{imgSize}.png" : $"{name}.png");
            return $"{packPrefix}/{component}/{folder}/{fileName}";
        }

        public static BitmapImage ToImage(string fullkey, int imgSize)
        {
            if (string.IsNullOrEmpty(fullkey))
            {
                return null;
            }

            try
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                string imageUri = ToImageUri(fullkey, imgSize);
                bitmapImage.UriSource = new Uri(imageUri);
                // Only the width is fixed; WPF scales the height to keep the aspect ratio.
                if (imgSize > 0)
                {
                    bitmapImage.DecodePixelWidth = imgSize;
                }

                bitmapImage.EndInit();
                return bitmapImage;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Loads an image by its path under the images folder (e.g. "Command/FileSave.svg") at the
        /// given size. Returns null when the image cannot be created (WPF decodes no SVG, and the
        /// shipped icons are blank placeholders); image bindings then show nothing.
        /// </summary>
        public static ImageSource SvgToImage(string path, int width, int height)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }

            try
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                // The path is used verbatim, without the colon and suffix stripping that
                // ToImageUri applies, and the pack prefix is spelled out again here.
                bitmapImage.UriSource = new Uri($"pack://application:,,,/UWP.Localization;component/Images/{path}");
                bitmapImage.DecodePixelWidth = width;
                // With both decode dimensions set, the image is scaled to exactly width by height,
                // and the aspect ratio is not kept.
                bitmapImage.DecodePixelHeight = height;
                bitmapImage.EndInit();
                return bitmapImage;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
