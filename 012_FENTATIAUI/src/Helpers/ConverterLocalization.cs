using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.UI.Helpers
{
    /// <summary>
    /// Shows a bound localization key as its text in the current language; any other value is shown
    /// as it is.
    /// </summary>
    public class ConverterLocalization : IValueConverter
    {
        public static readonly ConverterLocalization Instance = new ConverterLocalization();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is ILocalizationKey key ? key.Localize() : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
