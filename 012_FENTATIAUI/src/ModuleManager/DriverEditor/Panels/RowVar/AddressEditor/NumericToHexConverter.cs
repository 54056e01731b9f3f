/*
 * Turns a number into uppercase hexadecimal text for display and parses edited hex text back to an
 * int, so 255 shows as "FF". As a markup extension it hands every XAML use the same static
 * instance.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.AddressEditor
{
    public class NumericToHexConverter : MarkupExtension, IValueConverter
    {
        public NumericToHexConverter()
        {
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Instance;
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Format("{0:X}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var s = string.Format("{0}", value);
            // Null or empty input becomes "0", so clearing the field yields 0. "1A" gives 26,
            // while text that is not hex, including a "0x" prefix, makes int.Parse throw
            // FormatException.
            if(string.IsNullOrEmpty(s)) s = "0";
            return int.Parse(s, System.Globalization.NumberStyles.HexNumber);
        }

        static NumericToHexConverter Instance = new NumericToHexConverter();
    }
}
