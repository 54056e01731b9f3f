/*
 * Turns a bound value into an int with Convert.ToInt32, where null gives 0 and any value that
 * makes the conversion throw, such as the text "abc", gives -1; ConvertBack ignores its input and
 * always returns an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
namespace FENTATIA.UI.Wizards.AddFunction.Light005
{
    public class DisplayStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                return System.Convert.ToInt32(value);
            }
            catch
            {
                return -1;
            }

        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
