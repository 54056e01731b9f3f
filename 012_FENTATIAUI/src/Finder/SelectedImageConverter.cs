/*
 * Maps a bound value to one of two pack URIs for images in a UI assembly's Resources folder. Null
 * gives an empty string, the exact text "False" gives the disable image, and any other value gives
 * the enable image; an exception also yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FENTATIA.UI.Finder
{
    /// <summary>
    /// Converts a boolean-like value into the path of the enabled or disabled image
    /// </summary>
    public class SelectedImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return string.Empty;
                }

                
                    // This is a case-sensitive compare on ToString: a bool false prints "False"
                    // and matches, but "false" or 0 get the enable image.
                    if (value.ToString() == "False")
                    {
                        return "pack://application:,,,/UWP.UI;component/Resources/disable.png";
                    }
                    else
                    {
                        return "pack://application:,,,/UWP.UI;component/Resources/enable.png";
                    }        
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
