/*
 * Returns a localized caption for a drag header, chosen only by the binding parameter, while the
 * bound value is ignored.
 */
namespace FENTATIA.UI.Controls.ModuleMatch
{
    using System;
    using System.Windows.Data;
    using FENTATIA.UI.Extensions;

    public class RowNameHeaderConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter must be non-null because ToString is called on it. HEADER and
            // HEADERMATCH give the dragging caption, SOURCE gives the source caption followed by
            // ": ", TARGET gives the destination-location caption, and any other text gives an
            // empty string.
            string status = parameter.ToString();
            if (status.Equals("HEADER") || status.Equals("HEADERMATCH"))
            {
                return Common.UILabels.Dragging.Localize();
            }
            else if (status.Equals("SOURCE") || status.Equals("HEADERMATCH"))
            {
                return Common.UILabels.Source.Localize() + ": ";
            }
            else if (status.Equals("TARGET") || status.Equals("HEADERMATCH"))
            {
                return Common.UILabels.DestinationLocation.Localize();
            }

            return string.Empty;
        }



        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return string.Empty;
        }

        #endregion
    }
}
