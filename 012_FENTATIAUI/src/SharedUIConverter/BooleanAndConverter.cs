/*
 * Multi-binding converter that returns false as soon as any value is the boolean false, and true
 * otherwise. It works one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace FENTATIA.UI.SharedUIConverter
{
    public class BooleanAndConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            foreach (object value in values)
            {
                // Values that are not bool, such as null, are ignored. An empty array, or one with
                // no bools at all, yields true.
                if (value is bool && (bool)value == false)
                    return false;
            }
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("BooleanAndConverter is a OneWay converter.");
        }
    }
}
