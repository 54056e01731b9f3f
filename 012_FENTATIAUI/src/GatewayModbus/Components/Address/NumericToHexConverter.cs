/*
 * Shows numbers in hexadecimal and parses edited hex text back to an int. Because it is a markup
 * extension it can be used inline in XAML, and every such use gets the same shared static
 * instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace FENTATIA.UI.GatewayModbus.Components.Address
{
    public class NumericToHexConverter : MarkupExtension, IValueConverter
    {
        public NumericToHexConverter()
        {
        }

        private static NumericToHexConverter Instance = new NumericToHexConverter();

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return Instance;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Integral values are formatted as uppercase hex without a prefix; for example, 255
            // becomes FF.
            return string.Format("{0:X}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int regAdd = 0;
            string valStr = string.Format("{0}", value);

            try
            {
                regAdd = int.Parse(valStr, NumberStyles.HexNumber);
            }
            catch
            {
                // Empty text, non-hex text and values too long for an int all fall back to 0;
                // "FFFFFFFF" parses to -1 because hex parsing fills all 32 bits.
                regAdd = 0;
            }

            return regAdd;
        }
    }
}
