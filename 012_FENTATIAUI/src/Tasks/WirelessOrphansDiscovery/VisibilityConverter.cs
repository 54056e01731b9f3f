using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace FENTATIA.UI.Tasks.WirelessOrphansDiscovery
{
    /// <summary>
    /// The activity list's visibility converter: true shows, false collapses; the parameter
    /// "OppositeBoolean" turns the rule round.
    /// </summary>
    public class VisibilityConverter : IValueConverter
    {
        public static readonly VisibilityConverter Instance = new VisibilityConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible = value is bool b && b;
            if (Equals(parameter, "OppositeBoolean"))
                visible = !visible;
            return visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The activity list's icon converter: an image path or pack URI gives its image, nothing gives
    /// no image.
    /// </summary>
    public class IconConverter : IValueConverter
    {
        public static readonly IconConverter Instance = new IconConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string path = value as string;
            if (string.IsNullOrEmpty(path))
                return null;
            return new System.Windows.Media.Imaging.BitmapImage(new Uri(path, UriKind.RelativeOrAbsolute));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
