/*
 * Uses the same depth test as RowLevelConverter but returns a brush. An int above
 * MAXDEPTFORWIRELESSROUTING gives red, and every other value, including null, gives black.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.Controls
{
    public class RowLevelToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int
                && ((int)value) > InstallationValidationHelper.GetInstance().MAXDEPTFORWIRELESSROUTING
                )
                return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);

            // Each call creates a new brush rather than sharing one.
            return new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
