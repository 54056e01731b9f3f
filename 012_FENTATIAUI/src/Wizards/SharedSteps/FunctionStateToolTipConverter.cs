/*
 * One-way WPF converter that gives the tooltip text for a signal status row. A signal shows the
 * localized Hidden or Visible label, chosen by its visibility, and a function shows its localized
 * family. Null, other types and any exception give an empty string.
 */
using System;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Wizards.SharedSteps
{
    public class FunctionStateToolTipConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (value == null)
                {
                    return string.Empty;
                }

                // Checked before IFunction, so an element implementing both gets the visibility
                // text.
                ISignal signal = value as ISignal;

                if (signal != null)
                {
                    // Only Hide counts as hidden; any other visibility reads as Visible.
                    if (signal.Visibility == Model.Common.Visibilities.Hide)
                    {
                        return UILabels.Hidden.Localize();
                    }
                    else
                    {
                        return UILabels.Visible.Localize();
                    }
                }

                IFunction function = value as IFunction;

                if (function != null)
                {
                    return function.Family.Localize();
                }

                return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
