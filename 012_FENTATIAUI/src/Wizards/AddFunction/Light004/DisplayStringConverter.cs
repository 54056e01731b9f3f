using System;
using System.Windows.Data;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// This class converts a value to an integer.
    /// </summary>
    public class DisplayStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts the value to an integer
        /// </summary>
        /// <param name="value">The value to convert.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>-1 if problem, else the converted integer</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value Convert.ToInt32 rejects, such as non-numeric text or an out-of-range
            // number, gives -1 instead of throwing. Null gives 0.
            try
            {
                return System.Convert.ToInt32(value);
            }
            catch
            {
             return -1;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Always returns an empty string, so a two-way binding writes no number back.
            return System.String.Empty;
        }
    }

}
