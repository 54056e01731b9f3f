/*
 * Turns a bound area id into a DevExpress filter criterion for rows, and can be used inline in
 * XAML as its own markup extension.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using DevExpress.Data.Filtering;

namespace FENTATIA.UI.Controls.VirtualCarPark
{
    public class FilterConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Example: a value of 3 yields a criterion that matches rows whose UIdArea equals 3.
            return CriteriaOperator.Parse("[UIdArea] == ?", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
