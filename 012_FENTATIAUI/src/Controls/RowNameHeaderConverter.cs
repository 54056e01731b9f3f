/*
 * Ignores the bound value and picks a localized caption from the converter parameter. "HEADER"
 * gives the dragging label, "SOURCE" and "TARGET" give their labels followed by ": ", and any
 * other text gives an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    public class RowNameHeaderConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A parameter must be supplied in the binding, because ToString is called on it
            // directly.
            var t = parameter.ToString();

            if (t == "HEADER")
            {
                return UILabels.Dragging.Localize();
            }
            else if (t == "SOURCE")
            {
                return UILabels.Source.Localize() + ": ";
            }
            else if (t == "TARGET")
            {
                return UILabels.Target.Localize() + ": ";
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
