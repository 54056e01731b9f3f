/*
 * Picks a row colour name for a WPF binding: "Blue" when the bound LocationsModulesViewModel's
 * Family passes IsLocation, and "Red" for null, for other families or for any other kind of value.
 */
namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System;
    using FENTATIA.Model.Extensions;
    using System.Windows.Data;

    public class RowColorConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return "Red";
            }
            else if (value is LocationsModulesViewModel)
            {
                return (value as LocationsModulesViewModel).Family.IsLocation() ? "Blue" : "Red";
            }

            return "Red";
        }

        /// <summary>
        /// Works one way only, since a colour name cannot be turned back into a model, so an empty
        /// string is returned.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }

        #endregion
    }
}
