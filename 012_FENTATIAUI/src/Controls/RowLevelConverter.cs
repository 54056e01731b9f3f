/*
 * Reports true only for an int above MAXDEPTFORWIRELESSROUTING, so a depth equal to the limit
 * gives false. If the limit were 3, a depth of 4 would give true, and non-int values give false.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.Controls
{
    public class RowLevelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int
                && ((int)value) > InstallationValidationHelper.GetInstance().MAXDEPTFORWIRELESSROUTING
                )
                return true;
            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
