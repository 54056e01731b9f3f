/*
 * WPF value converter that maps a bound value to an inverted Visibility. Only a value whose
 * ToString() is exactly "True" gives Hidden, which keeps its layout space; null, false or any
 * other value gives Visible.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public class BooleanToVisibilityConverterInverted : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value != null)
                {
                    if (value.ToString() == "True")
                    {
                        return Visibility.Hidden;

                    }
                    else
                    {
                        return Visibility.Visible;
                    }
                }
                else
                {
                    return Visibility.Visible;
                }
            }
            catch
            {
                // If the conversion throws, the binding receives an empty string instead of a
                // Visibility.
                return string.Empty;
            }

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
