using System.Windows.Media;

namespace ResourceLoader.Images
{
    /// <summary>
    /// The extension form of ImageCache.SvgToImage, for callers that write "Folder/Name.svg".SvgToImage(20, 20).
    /// </summary>
    public static class SvgImageExtensions
    {
        public static ImageSource SvgToImage(this string path, int width, int height)
        {
            return ImageCache.SvgToImage(path, width, height);
        }
    }
}
