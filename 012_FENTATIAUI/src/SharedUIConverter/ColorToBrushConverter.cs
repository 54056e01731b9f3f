/*
 * Value converter that is also a markup extension. ProvideValue returns the instance itself, so
 * XAML can use it inline without declaring a resource.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace FENTATIA.UI.SharedUIConverter
{
    public class ColorToBrushConverter : MarkupExtension, IValueConverter
    {
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Each call creates a new brush. Unboxing throws when the value is not a Color.
            return new SolidColorBrush((Color)value);
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
