using System;
using System.Globalization;
using System.Windows.Data;

namespace FENTATIA.UI.Common
{
    /// <summary>
    /// Turns a bound bool into its opposite (the password boxes mask their text while the eye button
    /// is not checked); a value that is no bool is shown as false's opposite.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public static readonly InverseBoolConverter Instance = new InverseBoolConverter();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool b && b);
        }
    }
}
