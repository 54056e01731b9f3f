using System.Windows.Media;

namespace ResourceLoader.Images
{
    /// <summary>
    /// Icons that the user can pick for a function (e.g. "Alarm0", "Calendar1"), and the icon of a
    /// predefined function, by name.
    /// </summary>
    public static class CustomIconHelper
    {
        /// <summary>
        /// Returns null when the image cannot be created, as ImageCache.ToImage.
        /// </summary>
        public static ImageSource GetIcon(string iconName)
        {
            return ImageCache.ToImage(iconName, 0);
        }
    }
}
